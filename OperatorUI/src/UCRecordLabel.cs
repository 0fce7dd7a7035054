/*
 * Shows one call record for editing and passes the user's actions to the hosting code through
 * events. LoadNewRecord copies a Call's fields into the editors, labels and check boxes. The host
 * later reads edited values back through the properties, which read the controls directly. Save,
 * Previous, Next, Play and Undo raise their events only when a handler is attached, passing this
 * control so the handler can read its state. Close shuts the containing form itself. CallID is
 * held in a field rather than in any editor, so it identifies the loaded record whatever the user
 * types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace OperatorUI
{
    using Dalc;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.Misc;
    using NetUtils;

    public partial class UCRecordLabel : UserControl
    {
        /// <summary>
        /// Exposed read-only through IsEditedNow and starts false in the constructor.
        /// </summary>
        bool _IsEditedNow;
        /// <summary>
        /// Each handler receives the control itself, so a subscriber can read every property of the
        /// record being edited without holding its own reference.
        /// </summary>
        public delegate void OnSaveHandler(UCRecordLabel  ucRecordLabel1);
        public delegate void OnNextRecordLabelHandler(UCRecordLabel ucRecordLabel1);
        public delegate void OnPrevRecordLabelHandler(UCRecordLabel ucRecordLabel1);
        public delegate void OnPlayRecordLabelHandler(UCRecordLabel ucRecordLabel1);
        public delegate void OnUndoRecordLabelHandler(UCRecordLabel ucRecordLabel1);
        

        public UCRecordLabel()
        {
            // Must run before anything else, because every property and LoadNewRecord touch
            // controls that InitializeComponent creates.
            InitializeComponent();
            _IsEditedNow = false;
        }

        #region GUI handlers

        private void ultraButtonSave_Click(object sender, EventArgs e)
        {
            // The null check is needed because raising an event that has no subscribers would
            // throw NullReferenceException. With no handler attached, clicking Save does nothing.
            if (OnSave != null)
            {
                OnSave(this);
            }
        }

        #endregion //GUI handlers

        #region Service properties
        /// <summary>
        /// Backed only by the check box. Setting it does not enable or disable the fax-decoded box;
        /// LoadNewRecord does that separately.
        /// </summary>
        public bool IsFax
        {
            set { ultraCheckEditorIsFax.Checked = value;  }
            get { return ultraCheckEditorIsFax.Checked;   }
        }

        public bool IsFaxDecoded
        {
            set { ultraCheckEditorIsFaxDecoded.Checked = value;}
            get { return ultraCheckEditorIsFaxDecoded.Checked;}
        }
        #endregion //Service properties

        #region Info Properties

        /// <summary>
        /// Each name and number property reads and writes the editor's Text directly. A read
        /// returns whatever the user has typed since the last LoadNewRecord, not the value the Call
        /// held.
        /// </summary>
        public string Number1
        {
            set { ultraTextEditorNumber1.Text = value; }
            get { return ultraTextEditorNumber1.Text;  }
        }        
        public string Number2
        {
            set { ultraTextEditorNumber2.Text = value; }
            get { return ultraTextEditorNumber2.Text; }
        }
        public string FirstName1
        {
            set { ultraTextEditorFirstName1.Text = value; }
            get { return ultraTextEditorFirstName1.Text; }
        }        
        public string FirstName2
        {
            set { ultraTextEditorFirstName2.Text = value; }
            get { return ultraTextEditorFirstName2.Text; }
        }        
        public string MidName1
        {
            set { ultraTextEditorMidName1.Text = value; }
            get { return ultraTextEditorMidName1.Text; }
        }        
        public string MidName2
        {
            set { ultraTextEditorMidName2.Text = value; }
            get { return ultraTextEditorMidName2.Text; }
        }        
        public string LastName1
        {
            set { ultraTextEditorLastName1.Text = value; }
            get { return ultraTextEditorLastName1.Text; }
        }        
        public string LastName2
        {
            set { ultraTextEditorLastName2.Text = value; }
            get { return ultraTextEditorLastName2.Text; }
        }

        /// <summary>
        /// The operator and group editors are ReadOnly in the designer, so these setters are the
        /// only way their text changes.
        /// </summary>
        public string OperatorName
        {
            set { this.edtOperator.Text = value; }
            get { return this.edtOperator.Text; }
        }
        public string GroupName
        {
            set { this.edtGroup.Text = value; }
            get { return this.edtGroup.Text; }
        }
 
        public bool IsEditedNow
        {
            get { return _IsEditedNow; }
        }

        #endregion //Info Properties

        #region Events
        public event UCRecordLabel.OnSaveHandler OnSave;
        public event UCRecordLabel.OnNextRecordLabelHandler OnNextRecordLabel;
        public event UCRecordLabel.OnPrevRecordLabelHandler OnPrevRecordLabel;
        public event UCRecordLabel.OnPlayRecordLabelHandler OnPlayRecordLabel;
        public event UCRecordLabel.OnUndoRecordLabelHandler OnUndoRecordLabel;
        #endregion //Events

        #region Handlers
        private void UCRecordLabel_Load(object sender, EventArgs e)
        {

        }
        private NetUtils.SafeUltraComboEditor ultraComboEditorDirection;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        /// <summary>
        /// Backing field for CallID. It is not bound to any control; ultraLabelCallID shows the
        /// Call's CallLID instead.
        /// </summary>
        private Guid _CallID;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabelChannelID;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraLabel ultraLabelStationName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ultraLabelStartTime;
        private Infragistics.Win.Misc.UltraLabel ultraLabelDuration;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorCompleted;
        /// <summary>
        /// Public, unlike the other buttons. The designer also gives it DialogResult.Cancel.
        /// </summary>
        public Infragistics.Win.Misc.UltraButton ultraButtonClose;

        #endregion //Handlers

        #region Interface Implementation

        private void ultraButtonClose_Click(object sender, EventArgs e)
        {
            // Requires the control to be placed on a form. FindForm returns null otherwise, and
            // the Close call would then throw.
            Form form = this.FindForm();
            form.Close();
        }

        private void ultraButtonPrev_Click(object sender, EventArgs e)
        {
            if(OnPrevRecordLabel!=null)
            {
                OnPrevRecordLabel(this);
            }
        }

        private void ultraButtonNext_Click(object sender, EventArgs e)
        {
            if (OnNextRecordLabel != null)
            {
                OnNextRecordLabel(this);
            }
        }

        /// <summary>
        /// Set from the Call in LoadNewRecord and returned unchanged. No editor can alter it, so
        /// the host can use it to find the record when saving.
        /// </summary>
        public Guid CallID
        {
            set { _CallID = value; }
            get { return _CallID; }
        }
        public string Comment
        {
            set { this.ultraTextEditorComment.Text = value; }
            get { return this.ultraTextEditorComment.Text; }
        }

        /// <summary>
        /// Returns the combo's SelectedIndex, the same value as CallDirectionIndex. After a normal
        /// load this is 0 to 2, one index for each of the three items the designer adds.
        /// </summary>
        public int Direction
        {
            get { return this.ultraComboEditorDirection.SelectedIndex; }
        }

        /// <summary>
        /// The IsImportant, IsProcessed, IsTrash and IsMissed properties are read-only here; only
        /// LoadNewRecord sets their check boxes from code.
        /// </summary>
        public bool IsImportant
        {
            get { return this.ultraCheckEditorImportant.Checked; }
        }

        public bool IsProcessed
        {
            get { return this.ultraCheckEditorProcessed.Checked; }
        }

        public bool IsTrash
        {
            get { return this.ultraCheckEditorIsTrash.Checked; }
        }

        public bool IsMissed
        {
            get { return this.ultraCheckEditorIsMissed.Checked; }
        }

        public int CallDirectionIndex
        {
            get
            {
                return ultraComboEditorDirection.SelectedIndex;
            }
        }

        /// <summary>
        /// Read-only here; LoadNewRecord fills the editor, which the designer limits to 50
        /// characters of typed input.
        /// </summary>
        public string Keywords
        {
            get { return ultraTextEditorKeywords.Text; }
        }

        /// <summary>
        /// Overwrites every field on the control with the given Call. Edits not saved through
        /// OnSave are lost when the next record loads.
        /// </summary>
        public void LoadNewRecord(Call c)
        {
            // Name fields stay visible unless the call is VIP and the current user lacks VIP
            // rights. For example, IsVIP true with CanViewVipDetails false passes false, which
            // hides the first-name editors.
            FullnameVisible(!c.IsVIP || ArGui.ArManager.Instance.CanViewVipDetails);
            // SMS records have no audio, so Play is disabled for them.
            ultraButtonPlay.Enabled = !c.m_IsSMS;

            IsFax = c.IsFax;

            Number1 = c.ObjectName;
            Number2 = c.RemotePhoneNumber;
            CallID = c.CallID;

            FirstName1 = c.FirstName1;
            FirstName2 = c.FirstName2;

            MidName1 = c.MiddleName1;
            MidName2 = c.MiddleName2;

            LastName1 = c.LastName1;
            LastName2 = c.LastName2;

            this.Comment = c.Comments;

            ultraLabelCallID.Text = c.CallLID;
            // Combines channel and source. For example, ChannelID 3 and SourceName "Line A" give
            // "3(Line A)".
            ultraLabelChannelID.Text = string.Format("{0}({1})", c.ChannelID, c.SourceName);
            ultraLabelDuration.Text = c.Duration;
            ultraLabelStartTime.Text = c.StartTime.ToString();
            ultraLabelStationName.Text = c.StationName;
            this.OperatorName = c.OperatorName;
            this.GroupName = c.GroupName;
            
            ultraCheckEditorCompleted.Checked = c.m_Completed;
            // IsFaxDecoded is nullable; GetValueOrDefault turns null into false, so an unknown
            // state shows as unchecked.
            ultraCheckEditorIsFaxDecoded.Checked = c.IsFaxDecoded.GetValueOrDefault();
            ultraCheckEditorIsArchived.Checked = c.IsArchived;
            ultraCheckEditorHasTextFile.Checked = c.HasTextFile;

            // CallDirection is used directly as a position in the combo's item list, so its
            // numbering must match the order of the three items added in the designer.
            ultraComboEditorDirection.SelectedIndex = c.CallDirection;
            ultraCheckEditorImportant.Checked = c.IsImportant;
            ultraCheckEditorProcessed.Checked = c.IsProcessed;
            ultraTextEditorKeywords.Text = c.Keywords;
            ultraCheckEditorIsTrash.Checked = c.IsTrash;
            ultraCheckEditorIsMissed.Checked = c.m_Missed;

            // Runs after the fax flags are set, so the decoded box is editable only for fax calls.
            // The designer's ForeColorDisabled setting keeps its text readable while disabled.
            ultraCheckEditorIsFaxDecoded.Enabled = c.IsFax;
        }

        #endregion //Interface Implementation

        private Infragistics.Win.Misc.UltraButton ultraButtonPrev;
        private Infragistics.Win.Misc.UltraButton ultraButtonNext;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraButton ultraButtonSave;
        private UltraTextEditor ultraTextEditorLastName2;
        private UltraTextEditor ultraTextEditorMidName2;
        private UltraTextEditor ultraTextEditorFirstName2;
        private UltraTextEditor ultraTextEditorNumber2;
        private UltraTextEditor ultraTextEditorFirstName1;
        private UltraTextEditor ultraTextEditorNumber1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private UltraTextEditor ultraTextEditorMidName1;
        private UltraTextEditor ultraTextEditorLastName1;
        private UltraTextEditor ultraTextEditorComment;
        private UltraCheckEditor ultraCheckEditorImportant;
        private UltraCheckEditor ultraCheckEditorProcessed;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private System.Windows.Forms.GroupBox groupBox3;
        private UltraTextEditor ultraTextEditorKeywords;
        private UltraCheckEditor ultraCheckEditorIsTrash;
        private System.Windows.Forms.ToolTip toolTip1;
        private UltraButton ultraButtonUndo;
        private UltraButton ultraButtonPlay;
        private UltraLabel ultraLabel7;
        private UltraLabel ultraLabel4;
        private UltraLabel ultraLabel12;
        private UltraLabel ultraLabel14;
        private UltraLabel ultraLabel15;
        private UltraCheckEditor ultraCheckEditorIsFax;
        private UltraCheckEditor ultraCheckEditorIsFaxDecoded;
        private UltraCheckEditor ultraCheckEditorIsArchived;
        private UltraCheckEditor ultraCheckEditorHasTextFile;
        private UltraTextEditor ultraLabelCallID;
        private UltraCheckEditor ultraCheckEditorIsMissed;
        private UltraLabel lblGroup;
        private UltraLabel lblOperator;
        private UltraTextEditor edtGroup;
        private UltraTextEditor edtOperator;

        private void ultraTextEditorMidName1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void ultraButtonPlay_Click(object sender, EventArgs e)
        {
            // Like the other buttons, Play only notifies subscribers; this control plays nothing
            // itself.
            if (OnPlayRecordLabel != null)
            {
                OnPlayRecordLabel(this);
            }
        }

        private void ultraButtonUndo_Click(object sender, EventArgs e)
        {
            if (OnUndoRecordLabel != null)
            {
                OnUndoRecordLabel(this);
            }
        }

        /// <summary>
        /// Only the first-name editors and ultraLabel14 change visibility. Middle and last names
        /// stay visible in every case. The chained assignment gives all three controls the same
        /// value.
        /// </summary>
        private void FullnameVisible(bool _visible)
        {
            ultraLabel14.Visible = ultraTextEditorFirstName1.Visible = ultraTextEditorFirstName2.Visible = _visible;
            return;
        }

        private void ultraLabel8_Click(object sender, EventArgs e)
        {

        }

        private void ultraTextEditorNumber2_ValueChanged(object sender, EventArgs e)
        {

        }

        private void ultraTextEditorComment_DoubleClick(object sender, EventArgs e)
        {
        }

        private void ultraTextEditorComment_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all text. The designer attaches this handler to both the comment
            // editor and the read-only ultraLabelCallID editor, so sender can be either one. The
            // equality test requires Control alone, so Ctrl+Shift+A does not match.
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                (sender as UltraTextEditor).SelectAll();
                // Marks the key as handled so the editor does not also process the keystroke after
                // the selection is made.
                e.Handled = true;
            }
        }
    }
}
