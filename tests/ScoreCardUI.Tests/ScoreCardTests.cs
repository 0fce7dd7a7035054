/*
 * Runs the score-card screens through their private handlers and fields, then checks the result
 * through ScoreDalc or ArDalc. This covers managing score types, block parameters, block types and
 * global parameters, and making a new version of a card template. It also covers a supervisor's
 * task for one operator, and filling in, editing and saving cards together with their history.
 * Everything builds on a seeded card template and a seeded operator. Names made by Unique keep
 * repeated runs apart, and what a test creates is deleted afterwards where the code can do so. The
 * constructor logs in as admin, which many of the expected history records and user fields depend
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using Dalc.Score;
using Infragistics.Win.UltraWinGrid;
using NetUtils;
using Xunit;
using static Tests.Shared.FormTestTools;

namespace ScoreCardUI.Tests
{
    /// <summary>
    /// The score card jobs as OperatorUI's Score cards tools open them (ScoreTypes, BlockParameters, CommonParameters,
    /// Tasks) and the card form, on the template "Service" and the cards db/51_qm_score.sql seeds.
    /// </summary>
    public class ScoreCardTests
    {
        /// <summary>
        /// ID of the seeded card template that the tests copy, assign to tasks and build new cards
        /// on.
        /// </summary>
        private static readonly Guid ServiceId = new Guid("5c0e0000-0000-4000-8000-000000000100");
        /// <summary>
        /// ID of the seeded operator that the supervisor task is made for.
        /// </summary>
        private static readonly Guid Operator1 = new Guid("5a1d0a9e-0000-4000-8000-000000000008");

        public ScoreCardTests()
        {
            LoginAdmin();
        }

        /// <summary>
        /// Adds six hex characters from a new GUID, so the name is new in the database on every
        /// run.
        /// </summary>
        private static string Unique(string _name)
        {
            return _name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        #region administration
        [Fact]
        public void ScoreTypes_AddedAndDeletedThroughTheManager()
        {
            string name = Unique("Score");
            using (var form = new FormScoreTypeManager())
            {
                form.Show();
                var types = Field<ComboBox>(form, "cb_types");
                // The typed combo text is the name that Add uses. OK then writes the changes, so
                // the check after the using block reads what was stored.
                types.Text = name;
                Call(form, "btn_add_Click", null, EventArgs.Empty);
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            Assert.True(ScoreDalc.Instance.GetScoreTypes().Single(t => t.Name == name).IsActive);

            using (var form = new FormScoreTypeManager())
            {
                form.Show();
                var types = Field<ComboBox>(form, "cb_types");
                // Selects the new type by its position in the combo's items. Delete then works on
                // that selected item.
                types.SelectedIndex = types.Items.Cast<ScoreType>().ToList().FindIndex(t => t.Name == name);
                Call(form, "btn_delete_Click", null, EventArgs.Empty);
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            // deleted types stay in the database, inactive; the others stay active
            Assert.False(ScoreDalc.Instance.GetScoreTypes().Single(t => t.Name == name).IsActive);
            Assert.True(ScoreDalc.Instance.GetScoreTypes().Single(t => t.Name == "Yes").IsActive);
        }

        [Fact]
        public void BlockParameters_AddedThroughTheManager()
        {
            string name = Unique("Question");
            using (var form = new FormParameterManager())
            {
                form.Show();
                Field<ComboBox>(form, "cb_params").Text = name;
                Call(form, "btn_add_Click", null, EventArgs.Empty);
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            Assert.Contains(ScoreDalc.Instance.GetBlockParameterTypes(), t => t.Name == name);
        }

        [Fact]
        public void BlockTypes_AddedAndDeletedThroughTheManager_ButNotOneATemplateUses()
        {
            string name = Unique("Closing");
            using (var form = new FormBlockManager())
            {
                form.Show();
                var blocks = Field<ComboBox>(form, "cb_blocks");
                blocks.Text = name;
                Call(form, "btn_add_Click", null, EventArgs.Empty);
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            Assert.Contains(ScoreDalc.Instance.GetBlockTypes(), t => t.Name == name);

            using (var form = new FormBlockManager())
            {
                form.Show();
                var blocks = Field<ComboBox>(form, "cb_blocks");
                // Tries to delete both the new block type and "Greeting". Only the new one
                // disappears, because a template uses Greeting.
                foreach (string removed in new[] { name, "Greeting" })
                {
                    blocks.SelectedIndex = blocks.Items.Cast<BlockType>().ToList().FindIndex(t => t.Name == removed);
                    Call(form, "btn_delete_Click", null, EventArgs.Empty);
                }
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            List<BlockType> types = ScoreDalc.Instance.GetBlockTypes();
            Assert.DoesNotContain(types, t => t.Name == name);
            // the template Service is made of Greeting blocks
            Assert.Contains(types, t => t.Name == "Greeting");
        }

        [Fact]
        public void GlobalParameter_CreatedWithItsValuesInTheEditDialog()
        {
            string name = Unique("Customer");
            using (var form = new FormGlobalParameterManager())
            {
                form.Show();
                // The Add button opens the edit dialog, and the lambda fills it in. A name and two
                // values are added, each through its own Add click.
                int shown = CloseDialogs<FormGlobalParameterEdit>(() => Call(form, "btn_add_Click", null, EventArgs.Empty), DialogResult.None, edit =>
                {
                    Field<Control>(edit, "tb_name").Text = name;
                    var values = Field<ComboBox>(edit, "cb_values");
                    foreach (string value in new[] { "New", "Regular" })
                    {
                        values.Text = value;
                        Call(edit, "btn_add_Click", null, EventArgs.Empty);
                    }
                    Call(edit, "btn_ok_Click", null, EventArgs.Empty);
                    // DialogResult is set to OK here, so the manager treats the edit as accepted.
                    edit.DialogResult = DialogResult.OK;
                });
                Assert.Equal(1, shown);
                Call(form, "btn_ok_Click", null, EventArgs.Empty);
            }
            GlobalParameter parameter = ScoreDalc.Instance.GetGlobalParameters(true).Single(p => p.ParameterType.Name == name);
            // The values are sorted before comparing, so the order in which they are stored does
            // not matter.
            Assert.Equal(new[] { "New", "Regular" }, ScoreDalc.Instance.GetGlobalParameterValues(parameter.ID, true).Select(v => v.Value).OrderBy(v => v));
        }

        [Fact]
        public void CardTemplate_CreatedFromAnother_IsANewVersionWithItsBlocks_AndClosesTheOld()
        {
            // a template of its own, made from Service, so that Service stays in use for the other jobs
            CardTemplate source = ScoreDalc.Instance.GetCardTemplate(ServiceId);
            // Loads the template in full, with its blocks and parameters, so that saving it under
            // a new name copies all of that.
            ScoreDalc.Instance.LoadCardTemplate(source, true);
            source.Name = Unique("Service");
            // Version 0 on the renamed copy is saved as version 1, as the version list further
            // down shows.
            source.Version = 0;
            ScoreDalc.Instance.SetCardTemplateFull(source);
            using (var form = new FormCardTemplatesHistory())
            {
                form.Show();
                Field<Infragistics.Win.UltraWinEditors.UltraDateTimeEditor>(form, "dteStartFrom").DateTime = new DateTime(2025, 12, 1);
                // The grid fills only when this method is called, after the start-date filter has
                // been set.
                Call(form, "UpdateCardTemplates");
                var grid = Field<UltraGrid>(form, "gridCardTemplates");
                Assert.Equal(new[] { "Name", "Created", "Closed" }, grid.DisplayLayout.Bands[0].Columns.Where(c => !c.Hidden)
                    .OrderBy(c => c.Header.VisiblePosition).Select(c => c.Header.Caption));
                // Create works on the active row, so the copied template's row is activated first.
                grid.Rows.Cast<UltraGridRow>().First(r => ((CardTemplate)r.ListObject).ID == source.ID).Activate();
                int shown = CloseDialogs<FormCardTemplate>(() => Call(form, "btnCreate_Click", null, EventArgs.Empty), DialogResult.None, editor =>
                {
                    // The editor opens showing the template's two blocks. OK saves it as the next
                    // version.
                    Assert.Equal(2, Field<FlowLayoutPanel>(editor, "m_PanelBlocks").Controls.Count);
                    Call(editor, "btnOk_Click", null, EventArgs.Empty);
                });
                Assert.Equal(1, shown);
                // only the copy is active now
                Assert.Equal(new[] { 2 }, grid.Rows.Cast<UltraGridRow>().Select(r => (CardTemplate)r.ListObject).Where(t => t.Name == source.Name).Select(t => t.Version));
            }
            // Guid.Empty appears to ask for templates of every kind. After the filter there is one
            // entry per version: 1 and then 2.
            List<CardTemplate> versions = ScoreDalc.Instance.GetCardTemplates(Guid.Empty).Where(t => t.Name == source.Name).ToList();
            Assert.Equal(new[] { 1, 2 }, versions.Select(t => t.Version));
            CardTemplate copy = versions[1];
            // the old version is closed when the copy is created
            Assert.Equal(copy.DateCreate, versions[0].DateStop);
            Assert.Equal(DateTime.MinValue, copy.DateStop);
            ScoreDalc.Instance.LoadCardTemplate(copy, true);
            Assert.Equal(new[] { "Greeting", "Conversation" }, copy.Blocks.Select(b => b.BlockType.Name));
            // The Conversation block's question weights are 1 and 3, the same weights the card
            // tests use to compute their totals.
            Assert.Equal(new[] { 1, 3 }, copy.Blocks[1].Parameters.Select(p => p.Weight));
            Assert.Equal("Call reason", copy.Parameters.Single().ParameterType.Name);
            // Removes version 2. Version 1, made at the start of this test, is not removed.
            ScoreDalc.Instance.DeleteCardTemplate(copy.ID);
        }
        #endregion

        [Fact]
        public void SupervisorTask_NewForAnOperator_IsActiveListedAndReported_UntilCancelled()
        {
            // Random.Next(100) gives 0 to 99, so count lies between 7 and 106. It is the field the
            // stored task is found by.
            int count = 7 + new Random().Next(100);
            // the supervisor's operators are those of his department
            var departament = new Departament { Name = Unique("Service desk"), Users = new List<User> { (User)ArGui.ArManager.Instance.User },
                                                Operators = new List<CTIOperator> { new CTIOperator { ID = Operator1 } } };
            // The department row is saved first, then its users and its operators, each with its
            // own call.
            ArDalc.Instance.SetDepartament(departament);
            ArDalc.Instance.SetDepartamentUsers(departament);
            ArDalc.Instance.SetDepartamentOperators(departament);
            try
            {
            using (var list = new FormSupervisorTaskList())
            {
                list.Show();
                // the list shows only the active tasks
                Assert.True(Field<CheckBox>(list, "chkIsActive").Checked);
                // New Task opens FormSupervisorTask, and the lambda fills in the user, the
                // template, the single operator and the number of calls.
                int shown = CloseDialogs<FormSupervisorTask>(() => Call(list, "btnNewTask_Click", null, EventArgs.Empty), DialogResult.OK, task =>
                {
                    Field<SafeUltraComboEditor>(task, "cmbUsers").SelectedIndex = 0;
                    var templates = Field<SafeUltraComboEditor>(task, "cmbScoreCardTemplates");
                    templates.SelectedIndex = templates.Items.Cast<Infragistics.Win.ValueListItem>().ToList()
                        .FindIndex(i => ((CardTemplate)i.ListObject).ID == ServiceId);
                    var operators = Field<UCOperators>(task, "ucOperators1");
                    // Replaces the whole selection with a list that holds only the seeded
                    // operator.
                    operators.SelectedOperators = new System.ComponentModel.BindingList<CTIOperator>(operators.AllOperators.Where(o => o.ID == Operator1).ToList());
                    Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(task, "numCallsNumber").Value = count;
                });
                Assert.Equal(1, shown);

                Dalc.Score.Task stored = ScoreDalc.Instance.GetTasks(ArGui.ArManager.Instance.User.ID, Operator1, false).Single(t => t.Number == count);
                Assert.Equal(ServiceId, stored.CardTemplate.ID);
                Assert.Equal(TaskStates.Active, stored.State);

                var grid = Field<UltraGrid>(list, "ultraGridSupervisorTasks");
                UltraGridRow row = grid.Rows.Cast<UltraGridRow>().Single(r => ((TaskWrapper)r.ListObject).ID == stored.ID);
                // Maps each column key to the header caption the user sees.
                Assert.Equal(new[] { "User", "Time range", "Operator", "Number", "Done", "Card template" },
                             new[] { "UserName", "TimeRange", "OperatorName", "Number", "Done", "CardTemplateName" }.Select(c => grid.DisplayLayout.Bands[0].Columns[c].Header.Caption));
                row.Selected = true;
                // With the task's row selected, this button opens the report dialog, and that
                // task's row is already selected there.
                CloseDialogs<FormSupervisorTaskReport>(() => Call(list, "ultraButton4_Click", null, EventArgs.Empty), DialogResult.OK, report =>
                {
                    DataGridViewRow reported = Enumerable.Range(0, report.Grid.Rows.Count).Select(i => report.Grid.Rows[i]).Single(r => ((Dalc.Score.Task)r.Tag).ID == stored.ID);
                    Assert.True(reported.Selected);
                    Assert.Equal(count, reported.Cells["Number"].Value);
                    // No cards exist for the task yet, so its done percentage is 0.
                    Assert.Equal(0, reported.Cells["DonePercent"].Value);
                });

                // cancelled, it is no longer active and leaves the list
                Assert.Equal(1, AnswerMessageBoxes(() => Call(list, "btnCancelTask_Click", null, EventArgs.Empty), "Yes"));
                Assert.Equal(TaskStates.NotActive, ScoreDalc.Instance.GetTasks(ArGui.ArManager.Instance.User.ID, Operator1, false).Single(t => t.ID == stored.ID).State);
                Assert.DoesNotContain(grid.Rows.Cast<UltraGridRow>(), r => ((TaskWrapper)r.ListObject).ID == stored.ID);
            }
            }
            finally
            {
                // Runs even if an assertion failed, so the test department does not stay in the
                // database.
                ArDalc.Instance.DeleteDepartament(departament.ID);
            }
        }

        #region the card
        /// <summary>
        /// Sets the card, a call built from the card's LID and start time, and the edit mode, all
        /// before Show.
        /// </summary>
        private static FormCard OpenCard(Card _card, bool _editMode)
        {
            var form = new FormCard();
            form.Card = _card;
            form.Call = new Call { m_CallLID = _card.CallLID, m_StartTime = _card.StartTime };
            form.EditMode = _editMode;
            form.Show();
            return form;
        }

        /// <summary>
        /// Looks through every block's parameter panel for the question with this name. Single
        /// fails the test if it is missing or appears twice.
        /// </summary>
        private static UICardBlockParameter Question(FormCard _form, string _name)
        {
            return Field<TableLayoutPanel>(_form, "m_PanelBlocks").Controls.Cast<UICardBlock>()
                .SelectMany(b => Field<TableLayoutPanel>(b, "m_PanelParameters").Controls.Cast<UICardBlockParameter>())
                .Single(p => p.BlockParameter.ParameterType.Name == _name);
        }

        /// <summary>
        /// Chooses the answer whose score type has this name, just as a user would pick it in the
        /// combo box.
        /// </summary>
        private static void Answer(FormCard _form, string _question, string _scoreType)
        {
            var combo = Field<SafeUltraComboEditor>(Question(_form, _question), "cbParamValues");
            combo.SelectedItem = combo.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => ((BlockParameterValue)i.DataValue).ScoreType.Name == _scoreType);
        }

        [Fact]
        public void NewCard_FilledAndSaved_HasItsWeightedTotalHistoryAndComment()
        {
            var card = new Card { ID = Guid.NewGuid(), CardTemplateID = ServiceId, CallLID = 1004, StartTime = DateTime.Now, DateCreate = DateTime.Now,
                                  User = (User)ArGui.ArManager.Instance.User };
            using (FormCard form = OpenCard(card, false))
            {
                Answer(form, "Greets by name", "Yes");
                Answer(form, "Offers help", "Partly");
                Answer(form, "Solves the issue", "Yes");
                // Greeting 100 (weight 1), Conversation (50 + 3 * 100) / 4 = 87.5 (weight 3): (100 + 3 * 87.5) / 4
                Assert.Equal(90.625f, card.TotalScore);
                // The total box shows the same value as the card's TotalScore.
                Assert.Equal("90.625", Field<Control>(form, "tbTotalScore").Text);

                UICardGlobalParameter callReason = Field<TableLayoutPanel>(form, "m_PanelParameters").Controls.Cast<UICardGlobalParameter>().Single();
                var reasons = Field<SafeUltraComboEditor>(callReason, "cbParamValues");
                reasons.SelectedItem = reasons.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => i.DataValue.ToString() == "Complaint");

                UIComments comments = Field<UIComments>(form, "m_UiComments");
                Field<Control>(comments, "tbMessage").Text = "Well done";
                // Saving the comment adds its own history record, the second of the two checked
                // below.
                Call(comments, "btnSave_Click", null, EventArgs.Empty);

                Call(form, "btnSave_Click", null, EventArgs.Empty);
                // m_CanCloseForm is true only after a save passed its checks.
                Assert.True(Field<bool>(form, "m_CanCloseForm"));

                Card saved = form.Card;
                Assert.Equal("Complaint", saved.GlobalParameterValues[callReason.GlobalParameter.ID].Value);
                Assert.Equal(3, saved.BlockParameterValues.Count);
                Assert.Equal("Well done", saved.Comments.Single().Text);
                // History records are separated by newlines and their fields by "|". The Created
                // record ends with the user name and the total.
                string[] records = saved.History.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, records.Length);
                Assert.StartsWith("Created|", records[0]);
                Assert.EndsWith("|admin|90.625", records[0]);
                Assert.StartsWith("AddComment|", records[1]);
                Assert.Contains("|admin|", records[1]);

                // the card's history window shows each record's date, user and total as text
                string shown = null;
                // The history window blocks btnHistory_Click until it closes. The timer ticks
                // inside that window's message loop, every 100 ms, until the window is open. It
                // then copies the window's text and closes it, which lets the click return.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var history = Application.OpenForms.OfType<FormCardHistory>().FirstOrDefault();
                    if (history == null)
                        return;
                    timer.Stop();
                    shown = history.History;
                    history.Close();
                };
                timer.Start();
                Call(form, "btnHistory_Click", null, EventArgs.Empty);
                // Allows any date separators and an optional AM/PM, so the check works with any
                // short date format.
                Assert.Matches(@"^\d+\D\d+\D\d+ \d+:\d+:\d+( [AP]M)? admin: created, total 90\.625\r\n", shown);
                Assert.Contains(" admin: comment added: ", shown);
                // History record types are shown as readable text, not as enum names.
                Assert.DoesNotContain("ScoreCardHistoryRecordType", shown);
            }
        }

        [Fact]
        public void SavedCard_Edited_HistoryListsOnlyTheChangedAnswer()
        {
            // A seeded card in which every question is answered "Yes", so its total starts at 100.
            Card card = ScoreDalc.Instance.LoadCard(new Guid("5c0e0000-0000-4000-8000-000000000201"));
            using (FormCard form = OpenCard(card, true))
            {
                Assert.Equal(100f, card.TotalScore);
                Answer(form, "Solves the issue", "No");
                // Conversation (100 + 0) / 4 = 25: (100 + 3 * 25) / 4
                Assert.Equal(43.75f, card.TotalScore);

                Call(form, "btnSave_Click", null, EventArgs.Empty);
                string[] records = form.Card.History.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // An edit adds the Changed record, a header naming the block, and one line per
                // changed answer with its old and new value. Answers that were left unchanged add
                // nothing.
                Assert.Equal(3, records.Length);
                Assert.StartsWith("Changed|", records[0]);
                Assert.Equal("BlockHeader|Conversation", records[1]);
                Assert.Equal("BlockParameterInfo|Solves the issue|Yes|No", records[2]);
            }
        }

        [Fact]
        public void SavedCardWithoutSupervisor_Edited_GetsTheEditorAndHistory()
        {
            Card card = ScoreDalc.Instance.LoadCard(new Guid("5c0e0000-0000-4000-8000-000000000202"));
            // With no supervisor on the card, saving puts the user who edits it in that place.
            card.User = null;   // stored without its supervisor (UserID NULL)
            using (FormCard form = OpenCard(card, true))
            {
                Answer(form, "Solves the issue", "Yes");
                Call(form, "btnSave_Click", null, EventArgs.Empty);
                // After the save, the card's user is the logged-in admin and its history begins
                // with a Changed record.
                Assert.Equal("admin", form.Card.User.UserName);
                Assert.StartsWith("Changed|", form.Card.History);
            }
        }

        [Fact]
        public void CardWithAnUnansweredQuestion_IsNotSaved()
        {
            var card = new Card { ID = Guid.NewGuid(), CardTemplateID = ServiceId, StartTime = DateTime.Now, DateCreate = DateTime.Now,
                                  User = (User)ArGui.ArManager.Instance.User };
            using (FormCard form = OpenCard(card, false))
            {
                Answer(form, "Greets by name", "Yes");
                Answer(form, "Offers help", "Yes");
                Call(form, "btnSave_Click", null, EventArgs.Empty);
                // With one question left unanswered, the save is refused. The form stays open and
                // no history is written.
                Assert.False(Field<bool>(form, "m_CanCloseForm"));
                Assert.Null(card.History);
                // an unanswered question counts 0 in its block: Conversation (100 + 3 * 0) / 4 = 25
                Assert.Equal((100f + 3 * 25f) / 4, card.TotalScore);
            }
        }
        #endregion

        [Fact]
        public void History_ReadsBackWhatItWrote()
        {
            // Three records are written: a change, a header, and a parameter line with three
            // fields.
            var helper = new ScoreCardHistoryHelper();
            helper.Add(ScoreCardHistoryRecordType.Changed, "01.03.2026 10:00:00", "admin", 90.5);
            helper.Add(ScoreCardHistoryRecordType.GlobalHeader);
            helper.Add(ScoreCardHistoryRecordType.GlobalParameterInfo, "Call reason", "Question", "Complaint");

            // Giving the written text to a new helper reads it back as the same history. An empty
            // string counts as an empty history.
            var read = new ScoreCardHistoryHelper { History = helper.History };
            Assert.False(read.IsEmpty);
            Assert.Equal(helper.History, read.History);
            Assert.True(new ScoreCardHistoryHelper { History = "" }.IsEmpty);
        }
    }
}
