/*
 * Exposes the choices made in a report-creation wizard as typed, read-only properties, each
 * reading an entry under a fixed string key from the inherited m_ValuesTable. Most properties read
 * the table again on every call. StationInfo differs: it builds its object on first access and
 * keeps it. The constructor sets up the default wizard pages and loads the user's saved profile
 * for the form, and the FormClosing handler saves it back; both steps are skipped at design time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetUtils;
using System.ComponentModel;
using Dalc.QM;
using Dalc.Score;

namespace QMUI
{
  /// <summary>
  /// Форма создания отчетов
  /// </summary>
  public partial class FormCreateReport : WizardForm
  {
    /// <summary>
    /// Cache for StationInfo; it stays null until that property is first read and is never rebuilt
    /// afterwards.
    /// </summary>
    private Dalc.QM.StationInfo m_StationInfo;
    
    #region Результаты формы

    public DateTime FromTime
    {
      // Unboxing cast: it throws if the entry is null or holds another type, so read this only
      // after the wizard has stored a DateTime.
      get { return (DateTime)m_ValuesTable["FromTime"]; }
    }

    public DateTime EndTime
    {
      // The end of the period comes from the "ToTime" key, not from a key named after the
      // property.
      get { return (DateTime)m_ValuesTable["ToTime"]; }
    }

    // Путь к файлу шаблона отчета
    public string ReportFilePath
    {
      get { return m_ValuesTable["FileName"] as string; }
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public List<Dalc.AR.Departament> Departaments
    {
      get
      {
        // Uses as, so a missing entry or one of another type yields null instead of an exception.
        return m_ValuesTable["TaskDepartaments"] as List<Dalc.AR.Departament>;
      }
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public List<Dalc.CTIGroup> Groups
    {
      get
      {
        return m_ValuesTable["TaskGroups"] as List<Dalc.CTIGroup>;
      }
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public List<Dalc.CTIOperator> Operators
    {
      get 
      {
        return m_ValuesTable["TaskOperators"] as List<Dalc.CTIOperator>;
      }
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Dalc.QM.StationInfo StationInfo
    {
      get
      {
        // Built once from whatever the table holds at first read; later changes to the task lists
        // do not reach the returned object.
        if (m_StationInfo == null)
        {
          m_StationInfo = new StationInfo();
          m_StationInfo.Resources = new StationResources();
          m_StationInfo.Name = "Local";

          List<Dalc.CTIOperator> operators = m_ValuesTable["TaskOperators"] 
            as List<Dalc.CTIOperator>;
          // Null or empty lists are skipped, leaving that part of Resources unfilled; groups and
          // departaments below follow the same rule.
          if (operators != null && operators.Count > 0)
            m_StationInfo.Resources.FillOperators(operators);

          List<Dalc.CTIGroup> groups = m_ValuesTable["TaskGroups"]
            as List<Dalc.CTIGroup>;
          if (groups != null && groups.Count > 0)
            m_StationInfo.Resources.FillGroup(groups);

          List<Dalc.AR.Departament> departaments = m_ValuesTable["TaskDepartaments"]
              as List<Dalc.AR.Departament>;
          if (departaments != null && departaments.Count > 0)
            m_StationInfo.Resources.FillDepartaments(departaments);
        }
        return m_StationInfo;
      }
    }

    /// <summary>
    /// Шаблон задания
    /// </summary>
    public Dalc.QM.TemplateTask TemplateTask
    {
      get { return m_ValuesTable["TemplateTask"] as TemplateTask; }
    }

    /// <summary>
    /// Тип отчета
    /// </summary>
    public ReportType ReportType
    {
      get 
      {
        ReportTypeWrapper wrapperReportType =
          m_ValuesTable["ReportType"] as ReportTypeWrapper;
        // Falls back to TotalQM when the entry is missing or is not a ReportTypeWrapper.
        if (wrapperReportType != null)
          return wrapperReportType.ReportType;
        return ReportType.TotalQM;
      }
    }

    /// <summary>
    /// Шаблон скоркарты
    /// </summary>
    public CardTemplate ScoreCardTemplate
    {
      get { return (CardTemplate)m_ValuesTable["ScoreCardTemplate"]; }
    }

    /// <summary>
    /// Автоматически ставить 0 при результатах не соответствущих шаблону
    /// </summary>
    public bool AutoCorrectionFailedResults
    {
      get
      {
        // Throws if the flag was never stored; unlike ReportType, the bool properties have no
        // default.
        return (bool)m_ValuesTable["AutoCorrectionFailedResults"];
      }
    }

    /// <summary>
    /// Отображать в отчете Общее по Локации
    /// </summary>
    public bool ReportAddLocationSummary
    {
      get { return (bool)m_ValuesTable["ReportAddLocationSummary"]; }
    }

    /// <summary>
    /// Связанные группы
    /// </summary>
    public List<Guid> LinkedGroups
    {
      get { return (List<Guid>)m_ValuesTable["LinkedGroups"]; }
    }

    /// <summary>
    /// Применять коэффициенты оператора при суммарной оценке
    /// </summary>
    public bool SummaryOperatorScore
    {
      get { return (bool)m_ValuesTable["SummaryOperatorScore"]; }
    }

    /// <summary>
    /// Комментарий пользователя к отчету
    /// </summary>
    public string Comment
    {
      get { return (string)m_ValuesTable["Comment"]; }
    }

    #endregion

    #region Создание и удаление формы

    public FormCreateReport()
    {
      InitializeComponent();

      // Исключим лицензионные проверки в дизайн-тайм 
      if (this.DesignMode ||
        LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;

      // Runs only at run time: the resources page is told to show its location page before the
      // default pages are set up and the saved profile is loaded.
      this.ucTaskResources1.ShowLocationPage = true;

      base.UseDefaultPages();

      // Loaded after the pages exist; FormClosing saves the same profile, so settings carry over
      // between openings of the form.
      UserProfile.UserProfileConfig.Instance.Load(this);
    }

    private void FormCreateReport_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Исключим лицензионные проверки в дизайн-тайм 
      if (this.DesignMode ||
        LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;

      // Saved on every close, whatever the close reason, because the handler does not look at it.
      UserProfile.UserProfileConfig.Instance.Save(this);
    }

    protected override void Dispose(bool disposing)
    {
      // components is null unless designer code created it; child controls are disposed by the
      // base Form call.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #endregion

  }
}
