/*
 * A wizard page that lists every stored keyword in a grid with a check column and passes the
 * checked ones on as SelectedKeywords. Keywords are read once from QMDalc, wrapped in
 * KeywordWrapper rows and bound to the grid. Clicking a check cell, or pressing Space on selected
 * rows, flips Selected. CheckInput refuses an empty choice, and Apply writes a new list of Word
 * objects into the shared ValuesTable, which the progress page reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using NetUtils;
using Dalc;
using Dalc.QM;
using NetUIResources;

namespace QMUI
{
    public partial class UCClearKeywordsSelection : UserControl, PageInterface
    {
        private Hashtable m_ValuesTable = null;

        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }

        private ErrorHelper m_ErrorHelper = new ErrorHelper();

        /// <summary>
        /// Cache of keyword ID to text, filled on first use of Keywords.
        /// </summary>
        private Dictionary<Guid, string> mKeywords;
        /// <summary>
        /// Grid source; KeywordWrapper's Selected, Text and ID properties become the grid columns.
        /// </summary>
        private BindingList<KeywordWrapper> m_ListWords = new BindingList<KeywordWrapper>();

        public UCClearKeywordsSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fetched only on first access, so keywords added later are not seen by this page.
        /// </summary>
        private Dictionary<Guid, string> Keywords
        {
            get
            {
                if (mKeywords == null)
                {
                    mKeywords = BasicDalc<Dalc.QM.QMDalc>.Instance.GetKeywordsTable();
                }
                return mKeywords;
            }
        }

        /// <summary>
        /// Fills the list only while it is empty, so showing the page again keeps the check marks.
        /// If the table holds no keywords, the empty list is rebound on every showing.
        /// </summary>
        internal void loadKeywords()
        {
            if (m_ListWords.Count == 0)
            {
                Dictionary<Guid, string>.Enumerator enumerator = Keywords.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    KeyValuePair<Guid, string> curItem = enumerator.Current;
                    Dalc.QM.Word wd = new Dalc.QM.Word();
                    wd.ID = curItem.Key;
                    wd.Text = curItem.Value;
                    m_ListWords.Add(new KeywordWrapper(wd));
                }
                ugSelectedKeywords.DataSource = m_ListWords;
            }
        }

        public void ShowPage()
        {
            loadKeywords();
            // Attached here and removed in HidePage, so the two calls stay paired.
            NetUtils.UltraGridUtils.InitIntelesence(ugSelectedKeywords, new String[] { "Text" }, false);
            Visible = true;
        }

        public void HidePage()
        {
            NetUtils.UltraGridUtils.RemoveIntellisense(ugSelectedKeywords);
            Visible = false;
        }

        public bool NeedToShow()
        {
            return true;
        }

        public bool CheckInput()
        {
            m_ErrorHelper.Clear();
            // On an empty choice the message is attached to the grid and the wizard stays on this
            // page.
            if (this.getSelectedKeywordsCount() == 0)
            {
                string strErrMessage = ResStringLoader.LoadString("FormCleanKeywords_ErrorNeadSelectKeywords");
                m_ErrorHelper.Add(ugSelectedKeywords, strErrMessage);
                return false;
            }

            return true;
        }

        internal int getSelectedKeywordsCount()
        {
            int iCount = 0;
            foreach (UltraGridRow grdRow in ugSelectedKeywords.Rows)
            {
                // Reads the grid cells, so it counts checks made through the grid.
                if ((bool)(grdRow.Cells["Selected"].Value) == true)
                {
                    iCount++;
                }
            }

            return iCount;
        }

        /// <summary>
        /// Builds new Word objects from the cell values rather than returning the wrapped ones;
        /// each call gives a new list.
        /// </summary>
        internal List<Word> getSelectedKeywords()
        {
            List<Word> lsList = new List<Word>();
            Word wd;
            foreach (UltraGridRow grdRow in ugSelectedKeywords.Rows)
            {
                if ((bool)(grdRow.Cells["Selected"].Value) == true)
                {
                    wd = new Word();
                    wd.Text = (string)(grdRow.Cells["Text"].Value);
                    wd.ID = (Guid)(grdRow.Cells["ID"].Value);

                    lsList.Add(wd);
                }
            }

            return lsList;
        }

        public void Apply()
        {
            // ValuesTable must be set first; any earlier SelectedKeywords entry is replaced.
            m_ValuesTable["SelectedKeywords"] = this.getSelectedKeywords();
        }

        #region OnBusyEvent
        public event OnBusyHandler OnBusyEvent;

        public void OnBusy()
        {
            if (OnBusyEvent != null)
                OnBusyEvent();
        }
        #endregion

        #region OnIdleEvent
        public event OnIdleHandler OnIdleEvent;

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }
        #endregion

        /// <summary>
        /// Selected is placed first, Text second and ID hidden; the column keys must match
        /// KeywordWrapper's property names.
        /// </summary>
        private void ugSelectedKeywords_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGrid grdSender = sender as UltraGrid;
            if (grdSender != null)
            {
                UltraGridColumn cl;
                int pos = 0;

                UltraGridUtils.SetCommonLayout(e.Layout);
                grdSender.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;

                cl = e.Layout.Bands[0].Columns["Selected"];
                cl.Header.Caption = "";
                cl.Header.VisiblePosition = pos++;
                cl.Width = 5;
                cl.CellActivation = Activation.AllowEdit;

                cl = e.Layout.Bands[0].Columns["Text"];
                cl.Header.Caption = ResStringLoader.LoadString("FormCleanKeywords_KeywordText");
                cl.Header.VisiblePosition = pos++;
                cl.Width = 60;

                cl = e.Layout.Bands[0].Columns["ID"];
                cl.Hidden = true;
            }
        }

        /// <summary>
        /// A cell whose value is not a bool is left unchanged.
        /// </summary>
        internal void ToggleSelectedFlagForCell(UltraGridCell cell)
        {
            if (cell.Value is bool)
            {
                bool val = (bool)(cell.Value);
                cell.Value = !val;
            }
        }

        internal void ToggleSelectedFlagForRow(UltraGridRow row)
        {
            ToggleSelectedFlagForCell(row.Cells["Selected"]);
        }

        private void ugSelectedKeywords_KeyDown(object sender, KeyEventArgs e)
        {
            // Each selected row flips on its own, so a mix of checked and unchecked rows swaps
            // both ways; Handled keeps Space from going on to the grid.
            if (e.KeyCode == Keys.Space)
            {
                foreach (UltraGridRow grdrow in ugSelectedKeywords.Selected.Rows)
                {
                    ToggleSelectedFlagForRow(grdrow);
                }
                e.Handled = true;
            }
        }

        private void ugSelectedKeywords_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
        }

        private void ugSelectedKeywords_ClickCell(object sender, ClickCellEventArgs e)
        {
            UltraGrid grdSender = sender as UltraGrid;
            // Any Boolean cell is flipped on one click, and edit mode is left so the new value is
            // committed at once.
            if (e.Cell.Column.DataType == typeof(Boolean))
            {
                ToggleSelectedFlagForCell(e.Cell);
                grdSender.PerformAction(UltraGridAction.ExitEditMode);
            }
        }

    }

    /// <summary>
    /// Row object for the grid; Text and ID read through the wrapped Word and give an empty string
    /// and Guid.Empty when none is set.
    /// </summary>
    class KeywordWrapper
    {
        private Word mKeyword;

        public Dalc.QM.Word GetKeyword()
        {
            return mKeyword;
        }

        public void SetKeyword(Word wd)
        {
            mKeyword = wd;
        }

        public bool Selected { get; set; }

        public String Text
        {
            get
            {
                if (mKeyword == null)
                {
                    return "";
                }
                return this.mKeyword.Text;
            }
        }

        public Guid ID
        {
            get
            {
                if (mKeyword == null)
                {
                    return Guid.Empty;
                }
                return this.mKeyword.ID;
            }
        }

        public KeywordWrapper(Word wd, bool selected)
        {
            mKeyword = wd;
            Selected = selected;
        }

        /// <summary>
        /// New rows start unchecked.
        /// </summary>
        public KeywordWrapper(Word wd)
        {
            mKeyword = wd;
            Selected = false;
        }
    }

}
