/*
 * Runs a step-by-step dialog over page controls placed in m_PagePanel. A derived form puts the
 * pages there and calls UseDefaultPages, which orders them and makes them share one Hashtable.
 * OnLoad then shows the first page that needs showing. Back, Next and Finish move through m_Pages,
 * skipping pages whose NeedToShow is false; Next and Finish first call CheckInput and Apply on the
 * current page. UpdateButtons recomputes every button state from three flags. m_Busy comes from
 * the pages' busy and idle events, m_Completed from PageInterface2 pages, and m_NextEnabled from
 * SetNextButton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NetUtils
{
    public delegate void OnBusyHandler();
    public delegate void OnIdleHandler();
    public delegate void OnCompletedHandler();
    public delegate void OnPageSelectedHandler(Control _page);

    /// <summary>
    /// Страница мастера (WizardForm): общая таблица значений мастера, показ/скрытие, проверка и применение ввода.
    /// OnBusyEvent / OnIdleEvent страница поднимает на время долгой работы: мастер блокирует переходы.
    /// </summary>
    public interface PageInterface
    {
        Hashtable ValuesTable { get; set; }
        event OnBusyHandler OnBusyEvent;
        event OnIdleHandler OnIdleEvent;
        void ShowPage();
        void HidePage();
        /// <summary>false - страница пропускается.</summary>
        bool NeedToShow();
        /// <summary>false - переход дальше не выполняется.</summary>
        bool CheckInput();
        /// <summary>Записывает ввод страницы в ValuesTable.</summary>
        void Apply();
        void OnBusy();
        void OnIdle();
    }

    /// <summary>
    /// Страница, после начала работы которой мастер уже не возвращается назад и не отменяется.
    /// </summary>
    public interface PageInterface2
    {
        event OnCompletedHandler OnCompletedEvent;
        void OnCompleted();
    }

    /// <summary>
    /// Мастер: страницы (PageInterface) в m_PagePanel по порядку TabIndex (при равных - в порядке создания),
    /// кнопки Назад / Далее / Готово / Отмена и общая таблица значений m_ValuesTable.
    /// </summary>
    public class WizardForm : Form
    {
        #region Fields
        protected Panel m_PagePanel;
        protected Hashtable m_ValuesTable = new Hashtable();

        private Panel m_ButtonsPanel;
        private Button m_BackButton;
        private Button m_NextButton;
        private Button m_FinishButton;
        private Button m_CancelButton;

        private List<PageInterface> m_Pages = new List<PageInterface>();
        /// <summary>
        /// Index into m_Pages of the shown page; -1 means no page has been selected yet, and every
        /// navigation method checks for it.
        /// </summary>
        private int m_CurrentPage = -1;
        /// <summary>
        /// Set between a page's busy and idle events; while true every button is disabled and the
        /// user cannot close the form.
        /// </summary>
        private bool m_Busy = false;
        /// <summary>
        /// Once a PageInterface2 page reports completion, this is never reset, so Back and Cancel
        /// stay disabled from then on.
        /// </summary>
        private bool m_Completed = false;
        /// <summary>
        /// Combined with the last-page test to enable Next or Finish; SelectPage resets it to true,
        /// so a page must call SetNextButton again after each time it is shown.
        /// </summary>
        private bool m_NextEnabled = true;
        #endregion

        /// <summary>Показана страница.</summary>
        public event OnPageSelectedHandler OnPageSelected;

        public WizardForm()
        {
            m_PagePanel = new Panel();
            m_PagePanel.Dock = DockStyle.Fill;
            m_PagePanel.Name = "m_PagePanel";

            // The number is stored in Tag and read by OnLayout as the slot counted from the right
            // edge, so Back sits furthest left and Cancel at the right.
            m_BackButton = CreateButton("< Назад", 4);
            m_NextButton = CreateButton("Далее >", 3);
            m_FinishButton = CreateButton("Готово", 2);
            m_CancelButton = CreateButton("Отмена", 1);
            m_BackButton.Click += delegate { MoveBack(); };
            m_NextButton.Click += delegate { MoveNext(); };
            m_FinishButton.Click += delegate { Finish(); };
            m_CancelButton.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };

            m_ButtonsPanel = new Panel();
            m_ButtonsPanel.Dock = DockStyle.Bottom;
            m_ButtonsPanel.Height = 40;
            m_ButtonsPanel.Controls.AddRange(new Control[] { m_BackButton, m_NextButton, m_FinishButton, m_CancelButton });

            Controls.Add(m_PagePanel);
            Controls.Add(m_ButtonsPanel);
            // Makes Esc click the Cancel button, so Esc gives the same Cancel result and close,
            // and does nothing while the button is disabled.
            CancelButton = m_CancelButton;
            StartPosition = FormStartPosition.CenterParent;
        }

        private Button CreateButton(string _text, int _placeFromRight)
        {
            Button button = new Button();
            button.Text = _text;
            button.Size = new System.Drawing.Size(85, 25);
            button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button.Location = new System.Drawing.Point(0, 8);
            button.Tag = _placeFromRight;
            button.FlatStyle = FlatStyle.System;
            return button;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Layout can run before the constructor has created the buttons panel, and the loop
            // below would fail on a null panel.
            if (m_ButtonsPanel == null)
                return;
            foreach (Control button in m_ButtonsPanel.Controls)
                button.Left = m_ButtonsPanel.ClientSize.Width - (int)button.Tag * (button.Width + 6);
        }

        /// <summary>
        /// Делает страницами мастера все PageInterface в m_PagePanel; первая показывается при загрузке формы.
        /// </summary>
        protected void UseDefaultPages()
        {
            List<Control> controls = new List<Control>();
            // Collects pages by walking the Controls collection backwards, so this list holds them
            // in reverse of their collection order.
            for (int i = m_PagePanel.Controls.Count - 1; i >= 0; i--)
            {
                if (m_PagePanel.Controls[i] is PageInterface)
                    controls.Add(m_PagePanel.Controls[i]);
            }
            List<Control> ordered = new List<Control>(controls);
            ordered.Sort(delegate(Control _x, Control _y)
            {
                int c = _x.TabIndex.CompareTo(_y.TabIndex);
                // List.Sort is not stable, so equal TabIndex values are ordered by their position
                // in the reversed list.
                return c != 0 ? c : controls.IndexOf(_x).CompareTo(controls.IndexOf(_y));
            });

            m_Pages.Clear();
            foreach (Control control in ordered)
            {
                PageInterface page = (PageInterface)control;
                // Every page gets the same Hashtable instance, which is how one page's Apply makes
                // values visible to later pages.
                page.ValuesTable = m_ValuesTable;
                page.OnBusyEvent += OnPageBusy;
                page.OnIdleEvent += OnPageIdle;
                if (page is PageInterface2)
                    ((PageInterface2)page).OnCompletedEvent += OnPageCompleted;
                control.Dock = DockStyle.Fill;
                control.Visible = false;
                m_Pages.Add(page);
            }
            // Resetting to -1 makes OnLoad select the first page that needs showing.
            m_CurrentPage = -1;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_CurrentPage == -1)
                SelectPage(FindPage(0, 1));
        }

        /// <summary>Разрешает или запрещает кнопку "Далее" (и "Готово" на последней странице).</summary>
        protected void SetNextButton(bool _enabled)
        {
            m_NextEnabled = _enabled;
            UpdateButtons();
        }

        #region Navigation

        /// <summary>Первая страница с from в сторону step, которую нужно показать; -1 - нет.</summary>
        private int FindPage(int _from, int _step)
        {
            // Walks in either direction and stops at either end; for example, from 2 with step -1
            // it tests 2, 1, 0. NeedToShow is asked again on every call.
            for (int i = _from; i >= 0 && i < m_Pages.Count; i += _step)
            {
                if (m_Pages[i].NeedToShow())
                    return i;
            }
            return -1;
        }

        private void SelectPage(int _index)
        {
            // -1 means there is no page to move to, so the current page stays shown.
            if (_index == -1)
                return;
            // Hiding the old page is left to its HidePage; this method only makes the new page
            // visible and brings it to the front.
            if (m_CurrentPage != -1)
                m_Pages[m_CurrentPage].HidePage();
            m_CurrentPage = _index;
            m_NextEnabled = true;
            Control page = (Control)m_Pages[m_CurrentPage];
            page.Visible = true;
            page.BringToFront();
            m_Pages[m_CurrentPage].ShowPage();
            UpdateButtons();
            if (OnPageSelected != null)
                OnPageSelected(page);
        }

        private void MoveNext()
        {
            // A page that fails CheckInput keeps the wizard where it is; Apply runs only after the
            // check passes and before the next page is chosen.
            if (m_CurrentPage == -1 || !m_Pages[m_CurrentPage].CheckInput())
                return;
            m_Pages[m_CurrentPage].Apply();
            SelectPage(FindPage(m_CurrentPage + 1, 1));
        }

        private void MoveBack()
        {
            if (m_CurrentPage == -1)
                return;
            // Going back neither checks nor applies the current page's input.
            SelectPage(FindPage(m_CurrentPage - 1, -1));
        }

        private void Finish()
        {
            // Finish can run with no page selected and then closes with OK without any check.
            if (m_CurrentPage != -1)
            {
                if (!m_Pages[m_CurrentPage].CheckInput())
                    return;
                m_Pages[m_CurrentPage].Apply();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void UpdateButtons()
        {
            // The current page counts as last when no later page needs showing. Because NeedToShow
            // is re-asked here, values applied earlier can change which page is last.
            bool last = m_CurrentPage == -1 || FindPage(m_CurrentPage + 1, 1) == -1;
            // Back is enabled only if some earlier page would be shown. With pages 0..2 where only
            // page 1 is skipped, Back on page 2 leads to page 0.
            m_BackButton.Enabled = !m_Busy && !m_Completed && m_CurrentPage != -1 && FindPage(m_CurrentPage - 1, -1) != -1;
            m_NextButton.Enabled = !m_Busy && !last && m_NextEnabled;
            // Next and Finish are never enabled together: Finish is for the last page and Next for
            // the others, and both obey SetNextButton.
            m_FinishButton.Enabled = !m_Busy && last && m_NextEnabled;
            m_CancelButton.Enabled = !m_Busy && !m_Completed;
        }

        #endregion

        #region Page events

        private void OnPageBusy()
        {
            m_Busy = true;
            UpdateButtons();
        }

        private void OnPageIdle()
        {
            m_Busy = false;
            UpdateButtons();
        }

        private void OnPageCompleted()
        {
            m_Completed = true;
            UpdateButtons();
        }

        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Пока страница работает, мастер не закрывается.
            if (m_Busy && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            base.OnFormClosing(e);
        }
    }
}
