using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using UserProfile;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The options dialog (main window, Options) and its pages: each change is kept after OK.
    /// </summary>
    public class AdminOptionsTests
    {
        private static FormOptions ShowOptions()
        {
            var form = new FormOptions { FullVersion = true, CallLabels = CallLabelDALC.Instance.GetLabels() };
            form.Show();
            return form;
        }

        /// <summary>
        /// Opens the tab of a page, as the user does before changing it (the page loads its settings then)
        /// </summary>
        private static T Page<T>(FormOptions _form, string _field) where T : Control
        {
            var page = Field<T>(_form, _field);
            Field<TabControl>(_form, "m_Tabs").SelectedTab = (TabPage)page.Parent;
            Application.DoEvents();
            return page;
        }

        private static void Ok(FormOptions _form)
        {
            // the recording page warns with a message box when it saved something
            CloseDialogs<Form>(() => Click(Field<Button>(_form, "m_BtnOk")));
            _form.Close();
        }

        // Job: a label added on the labels page is saved as the main window saves the dialog's labels.
        [Fact]
        public void CallsLabelsPage_AddedLabelIsSaved()
        {
            LoginAdmin();
            string name = "Label " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var form = ShowOptions();
            var page = Page<UCCallsLabels>(form, "ucCallsLabels");
            CloseDialogs<FormEditCallLabelName>(() => Click(Field<Infragistics.Win.Misc.UltraButton>(page, "btn_add")),
                                                DialogResult.OK, f => f.LabelName = name);
            Ok(form);

            Assert.Equal(DialogResult.OK, form.DialogResult);
            CallLabelDALC.Instance.UpdateLabels(form.CallLabels);
            Assert.Contains(CallLabelDALC.Instance.GetLabels(), x => x.LocalizedName == name);
        }

        // Job: the recording page's durations are kept in [dbo].[Constants].
        [Fact]
        public void RecordOptionsPage_ChangedDurationsAreKept()
        {
            LoginAdmin();
            int minimum = new Random().Next(1, 100);
            var form = ShowOptions();
            // RecordOptions is internal: the page's object is reached as the property grid reaches it
            object options = Field<object>(Page<UCRecordOptions>(form, "ucRecordOptions"), "m_RecOption");
            options.GetType().GetProperty("MinimumCallDuration").SetValue(options, minimum);
            options.GetType().GetProperty("MaximumCallDuration").SetValue(options, 3600);
            Ok(form);

            object kept = Activator.CreateInstance(options.GetType());
            Call(kept, "Load");
            Assert.Equal(minimum, kept.GetType().GetProperty("MinimumCallDuration").GetValue(kept));
            Assert.Equal(3600, kept.GetType().GetProperty("MaximumCallDuration").GetValue(kept));
        }

        // Job: OK at once from the main window's Options (the recording and player labels pages never shown) keeps the
        // stored recording options and player label colours, and asks for no gateway restart.
        [Fact]
        public void OkWithPagesNeverShown_KeepsStoredOptionsAndColours()
        {
            string minimum = new Random().Next(10, 100).ToString();
            string colors = RALMEFEN.Utils.XmlTools.Serialize(Enumerable.Range(1, 6).Select(i => Color.FromArgb(117, 40 * i, 0, 0).ToArgb()).ToArray());
            ConstantsDalc.SetConstant("MinimumCallDuration", minimum);
            ConstantsDalc.SetConstant("NetUI.PlayerColors", colors);
            int warnings = -1;
            MainWindowTools.Run(form =>
            {
                var shown = MainWindowTools.Press(form, "Options", f => warnings = CloseDialogs<Form>(() => Click(Field<Button>(f, "m_BtnOk"))), DialogResult.OK);
                Assert.IsType<FormOptions>(Assert.Single(shown));
            });
            Assert.Equal(0, warnings);
            Assert.Equal(minimum, ConstantsDalc.GetConstant("MinimumCallDuration"));
            Assert.Equal(colors, ConstantsDalc.GetConstant("NetUI.PlayerColors"));
        }

        // Job: a label's colour picked with its button on the player labels page (the colour dialog: a basic colour, OK)
        // is stored when Options closes with OK.
        [Fact]
        public void PlayerLabelsPage_PickedColourIsStored()
        {
            Color picked = Color.Empty;
            MainWindowTools.Run(main => MainWindowTools.Press(main, "Options", f =>
            {
                var page = Page<UCPlayerLabelsColors>((FormOptions)f, "ucPlayerLabelsColors");
                int before = Color.FromArgb(255, page.Colors[2]).ToArgb();
                var view = (DataGridView)Field<Infragistics.Win.UltraWinGrid.UltraGrid>(page, "ultraGrid1").Controls[0];
                Rectangle cell = view.GetCellDisplayRectangle(view.Columns["Color"].Index, 2, false);
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(d => d.Modal && d != f);
                        // a basic colour other than the label's (the user colours are white)
                        var swatch = dialog?.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).FirstOrDefault(c => c.GetType().Name == "SmallColorControl"
                            && !new[] { before, Color.White.ToArgb() }.Contains(((Color)c.GetType().GetProperty("InternalColor").GetValue(c)).ToArgb()));
                        if (swatch == null) return;
                        picked = (Color)swatch.GetType().GetProperty("InternalColor").GetValue(swatch);
                        Click(swatch);
                        Click(dialog.Controls.OfType<Button>().First(b => b.Text == "OK"));
                    };
                    timer.Start();
                    Call(view, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, cell.Right - 8, cell.Y + cell.Height / 2, 0));
                }
                Click(Field<Button>(f, "m_BtnOk"));
            }, DialogResult.OK));
            Assert.False(picked.IsEmpty);
            Assert.Equal(Color.FromArgb(117, picked).ToArgb(), RALMEFEN.Utils.XmlTools.Deserialize<int[]>(ConstantsDalc.GetConstant("NetUI.PlayerColors"))[2]);
        }

        // Job: the start page's feed address and item count are kept in the user's profile; the general page's
        // journal limit goes to the dialog's options.
        [Fact]
        public void StartPageAndGeneralPages_ChangesAreKept()
        {
            LoginAdmin();
            var form = ShowOptions();
            var page = Page<UCStartPageOptions>(form, "ucStartPageOptions");
            Field<CheckBox>(page, "chkUseDefaultRss").Checked = false;
            Field<TextBox>(page, "txtRssUri").Text = "http://127.0.0.1:1/feed.xml";
            Field<NumericUpDown>(page, "numRssMaxCount").Value = 7;
            Field<NumericUpDown>(form, "m_NumMaxJournalRecords").Value = 9;
            Ok(form);

            Assert.Equal("http://127.0.0.1:1/feed.xml", UserProfileConfig.Instance.StartPageOptions.RssUri);
            Assert.False(UserProfileConfig.Instance.StartPageOptions.IsDefaultRss);
            Assert.Equal(7, UserProfileConfig.Instance.StartPageOptions.RssMaxCount);
            Assert.Equal(9, form._Options.MaxJournalRecordsCountThousands);
        }

        // Job: the channels' RCID page changes the RCID of the channel chosen in its table; its table shows the stored
        // RCID as the one the next change replaces (Previous RCID).
        [Fact]
        public void RcidPage_ChangesTheChosenChannelsRcid()
        {
            LoginAdmin();
            var form = ShowOptions();
            var tabs = Field<TabControl>(form, "m_Tabs");
            var page = tabs.TabPages.Cast<TabPage>().SelectMany(t => t.Controls.OfType<UCRCIDReset>()).Single();
            tabs.SelectedTab = (TabPage)page.Parent;
            Application.DoEvents();
            // the administrator gets the page, not its warning
            Assert.False(Field<UCAdminWarn>(page, "ucAdminWarn1").Visible);
            var grid = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(Field<UCChannelsTable>(page, "ucChannelsTable1"), "ultraGridChannels");
            var row = grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().First();
            row.Cells["Selected"].Value = true;
            var id = (Guid)Field<UCChannelsTable>(page, "ucChannelsTable1").GetSelectedChannelsID()[0];
            int value = new Random().Next(1, 1000);
            Assert.Equal(1, CloseDialogs<FormRCIDChange>(() => Click(Field<Infragistics.Win.Misc.UltraButton>(page, "btn_change")),
                                                         DialogResult.OK, f => f.Value = value));
            Assert.Equal(value, grid.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().Single(r => (Guid)r.Cells["SourceID"].Value == id).Cells["PrevRCID"].Value);
            form.Close();

            Assert.Equal(value, SourceDALC.Instance.GetRCID(id));
        }
    }
}
