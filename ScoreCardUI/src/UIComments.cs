/*
 * A WinForms user control that shows a time-sorted list of comments, adds a comment from the text
 * editor on Save or Enter, deletes the selected one, and raises SendPressed when Send is clicked.
 * The Comments setter stores the caller's list and snapshots its entries by ID into m_OldComments.
 * GetChanges later compares the current list with that snapshot to report added and deleted
 * comments. Each edit calls UpdateComments, which rebuilds the text of the hidden label and
 * resizes it. It then calls UpdateCommentsNew, which refills the list box, restores the selection
 * and finally refreshes button availability from the read-only flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using NetUtils;
using Dalc.Score;
using Dalc.AR;
using ArGui;

namespace ScoreCardUI
{
    public class UIComments : UserControl
    {
        /// <summary>
        /// The current comments, null until Comments is assigned or the first message is saved;
        /// because the setter and getter pass the same reference, sorting or editing here also
        /// changes the caller's list.
        /// </summary>
        private List<Comment> m_Comments = null;
        /// <summary>
        /// Snapshot of the comments as they were when Comments was last assigned, keyed by
        /// Comment.ID; GetChanges removes matched entries from it, so the snapshot is used up by
        /// that call.
        /// </summary>
        private Dictionary<Guid, Comment> m_OldComments = new Dictionary<Guid, Comment>();
        /// <summary>
        /// Pixel height of one text line, taken from the label's initial client height and used as
        /// the unit when ResizeComments sizes the label.
        /// </summary>
        private int m_LabelHeight;

        public delegate void SendPressedDelegate();
        /// <summary>
        /// Raised with no arguments when Send is clicked; the control itself stores or sends
        /// nothing.
        /// </summary>
        public event SendPressedDelegate SendPressed;

        /// <summary> 
        /// Конструктор контрола
        /// </summary>
        public UIComments()
        {
            InitializeComponent();

            // Must run after InitializeComponent, since the label and its initial size are created
            // there.
            m_LabelHeight = m_LabelComments.ClientSize.Height;
        }
        /// <summary>
        /// Загрузка формы
        /// </summary>
        /// <param name="sender">Источние события</param>
        /// <param name="e">Аругменты события</param>
        private void UIComments_Load(object sender, EventArgs e)
        {
            //Обновляем список записей
            UpdateComments();
            //Обновляем список записей для None режимов
            UpdateCommentsNew();
        }
        /// <summary>
        /// Создание графического объекта для обновления размера записей в зависимости от расположения на экране и его параметров
        /// </summary>
        private void ResizeComments()
        {
            //Если есть записи
            if (!String.IsNullOrEmpty(m_LabelComments.Text))
            {
                int count = 0;

                //Создаем граффический объект
                using (Graphics g = m_LabelComments.CreateGraphics())
                {
                    //Проходим все записи
                    foreach (string s in m_LabelComments.Text.Split('\n'))
                    {
                        // Определяем сколько строк нужно чтобы отобразить запись
                        SizeF size = g.MeasureString(s, m_LabelComments.Font);
                        // Counts wrapped lines per entry: a line measuring 250 px in a 100 px wide
                        // label gives 250/100 = 2, plus 1, so 3 lines; any line narrower than the
                        // label counts as 1.
                        count += (int)(size.Width / m_LabelComments.ClientSize.Width) + 1;
                    }
                }

                // Задаем размер записей соответсвенно количеству записей
                m_LabelComments.Height = m_LabelComments.Height - m_LabelComments.ClientSize.Height + count * m_LabelHeight;
            }

            // The list box always takes the height of its panel, even when the label has no text.
            m_LabelCommentsNew.Height = panel2.Height;
        }
        /// <summary>
        /// Обновить список записей для None режима
        /// </summary>
        private void UpdateCommentsNew()
        {
            //Запоминаем текущий выделенный объект
            int sel = m_LabelCommentsNew.SelectedIndex;

            //Очищаем список записей
            m_LabelCommentsNew.Items.Clear();

            // With no previous selection, the first item is selected after the refill.
            if (sel == -1)
                sel = 0;

            //Если записи есть
            if (m_Comments != null)
            {
                //Сортируем по временам
                m_Comments.Sort(CompareDateTime);

                //Проходим все записи
                foreach (Comment c in m_Comments)
                {
                    //Добавляем запись в список
                    m_LabelCommentsNew.Items.Add(c);
                }
            }
            //Если есть записи в списке
            if (m_LabelCommentsNew.Items.Count > 0)
            {
                // Clamps the old index after the list shrank, e.g. index 4 selected before and 3
                // items now gives index 2.
                if (sel >= m_LabelCommentsNew.Items.Count)
                {
                    sel = m_LabelCommentsNew.Items.Count - 1;
                }
                if (sel >= 0)
                {
                    m_LabelCommentsNew.SelectedIndex = sel;
                }
            }

            //Обновляем доступность кнопок
            UpdateControlButtons();
        }
        /// <summary>
        /// Обновить доступность кнопок
        /// </summary>
        private void UpdateControlButtons()
        {
            //Получаем выбранную запись
            Comment c = (Comment)m_LabelCommentsNew.SelectedItem;
            // Delete needs both a selected comment and a writable control.
            btnDelete.Enabled = !m_ReadOnly && c != null;

            btnSave.Enabled = !m_ReadOnly && !String.IsNullOrEmpty(tbMessage.Text);
            btnSend.Enabled = !m_ReadOnly;
        }
        /// <summary>
        /// Индекс выбранного элемента был изменен
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void m_LabelCommentsNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Обновляем доступность кнопок
            UpdateControlButtons();
        }
        /// <summary>
        /// Нажата кнопка удаления
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            //Получаем выбранную запись
            Comment c = (Comment)m_LabelCommentsNew.SelectedItem;
            //Если запись выбрана
            if (c != null)
            {
                //Удаляем запись из списка
                m_Comments.Remove(c);
                //Обновляем текстовый контрол
                UpdateComments();
                //Обновляем список записей
                UpdateCommentsNew();
            }
        }
        /// <summary>
        /// Обновляем текстовый контрол для записей
        /// </summary>
        private void UpdateComments()
        {
            // Builds blocks of the form "date [user]:" followed by the text, separated by a blank
            // line, in the list's current order; no sort happens here.
            StringBuilder sb = new StringBuilder();
            //Если список записей не пустой
            if (m_Comments != null)
            {
                //Проходим все записи
                foreach (Comment c in m_Comments)
                {
                    //Если запись не первая
                    if (sb.Length > 0)
                    {
                        sb.Append("\n\n");
                    }

                    sb.AppendFormat("{0} [{1}]:\n", c.StrDateCreate, c.UserName);
                    sb.Append(c.Text);

                }
            }

            // CommentsText returns exactly this string.
            m_LabelComments.Text = sb.ToString();

            ResizeComments();
        }
        /// <summary>
        /// Сохранение записи
        /// </summary>
        private void SaveMessage()
        {
            //Если поле не пустое
            if (!String.IsNullOrEmpty(tbMessage.Text))
            {
                //Создаем запись
                Comment c = new Comment();
                // Заполняем значения
                c.User = (Dalc.AR.User)ArManager.Instance.User;
                // Local current time, so a new comment sorts after the existing ones in
                // CompareDateTime order.
                c.DateCreate = DateTime.Now;
                c.IsMailSend = false;

                c.Text = tbMessage.Text;

                // Creates the list on the first save when none was assigned; GetChanges then
                // reports the comment as added, because the snapshot is empty.
                if (m_Comments == null)
                {
                    m_Comments = new List<Comment>();
                }

                //Добавляем запись
                m_Comments.Add(c);

                //Обновляем текстовый контрол
                UpdateComments();

                // The editor is cleared before UpdateCommentsNew, so the button refresh at its end
                // sees empty text and disables Save.
                tbMessage.Text = null;

                UpdateCommentsNew();
            }
        }
        /// <summary>
        /// Нажата кнопка сохранения записи
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // SaveMessage ignores empty text itself, so the button handler needs no check.
            SaveMessage();
        }
        /// <summary>
        /// Нажата кнопка отправки записи
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // The null check covers the case where no handler is subscribed.
            if (SendPressed != null)
            {
                SendPressed();
            }
        }
        /// <summary>
        /// Значение в контроле сообщения было изменено
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void tbMessage_ValueChanged(object sender, EventArgs e)
        {
            //Проверяем доступность кнопки сохранения
            btnSave.Enabled = !m_ReadOnly && !String.IsNullOrEmpty(tbMessage.Text);
        }
        /// <summary>
        /// В контроле сообщения была нажата кнопка
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void tbMessage_KeyDown(object sender, KeyEventArgs e)
        {
            //Если нажата кнопка ввода и контрол не в режиме ReadOnly
            if ((e.KeyCode == Keys.Return) && (!m_ReadOnly))
            {
                // Сохраняем сообщение
                SaveMessage();
            }
        }
        /// <summary>
        /// Был изменен размер контрола списка сообщений
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void panel2_Resize(object sender, EventArgs e)
        {
            // The wrap count in ResizeComments depends on the label width, so the height is
            // recomputed on each panel resize.
            ResizeComments();
        }

        /// <summary>
        /// Необходимая переменная дизайнера
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освобождение занятых ресурсов
        /// </summary>
        /// <param name="disposing">true, если управляемый ресурс должен быть удален; иначе false</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Инициализация компонентов UI
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UIComments));
            this.panel1 = new NetUtils.ThemedPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_LabelComments = new System.Windows.Forms.Label();
            this.m_BottomLabel = new System.Windows.Forms.Label();
            this.btnSend = new Infragistics.Win.Misc.UltraButton();
            this.btnSave = new Infragistics.Win.Misc.UltraButton();
            this.tbMessage = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.m_LabelCommentsNew = new System.Windows.Forms.ListBox();
            this.btnDelete = new Infragistics.Win.Misc.UltraButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.m_LabelCommentsNew);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // m_LabelComments
            // 
            this.m_LabelComments.AccessibleDescription = null;
            this.m_LabelComments.AccessibleName = null;
            resources.ApplyResources(this.m_LabelComments, "m_LabelComments");
            this.m_LabelComments.BackColor = System.Drawing.Color.Transparent;
            this.m_LabelComments.Font = null;
            this.m_LabelComments.Name = "m_LabelComments";
            this.m_LabelComments.Visible = false;
            // 
            // m_BottomLabel
            // 
            this.m_BottomLabel.AccessibleDescription = null;
            this.m_BottomLabel.AccessibleName = null;
            resources.ApplyResources(this.m_BottomLabel, "m_BottomLabel");
            this.m_BottomLabel.Font = null;
            this.m_BottomLabel.Name = "m_BottomLabel";
            // 
            // btnSend
            // 
            this.btnSend.AccessibleDescription = null;
            this.btnSend.AccessibleName = null;
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.BackgroundImage = null;
            this.btnSend.Font = null;
            this.btnSend.Name = "btnSend";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tbMessage
            // 
            this.tbMessage.AccessibleDescription = null;
            this.tbMessage.AccessibleName = null;
            resources.ApplyResources(this.tbMessage, "tbMessage");
            this.tbMessage.BackgroundImage = null;
            this.tbMessage.Font = null;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ValueChanged += new System.EventHandler(this.tbMessage_ValueChanged);
            this.tbMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMessage_KeyDown);
            // 
            // m_LabelCommentsNew
            // 
            this.m_LabelCommentsNew.AccessibleDescription = null;
            this.m_LabelCommentsNew.AccessibleName = null;
            resources.ApplyResources(this.m_LabelCommentsNew, "m_LabelCommentsNew");
            this.m_LabelCommentsNew.Font = null;
            this.m_LabelCommentsNew.Name = "m_LabelCommentsNew";
            this.m_LabelCommentsNew.SelectedIndexChanged += new System.EventHandler(this.m_LabelCommentsNew_SelectedIndexChanged);
            this.m_LabelCommentsNew.BorderStyle = BorderStyle.None;
            this.m_LabelCommentsNew.HorizontalScrollbar = true;

            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleDescription = null;
            this.btnDelete.AccessibleName = null;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.BackgroundImage = null;
            this.btnDelete.Font = null;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // UIComments
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.Name = "UIComments";
            this.Load += new System.EventHandler(this.UIComments_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbMessage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private NetUtils.ThemedPanel panel1;
        private Infragistics.Win.Misc.UltraButton btnSend;
        private Infragistics.Win.Misc.UltraButton btnSave;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbMessage;
        private System.Windows.Forms.Label m_LabelComments;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label m_BottomLabel;
        private System.Windows.Forms.ListBox m_LabelCommentsNew;
        private Infragistics.Win.Misc.UltraButton btnDelete;

        #endregion
        #region Properties

        /// <summary>
        /// Отчет по истории записей, которые были добавлены либо удалены
        /// </summary>
        /// <param name="username">Имя пользователя</param>
        /// <returns>Отчет по истории записей</returns>
        public ScoreCardHistoryHelper GetChanges(string username)
        {
            // Because matched IDs are removed from m_OldComments, call this once per Comments
            // assignment; a second call would report every current comment as added and repeat the
            // deletions.
            ScoreCardHistoryHelper changes = new ScoreCardHistoryHelper();

            if (m_Comments != null)
            {
                // Sorting first lists the AddComment records in creation order.
                m_Comments.Sort(CompareDateTime);

                foreach (Comment c in m_Comments)
                {
                    if (!m_OldComments.ContainsKey(c.ID))
                    {
                        // The record's timestamp is the time of the report, formatted with the "G"
                        // pattern, not the comment's DateCreate.
                        changes.Add(ScoreCardHistoryRecordType.AddComment, DateTime.Now.ToString("G"), username, c.ToString());
                    }
                    else
                    {
                        // Removing each matched ID leaves only the snapshot entries that are no
                        // longer in the list.
                        m_OldComments.Remove(c.ID);
                    }
                }
            }

            // The remaining snapshot entries are the comments deleted since the last assignment.
            foreach ( Comment c in m_OldComments.Values)
            {
                changes.Add(ScoreCardHistoryRecordType.DeleteComment, DateTime.Now.ToString("G"), username, c.ToString());
            }

            return changes;
        }
        /// <summary>
        /// Сравнение времени записей
        /// </summary>
        /// <param name="c1">Первая запись</param>
        /// <param name="c2">Вторая запись</param>
        /// <returns>Результат сравнения</returns>
        internal int CompareDateTime(Comment c1, Comment c2)
        {
            // Ascending by creation time; equal times compare as 0, and List.Sort may reorder such
            // ties.
            return DateTime.Compare(c1.DateCreate, c2.DateCreate);
        }
        /// <summary>
        /// Записи
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Comment> Comments
        {
            get
            {
                if (m_Comments != null)
                {
                    // Reading the property sorts the shared list in place.
                    m_Comments.Sort(CompareDateTime);
                }
                return m_Comments;
            }
            set
            {
                // The setter does not refresh either view; the text and list box are rebuilt on
                // Load or on the next save or delete.
                m_Comments = value;

                m_OldComments.Clear();
                if (m_Comments != null)
                {
                    foreach (Dalc.Score.Comment c in m_Comments)
                    {
                        // Dictionary.Add throws if two comments in the assigned list share an ID.
                        m_OldComments.Add(c.ID, c);
                    }
                }
            }
        }
        /// <summary>
        /// Содержание_записей
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CommentsText
        {
            get
            {
                return m_LabelComments.Text;
            }
        }
        /// <summary>
        /// Defaults to writable; read by UpdateControlButtons, tbMessage_ValueChanged and
        /// tbMessage_KeyDown.
        /// </summary>
        private bool m_ReadOnly = false;
        /// <summary>
        /// Только для чтения
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsReadOnly
        {
            get
            {
                return m_ReadOnly;
            }
            set
            {
                m_ReadOnly = value;

                // Making the editor read-only and calling UpdateControlButtons below disables
                // Save, Delete and Send together; Enter in the editor is blocked by its own
                // m_ReadOnly check.
                tbMessage.ReadOnly = m_ReadOnly;

                //Sets text field color 
                panel1.BackColor = m_ReadOnly
                    ? System.Drawing.SystemColors.Control : System.Drawing.SystemColors.Window;

                m_LabelComments.BackColor = m_ReadOnly
                    ? System.Drawing.SystemColors.Control : System.Drawing.SystemColors.Window;

                UpdateControlButtons();
            }
        }
        #endregion
    }
}
