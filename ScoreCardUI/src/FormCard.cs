/*
 * Shows the scoring card of one call and lets the user fill in or edit it. The caller sets Card,
 * and optionally Call and EditMode, before the form is shown. Load resolves the card's template
 * and builds one control for each template parameter and one for each block, in two-column grids.
 * It also fills the call fields and decides whether the form is read-only. Parameter and block
 * controls report back through events that update the card and, once load has finished, set the
 * changed flag. On save, every field must be filled; history records are then appended to the
 * card, and the button DialogResults together with FormClosing decide whether the form really
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetUtils;
using Dalc;
using Dalc.AR;
using Dalc.Score;
using NetUIResources;
using ArGui;

namespace ScoreCardUI
{
    /// <summary>
    /// сводка по скорингу конкретного разговора и редактирование сводок для конкретного разговора
    /// </summary>
    public class FormCard : Form
    {
        /// <summary>
        /// если false - форма создает новую скор-карту
        /// </summary>
        private bool m_EditMode;
        /// <summary>
        /// только для инициализации окна
        /// </summary>
        private bool m_IsInitialization;
        /// <summary>
        /// обновление аттрибутов карточки скоринга
        /// </summary>
        private bool m_WasChanged;
        /// <summary>
        /// Объект разговора
        /// </summary>
        private Call m_Call; 
        /// <summary>
        /// Описатель шаблона карты сводки (таблица)
        /// </summary>
        private CardTemplate m_CardTemplate;
        /// <summary>
        /// описатель скоркарты(таблица)
        /// </summary>
        private Card m_Card;

        /// <summary>
        /// Designer container for non-control components such as the tooltip manager; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NetUtils.ThemedPanel m_ThemedPanelBlocks;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbOperator;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCallID;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbTemplateName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCardSaved;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbTemplateClosed;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbTemplateCreated;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCallTime;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbSupervisor;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbDuration;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private NetUtils.ThemedPanel m_ThemedPanelCommomParameters;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so Escape also closes the
        /// form without running the save checks.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton btnExit;
        /// <summary>
        /// Its DialogResult is OK, so a click closes the form unless btnSave_Click clears
        /// m_CanCloseForm.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton btnSave;
        /// <summary>
        /// Read-only and right-aligned; OnBlockTotalScoreChanged is the only code here that writes
        /// it.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbTotalScore;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Its DialogResult is Abort, and its handler only asks for confirmation; the form deletes
        /// nothing itself.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton btnDelete;
        private Infragistics.Win.Misc.UltraButton btnClearScore;
        /// <summary>
        /// Holds the card's comment text. The Card property copies comments in and out of it, and
        /// save asks it for comment changes.
        /// </summary>
        private UIComments m_UiComments;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Load fills it with UICardBlock controls only, and several loops cast every child to that
        /// type.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_PanelBlocks;
        /// <summary>
        /// Load fills it with UICardGlobalParameter controls only; the read-only and save loops
        /// rely on that.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_PanelParameters;
        /// <summary>
        /// Created with the components container, so it is disposed together with it.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager m_ToolTipManager;
        private Infragistics.Win.Misc.UltraButton btnHistory;

        /// <summary>
        /// Optional. Load reads it once, so it must be set before the form loads for the call
        /// fields and the send handler to appear.
        /// </summary>
        public Call Call
        {
            get { return m_Call; }
            set { m_Call = value; }
        }
        /// <summary>
        /// сводка - для загрузки и изменения сводки
        /// </summary>
        public Card Card
        {
            // Name and comments are copied into the card on every read, so the caller always gets
            // the template name and the current comment text.
            get
            {
                m_Card.Name = m_CardTemplate.Name;
                m_Card.Comments = m_UiComments.Comments;
                return m_Card;
            }
            set
            {
                // Must be set before the form loads, because Load reads the card and template set
                // here. A null value throws on the next line.
                m_Card = value;
                // GetCardTemplate may return null. The template is then not loaded, and Load stops
                // right after showing the saved date.
                m_CardTemplate = ScoreDalc.Instance.GetCardTemplate(m_Card.CardTemplateID);
                if (m_CardTemplate != null)
                    ScoreDalc.Instance.LoadCardTemplate(m_CardTemplate, true);
                // Pushes the stored comments into the comment control, so a later Card assignment
                // replaces any text typed in the meantime.
                m_UiComments.Comments = m_Card.Comments;
            }
        }
        /// <summary>
        /// режим создания новой или редактирование карты
        /// </summary>
        public bool EditMode
        {
            // False means a new card. A new card never becomes read-only, and save only adds a
            // Created record when its history is still empty.
            get { return m_EditMode; }
            set { m_EditMode = value; }
        }

        private void InitTabOrder()
        {
        }

        /// <summary>
        /// One-shot permission for the next close. The delete and save handlers set it, and
        /// FormClosing reads it and resets it to true.
        /// </summary>
        private bool m_CanCloseForm = true;
        /// <summary>
        /// Collects the controls marked as empty by the last save check. It is cleared at the start
        /// of each check and when the save button loses focus.
        /// </summary>
        private ErrorHelper m_ErrorHelper = new ErrorHelper();

        /// <summary>
        /// Builds only the designer controls; card data is bound later, in Load.
        /// </summary>
        public FormCard()
        {
            InitializeComponent();

            InitTabOrder();
        }

        private void FormCard_Load(object sender, EventArgs e)
        {
            // Restores the saved user profile settings for this form; FormClosing writes them
            // back.
            UserProfile.UserProfileConfig.Instance.Load(this);
            
            // Set before any child control is built, so values assigned during setup do not count
            // as user changes in m_WasChanged.
            m_IsInitialization = true;

            // Visibility depends only on the delete right. It is set before the null checks, so it
            // holds even when no card is bound.
            btnDelete.Visible = ArManager.Instance.CanScoreCardDelete;
            // Each early return below leaves the remaining fields empty and the controls unbuilt.
            if (m_Card == null)
                return;
            
            // The card's own saved date is shown even when its template is missing.
            tbCardSaved.Text = m_Card.StrDateCreate;

            if (m_CardTemplate == null)
                return;
            
            tbTemplateName.Text = m_CardTemplate.Name;
            tbTemplateCreated.Text = m_CardTemplate.DateCreate.ToString("G");
            // DateTime.MinValue means the template was never closed, and it is shown as "-".
            tbTemplateClosed.Text = (m_CardTemplate.DateStop == DateTime.MinValue) ? "-" : m_CardTemplate.DateStop.ToString("G");

            // Parameters are laid out before blocks. OnBlockTotalScoreChanged further down reads
            // the block controls, so the blocks must exist before it runs.
            UpdateParametersLayout();
            UpdateBlocksLayout();

            // The supervisor field shows the card's user; a card without a user leaves it empty.
            if (m_Card.User != null)
                tbSupervisor.Text = m_Card.User.UserName;

            if (m_Call != null)
            {
                tbCallID.Text = m_Call.CallLID;
                tbCallTime.Text = m_Call.StartTime.ToString("G");
                tbDuration.Text = m_Call.Duration;
                tbOperator.Text = m_Call.OperatorName;
            }

            // The total is computed once the blocks exist, still inside initialization, so the
            // card is not marked changed.
            OnBlockTotalScoreChanged();

            // Compares the card's user with the logged-in user by ID. A card without a user never
            // counts as self-created.
            bool isSelfCreated = m_Card.User != null && m_Card.User.ID.Equals(ArManager.Instance.User.ID);
            // Read-only applies only to an existing card, when the user has no edit right and did
            // not create it. A new card is always editable.
            bool isReadOnlyFile = m_EditMode && !ArManager.Instance.CanScoreCardEdit && !isSelfCreated;

            // These buttons are disabled rather than hidden, independent of the delete visibility
            // chosen earlier.
            btnDelete.Enabled = !isReadOnlyFile;
            btnSave.Enabled = !isReadOnlyFile;
            btnClearScore.Enabled = !isReadOnlyFile;

            m_UiComments.IsReadOnly = isReadOnlyFile;
            // The foreach casts every child control, so these panels must hold only
            // UICardGlobalParameter and UICardBlock controls.
            foreach (UICardGlobalParameter control in m_PanelParameters.Controls)
                control.IsReadOnly = isReadOnlyFile;

            foreach (UICardBlock control in m_PanelBlocks.Controls)
                control.IsReadOnly = isReadOnlyFile;

            // Sending mail needs the call's operator, so the handler is attached only when a call
            // is bound.
            if (m_Call != null)
                m_UiComments.SendPressed += OnSendPressed;

            // From here on, every parameter or block change marks the card as changed and drives
            // the history written on save.
            m_IsInitialization = false;
        }

        /// <summary>
        /// компоновка панели с глобальными параметрами шаблона
        /// </summary>
        private void UpdateParametersLayout()
        {
            // Two columns of equal width; UpdateBlocksLayout uses the same scheme.
            m_PanelParameters.ColumnCount = 2;
            m_PanelParameters.ColumnStyles.Clear();   
            m_PanelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F)); 
            m_PanelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // One row per pair of parameters, plus one. 5 parameters give 3 rows with the last
            // half filled; 4 parameters also give 3 rows, and the last row stays empty.
            m_PanelParameters.RowCount = 1 + m_CardTemplate.Parameters.Count / 2;
            // Each row takes the height of its tallest control.
            m_PanelParameters.RowStyles.Clear();
            for (int i = 0; i < m_PanelParameters.RowCount; i++)            
                m_PanelParameters.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            int index = 0;
            // Controls fill left to right, then downward: index 0 goes to (0,0), index 1 to (1,0)
            // and index 2 to (0,1).
            for (int row = 0; row < m_PanelParameters.RowCount; row++)
            {
                for (int col = 0; col < m_PanelParameters.ColumnCount; col++)
                {
                    // The break leaves only the column loop. The remaining rows stop at once too,
                    // because index stays past the end.
                    if (index >= m_CardTemplate.Parameters.Count)
                        break;
                     
                    GlobalParameter parameter = m_CardTemplate.Parameters[index];
                    UICardGlobalParameter control = new UICardGlobalParameter();
                    // Subscribed before the parameter and its value are set. Any event raised by
                    // that setup is not counted as a change while m_IsInitialization is true.
                    control.ParameterValueChanged += OnParameterValueChanged;
                    control.GlobalParameter = parameter;
                    // The loaded value is also kept in GlobalParameterValuePrev. On save it is
                    // compared with the current value to write the history entry.
                    if (m_Card.GlobalParameterValues.ContainsKey(parameter.ID))
                    {
                        // Without a stored value, the control gets neither a value nor a previous
                        // value, so it stays unset until the user chooses one.
                        control.GlobalParameterValue = m_Card.GlobalParameterValues[parameter.ID];
                        control.GlobalParameterValuePrev = m_Card.GlobalParameterValues[parameter.ID];
                    }
                    m_PanelParameters.Controls.Add(control, col, row);
                    control.Location = new System.Drawing.Point(0, 0);
                    control.Dock = DockStyle.Fill;
                    // TabIndex follows the fill order, so Tab moves across each row and then down.
                    control.TabIndex = index++;
                }
            } 
            m_PanelParameters.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// компоновка панели с шаблонами оперативных парамеров
        /// </summary>
        private void UpdateBlocksLayout()
        {
            // Same two-column grid as the parameters, but holding block controls.
            m_PanelBlocks.ColumnCount = 2;
            m_PanelBlocks.ColumnStyles.Clear();
            m_PanelBlocks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_PanelBlocks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // Same row formula as for parameters: 3 blocks give 2 rows, and 2 blocks also give 2
            // rows with the second row empty.
            m_PanelBlocks.RowCount = 1 + m_CardTemplate.Blocks.Count / 2;
            m_PanelBlocks.RowStyles.Clear();
            for (int i = 0; i < m_PanelBlocks.RowCount; i++)
                m_PanelBlocks.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            int index = 0;
            for (int row = 0; row < m_PanelBlocks.RowCount; row++)
                for (int col = 0; col < m_PanelBlocks.ColumnCount; col++)
                {
                    // As in UpdateParametersLayout, this break leaves only the column loop, and
                    // each later row stops at once.
                    if (index >= m_CardTemplate.Blocks.Count)
                        break;

                    UICardBlock control = new UICardBlock();
                    control.Block = m_CardTemplate.Blocks[index];
                    // Every block control gets the same BlockParameterValues object of the card.
                    control.BlockParameterValues = m_Card.BlockParameterValues;
                    // Subscribed only after Block and BlockParameterValues are set, so events
                    // raised by those setters do not start a total calculation while the blocks
                    // are only partly built.
                    control.TotalScoreChanged += OnBlockTotalScoreChanged;

                    m_PanelBlocks.Controls.Add(control, col, row);

                    control.Location = new System.Drawing.Point(0, 0);
                    control.Dock = DockStyle.Fill;
                    control.TabIndex = index++;
                }
            m_PanelBlocks.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// событие срарбатывает при изменении параметра шаблона, измененное значение(new_value) отправлять в Card
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="new_value"></param>
        private void OnParameterValueChanged(GlobalParameter parameter, GlobalParameterValue new_value)
        {
            // Replaces or adds the card's value under the parameter ID, so the card holds the
            // value the control reports. During load this only writes values; the changed flag
            // stays untouched.
            if(m_Card.GlobalParameterValues.ContainsKey(parameter.ID))
            {
                m_Card.GlobalParameterValues[parameter.ID] = new_value;
            }
            else
            {
                m_Card.GlobalParameterValues.Add(parameter.ID, new_value);
            }
            if(!m_IsInitialization)
            {
                m_WasChanged = true;
            }
        }
        /// <summary>
        /// событие срабатывает при изменении суммы балов блоках, посыылает в Card
        /// </summary>
        private void OnBlockTotalScoreChanged()
        {
            // Weighted average of block scores, each weighted by its share of the summed weights.
            // For example, weights 2 and 3 with scores 80 and 60 give 2/5*80 + 3/5*60 = 68. With
            // no blocks the total stays 0.
            double total = 0;
            double weights = 0;

            // Two passes: the first sums all block weights, so the second can scale each block by
            // its share of that sum.
            foreach (UICardBlock blockControl in m_PanelBlocks.Controls)
                weights += blockControl.Block.Weight;

            foreach (UICardBlock blockControl in m_PanelBlocks.Controls)
                total += (blockControl.Block.Weight / weights) * blockControl.GetTotalScore();

            // The card stores the total as a float while the text box shows the double, so the two
            // can differ in their last digits.
            m_Card.TotalScore = (float)total;
            tbTotalScore.Text = total.ToString();

            if (!m_IsInitialization)
            {
                m_WasChanged = true;
            }
        }

        /// <summary>
        /// очистка параметров блоков, все параметры мгновенно получают значения по умолчанию
        /// </summary>
        private void btnClearScore_Click(object sender, EventArgs e)
        {
            // Only block scores are reset; global parameter values and comments stay as they are.
            foreach (UICardBlock control in m_PanelBlocks.Controls)
                control.ClearScores();
        }
        /// <summary>
        /// показывает запрос на удаление карты скоринга
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Abort, so the form tries to close after this click.
            // Answering Cancel leaves m_CanCloseForm false, and FormClosing keeps the form open.
            m_CanCloseForm = MessageBox.Show(ResStringLoader.LoadString("FormCard_DeleteScoreCard"),
                ResStringLoader.LoadString("Warning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
        }

        /// <summary>
        /// Runs for every close, whether from Save, Delete, Exit, Escape or the window's close box.
        /// </summary>
        private void FormCard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A delete prompt answered with Cancel, or a failed save check, cancels this one
            // close. The flag is then reset so the next close, such as Exit, goes through.
            e.Cancel = !m_CanCloseForm;
            m_CanCloseForm = true;

            // Profile settings are saved even when this close is cancelled.
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

        private void btnSave_LostFocus(object sender, EventArgs e)
        {
            // Leaving the save button clears the error marks set by the last failed check.
            m_ErrorHelper.Clear();
        }

        /// <summary>
        /// проверка заполнения параметров и запись истории изменений карты
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the form closes after this handler unless a
            // check below clears m_CanCloseForm.
            m_CanCloseForm = true;

            // Each check starts with no error marks, so afterwards only the controls that are
            // still empty are marked.
            m_ErrorHelper.Clear(); 
            foreach (UICardGlobalParameter control in m_PanelParameters.Controls)
            {
                // Every unset global parameter blocks the close and is marked. The loop does not
                // stop early, so all empty fields are shown at once.
                if (control.GlobalParameterValue == null)
                {
                    m_CanCloseForm = false;
                    m_ErrorHelper.Add(control.GetParameterValueControl());
                }
            }

            foreach (UICardBlock control in m_PanelBlocks.Controls)
            {
                // A null list means the block has no empty controls. Any non-null list, even an
                // empty one, blocks the close.
                List<Control> list = control.GetEmptyParameterControls();

                if (list != null)
                {
                    m_CanCloseForm = false;
                    foreach (Control emptyControl in list)
                        m_ErrorHelper.Add(emptyControl);
                }
            }

            // Returning with m_CanCloseForm false lets FormClosing cancel the close that the OK
            // DialogResult starts, so the user stays on the form with the marks shown.
            if (!m_CanCloseForm)
                return;
            
            {
                // Two paths write history. An edited card with changes gets a Changed entry. A new
                // card, or an edited one without changes, gets a Created entry only if its history
                // is still empty.
                if (m_EditMode && m_WasChanged)
                {
                    // On an edited card, the current user becomes the card's user and the author
                    // of the history header.
                    m_Card.User = (User)ArManager.Instance.User;
                    // Keeps the supervisor field in step with the new card user.
                    tbSupervisor.Text = m_Card.User.UserName;

                    ScoreCardHistoryHelper changes = null;
                    foreach (UICardGlobalParameter control in m_PanelParameters.Controls)
                    {
                        // Each global parameter whose current value differs from the value loaded
                        // at start adds a record with the parameter type name and the old and new
                        // values.
                        if (control.GlobalParameterValuePrev != control.GlobalParameterValue)
                        {
                            if (changes == null)
                            {
                                // The Changed header, with time, user and total, is created only
                                // at the first difference, so an edit with no recorded differences
                                // adds nothing.
                                changes = new ScoreCardHistoryHelper();
                                //дата, имя оператора и тотал скоринга
                                changes.Add(ScoreCardHistoryRecordType.Changed, DateTime.Now.ToString("G"), m_Card.User.UserName, m_Card.TotalScore);
                                // The global section header is written only when a global
                                // parameter changed. If only blocks changed, the header is
                                // followed directly by the block records.
                                changes.Add(ScoreCardHistoryRecordType.GlobalHeader);
                            }
                            changes.Add(ScoreCardHistoryRecordType.GlobalParameterInfo,
                                    control.GlobalParameter.ParameterType.Name, control.GlobalParameterValuePrev.Value, control.GlobalParameterValue.Value);
                        }
                    }

                    foreach (UICardBlock control in m_PanelBlocks.Controls)
                    {
                        // Every block is asked for its own change records, which come back as null
                        // when the block has none; this happens whether or not any global
                        // parameter changed.
                        ScoreCardHistoryHelper blockChanges = control.GetChangesInfo();
                        if (blockChanges != null)
                        {
                            if (changes == null)
                            {
                                changes = new ScoreCardHistoryHelper();
                                //дата, имя оператора и тотал скоринга
                                changes.Add(ScoreCardHistoryRecordType.Changed, DateTime.Now.ToString("G"), m_Card.User.UserName, m_Card.TotalScore);
                            }
                            changes.Add(blockChanges);
                        }
                    }
                    // The collected changes are appended after the existing history text, not in
                    // place of it.
                    if (changes != null)
                    {
                        // A fresh helper is seeded with the stored text, so the new records follow
                        // the older ones.
                        ScoreCardHistoryHelper helper = new ScoreCardHistoryHelper();
                        helper.History = m_Card.History;
                        helper.Add(changes);
                        m_Card.History = helper.History;
                    }
                }
                else if (string.IsNullOrEmpty(m_Card.History))
                {
                    // Created entry with the current time, the card's user and the total computed
                    // during load or later edits.
                    ScoreCardHistoryHelper helper = new ScoreCardHistoryHelper();
                    //дата, имя оператора и тотал скоринга
                    helper.Add(ScoreCardHistoryRecordType.Created, DateTime.Now.ToString("G"), m_Card.User.UserName, m_Card.TotalScore);
                    m_Card.History = helper.History;
                }
                // Comment changes are appended in both modes, under the current user's name.
                ScoreCardHistoryHelper commentChanges = m_UiComments.GetChanges(ArManager.Instance.User.UserName);
                // Only a non-empty set of comment changes touches the history.
                if (!commentChanges.IsEmpty)
                {
                    ScoreCardHistoryHelper helper = new ScoreCardHistoryHelper();
                    helper.History = m_Card.History;
                    helper.Add(commentChanges);
                    m_Card.History = helper.History;
                }
            }
        }

        /// <summary>
        /// Handles the send action of the comment control. It finds the call's operator, makes sure
        /// a mail address exists and opens a mailto message with the comment text.
        /// </summary>
        private void OnSendPressed()
        {
            // No operator linked to the call means no mail is sent.
            if (m_Call.m_OperatorID == Guid.Empty)
                return;
            
            CTIOperator op = null;
            // Fetches the operator list and searches it by ID, stopping at the first match.
            CTIOperator[] operators = CTIDALC.Instance.GetOperators(false);
            foreach (CTIOperator o in operators)
                if (o.ID == m_Call.m_OperatorID)
                {
                    op = o;
                    break;
                }
            // An operator ID that is not in the list sends nothing.
            if (op == null)
                return;

            // If the operator has no mail address, the user is asked for one and it is stored
            // before the mail opens. Cancelling the dialog sends nothing.
            if (string.IsNullOrEmpty(op.MailAddress))
            {
                FormEditMailAddress dlg = new FormEditMailAddress();
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                op.MailAddress = dlg.MailAddress;
                // The entered address is set on the local operator and also stored through
                // CTIDALC, so later sends find it without asking.
                CTIDALC.Instance.UpdateOperatorMailAddress(op.ID, op.MailAddress);
            }

            // The call ID fills the resource format string that forms the subject.
            string subject = string.Format(ResStringLoader.LoadString("OperatorMailSubject"), m_Call.CallLID);

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            // Newlines in the comments become %0A so that the mailto body keeps its line breaks.
            p.StartInfo.FileName = string.Format("mailto:{0}?subject={1}&body={2}", op.MailAddress, subject, m_UiComments.CommentsText.Replace("\n", "%0A"));
            try
            {
                // Starting a mailto URI hands the message to the default mail client. A failure is
                // shown as a warning rather than thrown.
                p.Start();
            }
            catch (Exception exc)
            {
                // The exception message is shown as a warning owned by this form.
                ErrorsHandling.Warnings.ShowWarning(exc.Message, this);
            }
        }

        /// <summary>
        /// Shows the card's history as it is now, formatted by ScoreCardHistoryHelper.ToString in a
        /// modal dialog. Records are appended only in btnSave_Click, so edits made in this session
        /// are not yet listed.
        /// </summary>
        private void btnHistory_Click(object sender, EventArgs e)
        {
            ScoreCardHistoryHelper helper = new ScoreCardHistoryHelper();
            helper.History = m_Card.History;
            FormCardHistory dlg = new FormCardHistory();
            dlg.History = helper.ToString();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip manager, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCard));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.m_ThemedPanelBlocks = new NetUtils.ThemedPanel();
            this.m_PanelBlocks = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbTemplateName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCallID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label3 = new System.Windows.Forms.Label();
            this.tbOperator = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDuration = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label5 = new System.Windows.Forms.Label();
            this.tbCallTime = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSupervisor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tbCardSaved = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbTemplateClosed = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tbTemplateCreated = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label9 = new System.Windows.Forms.Label();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnClearScore = new Infragistics.Win.Misc.UltraButton();
            this.tbTotalScore = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label10 = new System.Windows.Forms.Label();
            this.m_ThemedPanelCommomParameters = new NetUtils.ThemedPanel();
            this.m_PanelParameters = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.m_UiComments = new UIComments();
            this.btnExit = new Infragistics.Win.Misc.UltraButton();
            this.btnSave = new Infragistics.Win.Misc.UltraButton();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.btnHistory = new Infragistics.Win.Misc.UltraButton();
            this.m_ThemedPanelBlocks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplateName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCallID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOperator)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCallTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSupervisor)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCardSaved)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplateClosed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplateCreated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTotalScore)).BeginInit();
            this.m_ThemedPanelCommomParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ThemedPanelBlocks
            // 
            this.m_ThemedPanelBlocks.Controls.Add(this.m_PanelBlocks);
            resources.ApplyResources(this.m_ThemedPanelBlocks, "m_ThemedPanelBlocks");
            this.m_ThemedPanelBlocks.Name = "m_ThemedPanelBlocks";
            // 
            // m_PanelBlocks
            // 
            resources.ApplyResources(this.m_PanelBlocks, "m_PanelBlocks");
            this.m_PanelBlocks.Name = "m_PanelBlocks";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.SupportThemes = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 2, 0);
            this.tableLayoutPanel1.MaximumSize = new System.Drawing.Size(900, 100);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbTemplateName);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.tbCallID);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.tbOperator);
            this.panel2.Controls.Add(this.label1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tbTemplateName
            // 
            resources.ApplyResources(this.tbTemplateName, "tbTemplateName");
            this.tbTemplateName.Name = "tbTemplateName";
            this.tbTemplateName.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbCallID
            // 
            resources.ApplyResources(this.tbCallID, "tbCallID");
            this.tbCallID.Name = "tbCallID";
            this.tbCallID.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbOperator
            // 
            resources.ApplyResources(this.tbOperator, "tbOperator");
            this.tbOperator.Name = "tbOperator";
            this.tbOperator.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.tbDuration);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.tbCallTime);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.tbSupervisor);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbDuration
            // 
            resources.ApplyResources(this.tbDuration, "tbDuration");
            this.tbDuration.Name = "tbDuration";
            this.tbDuration.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbCallTime
            // 
            resources.ApplyResources(this.tbCallTime, "tbCallTime");
            this.tbCallTime.Name = "tbCallTime";
            this.tbCallTime.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbSupervisor
            // 
            resources.ApplyResources(this.tbSupervisor, "tbSupervisor");
            this.tbSupervisor.Name = "tbSupervisor";
            this.tbSupervisor.ReadOnly = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tbCardSaved);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.tbTemplateClosed);
            this.panel4.Controls.Add(this.tbTemplateCreated);
            this.panel4.Controls.Add(this.label9);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // tbCardSaved
            // 
            resources.ApplyResources(this.tbCardSaved, "tbCardSaved");
            this.tbCardSaved.Name = "tbCardSaved";
            this.tbCardSaved.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbTemplateClosed
            // 
            resources.ApplyResources(this.tbTemplateClosed, "tbTemplateClosed");
            this.tbTemplateClosed.Name = "tbTemplateClosed";
            this.tbTemplateClosed.ReadOnly = true;
            // 
            // tbTemplateCreated
            // 
            resources.ApplyResources(this.tbTemplateCreated, "tbTemplateCreated");
            this.tbTemplateCreated.Name = "tbTemplateCreated";
            this.tbTemplateCreated.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.btnClearScore);
            this.ultraGroupBox2.Controls.Add(this.tbTotalScore);
            this.ultraGroupBox2.Controls.Add(this.label10);
            this.ultraGroupBox2.Controls.Add(this.m_ThemedPanelCommomParameters);
            this.ultraGroupBox2.Controls.Add(this.m_ThemedPanelBlocks);
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.SupportThemes = false;
            // 
            // btnClearScore
            // 
            resources.ApplyResources(this.btnClearScore, "btnClearScore");
            this.btnClearScore.Name = "btnClearScore";
            this.btnClearScore.Click += new System.EventHandler(this.btnClearScore_Click);
            // 
            // tbTotalScore
            // 
            resources.ApplyResources(this.tbTotalScore, "tbTotalScore");
            appearance2.TextHAlign = Infragistics.Win.HAlign.Right;
            this.tbTotalScore.Appearance = appearance2;
            this.tbTotalScore.Name = "tbTotalScore";
            this.tbTotalScore.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // m_ThemedPanelCommomParameters
            // 
            this.m_ThemedPanelCommomParameters.Controls.Add(this.m_PanelParameters);
            resources.ApplyResources(this.m_ThemedPanelCommomParameters, "m_ThemedPanelCommomParameters");
            this.m_ThemedPanelCommomParameters.Name = "m_ThemedPanelCommomParameters";
            // 
            // m_PanelParameters
            // 
            resources.ApplyResources(this.m_PanelParameters, "m_PanelParameters");
            this.m_PanelParameters.Name = "m_PanelParameters";
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.m_UiComments);
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.SupportThemes = false;
            // 
            // m_UiComments
            // 
            resources.ApplyResources(this.m_UiComments, "m_UiComments");
            this.m_UiComments.Name = "m_UiComments";
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Name = "btnExit";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.LostFocus += new System.EventHandler(this.btnSave_LostFocus);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnHistory
            // 
            resources.ApplyResources(this.btnHistory, "btnHistory");
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // FormCard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnExit;
            this.Controls.Add(this.btnHistory);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCard_FormClosing);
            this.Load += new System.EventHandler(this.FormCard_Load);
            this.m_ThemedPanelBlocks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplateName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCallID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOperator)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCallTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSupervisor)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCardSaved)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplateClosed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplateCreated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTotalScore)).EndInit();
            this.m_ThemedPanelCommomParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
