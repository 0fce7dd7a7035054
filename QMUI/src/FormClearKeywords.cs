/*
 * Hosts the four keyword-cleaning pages inside WizardForm's page panel and keeps the wizard's
 * inputs in m_ValuesTable under string keys, which the public properties read and write. The
 * constructor seeds the period before UseDefaultPages is called, and a caller fills
 * CurrentCallFilter and FilterPresets through the properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CallsFilterLib;
using NetUIResources;
using NetUtils;

namespace QMUI
{
    /// <summary>
    /// The clean keywords wizard: the calls (period and filter - the current or a saved one), the words, a warning
    /// and the cleaning itself. The pages go in TabIndex order; once the cleaning starts the wizard does not go back.
    /// </summary>
    public class FormClearKeywords : WizardForm
    {
        private UCClearKeywordsFilter ucClearKeywordsFilter1;
        private UCClearKeywordsSelection ucClearKeywordsSelection1;
        private UCCleanKeywordsWarning ucCleanKeywordsWarning1;
        private UCCleanKeywordsProgress ucCleanKeywordsProgress1;

        public FormClearKeywords()
        {
            InitializeComponent();
            // In the designer the constructor stops here, so no values are seeded; LicenseManager
            // is checked as well because DesignMode is still false while a constructor runs.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // The default period is today so far: opened at 14:30, it runs from 00:00 to 14:30;
            // the date getters unbox these entries, so they must be present.
            m_ValuesTable["DateFrom"] = DateTime.Today;
            m_ValuesTable["DateTo"] = DateTime.Now;
            base.UseDefaultPages();
        }

        #region Входные данные мастера
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CallsFilterState CurrentCallFilter
        {
            // The as cast gives null when no filter was stored.
            get { return m_ValuesTable["CurrentFilter"] as CallsFilterState; }
            set { m_ValuesTable["CurrentFilter"] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime DateFrom
        {
            get { return (DateTime)m_ValuesTable["DateFrom"]; }
            set { m_ValuesTable["DateFrom"] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime DateTo
        {
            get { return (DateTime)m_ValuesTable["DateTo"]; }
            set { m_ValuesTable["DateTo"] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<FilterPreset> FilterPresets
        {
            get { return m_ValuesTable["FilterPresets"] as List<FilterPreset>; }
            set { m_ValuesTable["FilterPresets"] = value; }
        }
        #endregion

        private void InitializeComponent()
        {
            this.ucClearKeywordsFilter1 = new UCClearKeywordsFilter();
            this.ucClearKeywordsSelection1 = new UCClearKeywordsSelection();
            this.ucCleanKeywordsWarning1 = new UCCleanKeywordsWarning();
            this.ucCleanKeywordsProgress1 = new UCCleanKeywordsProgress();
            this.m_PagePanel.SuspendLayout();
            this.SuspendLayout();
            this.m_PagePanel.Controls.Add(this.ucCleanKeywordsProgress1);
            this.m_PagePanel.Controls.Add(this.ucCleanKeywordsWarning1);
            this.m_PagePanel.Controls.Add(this.ucClearKeywordsSelection1);
            this.m_PagePanel.Controls.Add(this.ucClearKeywordsFilter1);
            this.ucClearKeywordsFilter1.Name = "ucClearKeywordsFilter1";
            this.ucClearKeywordsFilter1.TabIndex = 0;
            this.ucClearKeywordsSelection1.Name = "ucClearKeywordsSelection1";
            this.ucClearKeywordsSelection1.TabIndex = 1;
            this.ucCleanKeywordsWarning1.Name = "ucCleanKeywordsWarning1";
            this.ucCleanKeywordsWarning1.TabIndex = 2;
            this.ucCleanKeywordsProgress1.Name = "ucCleanKeywordsProgress1";
            this.ucCleanKeywordsProgress1.TabIndex = 3;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "FormClearKeywords";
            this.Text = ResStringLoader.LoadString("FormCleanKeywords_Caption");
            this.m_PagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
