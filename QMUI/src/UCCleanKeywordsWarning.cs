/*
 * A page driven through PageInterface that shows a read-only warning summing up a keyword-cleaning
 * request: the date range, the chosen filter preset's name and description, and the selected
 * keywords. The host must fill ValuesTable with the keys SelectedPreset, SelectedKeywords,
 * DateFrom and DateTo before calling ShowPage, which reads them and formats them into the text
 * box. The page writes nothing back to the table, and OnBusy and OnIdle only relay to their
 * subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using System.Linq;
using RALMEFEN.Utils;
using Dalc.QM;
using NetUtils;
using NetUIResources;

namespace QMUI
{
    public partial class UCCleanKeywordsWarning : UserControl, PageInterface
    {
        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }
        private Hashtable m_ValuesTable;
        private ErrorHelper m_ErrorHelper = new ErrorHelper();

        System.ComponentModel.ComponentResourceManager localResources = new System.ComponentModel.ComponentResourceManager(typeof(UCCleanKeywordsWarning));

        public UCCleanKeywordsWarning()
        {
            InitializeComponent();
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
            }
        }

        public void ShowPage()
        {
            // A missing key gives null here, and the next line then throws; an entry of another
            // type throws on the cast.
            FilterPreset filterPreset = (FilterPreset)m_ValuesTable["SelectedPreset"];
            string description = filterPreset.CallsFilterState.Description;
            // Bare line feeds become "\r\n" to match the separator used for the keyword list; a
            // null or blank description is passed on unchanged, and string.Format renders null as
            // empty text.
            if (!string.IsNullOrWhiteSpace(description))
                description = description.Replace("\n", "\r\n");

            List<Word> keywordsList = (List<Word>)m_ValuesTable["SelectedKeywords"];
            // Slots: {0} DateFrom, {1} DateTo, {2} preset name, {3} keywords one per line, {4}
            // description. For example, keywords "a" and "b" give "a\r\nb", and an empty list
            // gives an empty string.
            string message = string.Format(
                ResStringLoader.LoadString("FormCleanKeywords_Warning"),
                (DateTime)m_ValuesTable["DateFrom"],
                (DateTime)m_ValuesTable["DateTo"],
                filterPreset.Name,
                string.Join("\r\n", keywordsList.Select(x => x.Text)),
                description );
            tbWarningMessage.Text = message;

            Visible = true;
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            // This page is never skipped.
            return true;
        }

        public bool CheckInput()
        {
            // There is no input to check, so the page always accepts.
            m_ErrorHelper.Clear();
            return true;
        }

        public void Apply()
        {
        }

        #region OnBusy, OnIdle

        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;

        public void OnBusy()
        {
            if (OnBusyEvent != null)
            {
                OnBusyEvent();
            }
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
            {
                OnIdleEvent();
            }
        }

        #endregion
    }
}
