using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

using ErrorsHandling;
using Label=System.Windows.Forms.Label;
using Dalc;
using UserProfile;

namespace ScoreStatistics
{
	/// <summary>
	/// Интерфейс формы Мастера построения статистики
	/// </summary>
	public class FormStatisticsWizard : NetUtils.WizardForm
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
		private ScoreStatistics.UCTimeRanges ucTimeRanges1;
		private ScoreStatistics.UCResources ucResources1;
		private ScoreStatistics.UCParameters ucParameters1;
		private ScoreStatistics.UCGroups ucGroups1;


		public FormStatisticsWizard()
		{
			InitializeComponent();

			ucParameters1.OnButtonStateChanged += ucParameters1_OnButtonStateChanged;
			//
			// Обработчик события перехода между страницами
			//
			OnPageSelected += FormStatisticsWizard_OnPageSelected;

			UseDefaultPages();

			//
			// Загрузить конфигурацию
			//
			UserProfileConfig.Instance.Load(this);
		}


		void FormStatisticsWizard_OnPageSelected(Control _Control)
		{
			//
			// При переходе на страницу параметров инициализировать доступные параметры
			//
			if (_Control.Name == ucParameters1.Name)
			{
				ucParameters1.FireAverageCalculationMethod();
			}
		}


		//
		// Метод корректировки кнопки "Далее"
		// В зависимости от внутренних условий в компонентах страниц
		//
		void ucParameters1_OnButtonStateChanged(bool _IsFinished)
		{
			SetNextButton(_IsFinished);
		}


		private void FormStatisticsWizard_Load(object sender, System.EventArgs e)
		{

		}

		//
		// Сохранение конфигурации
		//
		private void FormStatisticsWizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			UserProfileConfig.Instance.Save(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatisticsWizard));
			this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.ucTimeRanges1 = new ScoreStatistics.UCTimeRanges();
			this.ucResources1 = new ScoreStatistics.UCResources();
			this.ucParameters1 = new ScoreStatistics.UCParameters();
			this.ucGroups1 = new ScoreStatistics.UCGroups();
			this.m_PagePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_PagePanel
			// 
			this.m_PagePanel.Controls.Add(this.ucTimeRanges1);
			this.m_PagePanel.Controls.Add(this.ucResources1);
			this.m_PagePanel.Controls.Add(this.ucParameters1);
			this.m_PagePanel.Controls.Add(this.ucGroups1);
			resources.ApplyResources(this.m_PagePanel, "m_PagePanel");
			// 
			// ucTimeRanges1
			// 
			resources.ApplyResources(this.ucTimeRanges1, "ucTimeRanges1");
			this.ucTimeRanges1.Name = "ucTimeRanges1";
			this.ucTimeRanges1.ValuesTable = null;
			// 
			// ucResources1
			// 
			resources.ApplyResources(this.ucResources1, "ucResources1");
			this.ucResources1.Name = "ucResources1";
			this.ucResources1.ValuesTable = null;
			// 
			// ucParameters1
			// 
			resources.ApplyResources(this.ucParameters1, "ucParameters1");
			this.ucParameters1.Name = "ucParameters1";
			this.ucParameters1.ValuesTable = null;
			// 
			// ucGroups1
			// 
			resources.ApplyResources(this.ucGroups1, "ucGroups1");
			this.ucGroups1.Name = "ucGroups1";
			this.ucGroups1.ValuesTable = null;
			// 
			// FormStatisticsWizard
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.MaximizeBox = false;
			this.Name = "FormStatisticsWizard";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormStatisticsWizard_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStatisticsWizard_FormClosing);
			this.m_PagePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
