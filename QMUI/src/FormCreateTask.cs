/*
 * Collects a new task through wizard pages and turns the answers held in the inherited
 * m_ValuesTable into a Dalc.QM.Task. The constructor sets up the default pages, stores a fresh ID
 * under "TaskId" and loads the user's saved profile; closing the form saves that profile. Task is
 * built on first read and cached, so it should be read once the wizard is complete. Besides the
 * times, durations, direction and resources, it serializes a call filter into the task. That
 * filter is either the active filter chosen in the wizard or one built from the task's own
 * duration, operators and groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using CallsFilterLib;
using Dalc.QM;
using Dalc.AR;
using Dalc;
using ArGui;

namespace QMUI
{
  /// <summary>
  /// Форма создания задания
  /// </summary>
  public partial class FormCreateTask : NetUtils.WizardForm
  {
    /// <summary>
    /// Cache for Task; once set, later edits in the wizard no longer affect it.
    /// </summary>
    private Dalc.QM.Task m_Task;

    // Активный фильтр
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public CallsFilterLib.CallsFilterState ActiveFilter
    {
      set
      {
        // Write-only: the value is passed to the filter page control, and the form keeps no copy
        // of its own.
        this.ucFilter1.ActiveFilter = value;
      }
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Dalc.QM.Task Task
    {
      get
      {
        if (m_Task == null)
        {
          m_Task = new Dalc.QM.Task();

          // Set in the constructor, so the ID is fixed for each form instance; these unboxing
          // casts throw if an entry is missing.
          m_Task.ID = (Guid)m_ValuesTable["TaskId"];
          // Direct cast: a missing template gives null here, and the next line then throws a
          // NullReferenceException.
          TemplateTask templateTask = (Dalc.QM.TemplateTask)m_ValuesTable["TemplateTask"];
          m_Task.TemplateID = templateTask.ID;
          m_Task.Name = (m_ValuesTable["TaskName"] as string);
          m_Task.FromTime = (DateTime)m_ValuesTable["FromTime"];
          m_Task.ToTime = (DateTime)m_ValuesTable["ToTime"];
          m_Task.AutoProlongation = (bool)m_ValuesTable["AutoProlongation"];
          // Durations are stored as whole seconds: TotalSeconds goes through decimal and is
          // truncated toward zero, so 1 min 30.7 s gives 90; values beyond the Int32 range throw
          // OverflowException.
          double durationMin = ((TimeSpan)m_ValuesTable["DurationMin"])
            .TotalSeconds;
          double durationMax = ((TimeSpan)m_ValuesTable["DurationMax"])
            .TotalSeconds;
          m_Task.DurationMin = decimal.ToInt32(new decimal(durationMin));
          m_Task.DurationMax = decimal.ToInt32(new decimal(durationMax));
          m_Task.Direction = ((CallDirectionWrapper)m_ValuesTable["Direction"]).
            CallDirection;
          // Each new task starts in the Expectation state and is attributed to the user currently
          // held by ArManager.
          m_Task.State = TaskState.Expectation;
          m_Task.UserID = ArManager.Instance.User.ID;
          m_Task.UserName = ArManager.Instance.User.UserName;
          m_Task.TemplateName = templateTask.Name;
          m_Task.Constraints = m_ValuesTable["TaskConstraints"]
            as List<TaskConstraint>;

          // Сотрудники
          List<CTIOperator> operators = m_ValuesTable["TaskOperators"]
            as List<CTIOperator>;
          // A null or empty list leaves Operators unassigned rather than set to an empty list;
          // Groups and Departaments below follow the same rule.
          if (operators != null && operators.Count > 0)
          {
            m_Task.Operators = new List<Guid>();
            foreach (CTIOperator oper in operators)
              m_Task.Operators.Add(oper.ID);
          }

          // Группы
          List<CTIGroup> groups = m_ValuesTable["TaskGroups"]
            as List<CTIGroup>;
          if (groups != null && groups.Count > 0)
          {
            m_Task.Groups = new List<Guid>();
            foreach (CTIGroup group in groups)
              m_Task.Groups.Add(group.ID);
          }

          // Площадки
          List<Departament> departaments =
            m_ValuesTable["TaskDepartaments"] as List<Departament>;
          if (departaments != null && departaments.Count > 0)
          {
            m_Task.Departaments = new List<Guid>();
            foreach (Departament departament in departaments)
              m_Task.Departaments.Add(departament.ID);
          }

          // Фильтр 
          if ((bool)m_ValuesTable["ActiveFilterUse"] &&
            m_ValuesTable["ActiveFilterValue"] != null)
          {
            // Reached only when ActiveFilterUse is true and a filter value is stored; the bool
            // cast above throws if ActiveFilterUse was never stored.
            CallsFilterState filter = (CallsFilterState)
              m_ValuesTable["ActiveFilterValue"];

            // Если в фильтре используется Направление, то заменим
            // его, используемое в задании, иначе из активного фильтра
            // получим количество звонков, которое не будет соответствовать
            // звонкам, прошедшим по данному заданию.
            if (filter.CallDirection.Enabled)
              m_Task.Direction = (CallDirection)filter.CallDirection.State;

            // Если в фильтре используется Длительность разговора, то занесем
            // ее значения в задание, иначе из фильтра будут получены
            // записи, отличающиеся от звонков, прошедших по заданию.
            if (filter.Duration.Enabled)
            {
              m_Task.DurationMin = (int)filter.Duration.MinValue;
              m_Task.DurationMax = (int)filter.Duration.MaxValue;
            }

            // Cериализуем активный фильтр для избежания ссылок на активный фильтр
            m_Task.Filter = CallsFilterState.Serizalize(filter);
          }
          else 
          {
            // Если не используется фильтр, то создадим
            // фильтр с установкой Длительности, Операторов и Групп
            CallsFilterState comboBoxFilter = new CallsFilterState();

            // Reuses the durations already on the task, in seconds, so this filter covers the same
            // duration range as the task.
            comboBoxFilter.Duration = new FilterText()
            { 
              Enabled = true, 
              MinValue = m_Task.DurationMin, 
              MaxValue = m_Task.DurationMax 
            };

            // Operator IDs become a comma-separated list of quoted GUIDs, so two operators give
            // '<id1>','<id2>'; with no operators, the Operator part of the filter stays unset.
            if (operators != null && operators.Any())
            {
              comboBoxFilter.Operator = new FilterText()
              {
                Enabled = true,
                Text = String.Join(",", operators.Select(x => String.Format("'{0}'", x.ID)))
              };
            }

            // Groups are encoded the same way; departaments are kept only on the task and are not
            // written into this filter.
            if (groups != null && groups.Any())
            {
              comboBoxFilter.Group = new FilterText()
              {
                Enabled = true,
                Text = String.Join(",", groups.Select(x => String.Format("'{0}'", x.ID)))
              };
            }

            // Cериализуем созданный фильтр
            m_Task.Filter = CallsFilterState.Serizalize(comboBoxFilter);
          }
        }
        // Later reads return the cached task, even if the table has changed since it was built.
        return m_Task;
      }
    }
    
    public FormCreateTask()
    {
      this.InitializeComponent();
      if (this.DesignMode ||
        LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;
      base.UseDefaultPages();
      // Generated once per form instance at run time, before the profile is loaded, and read back
      // when Task is built.
      m_ValuesTable["TaskId"] = Guid.NewGuid();
      UserProfile.UserProfileConfig.Instance.Load(this);
    }

    private void FormCreateTask_FormClosing(
      object sender, FormClosingEventArgs e)
    {
      // Skipped at design time, like the run-time setup in the constructor.
      if (this.DesignMode ||
        LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;
      // Saved on every close, whatever the close reason.
      UserProfile.UserProfileConfig.Instance.Save(this);
    }

    protected override void Dispose(bool disposing)
    {
      // components is null unless designer code created it; child controls are disposed by the
      // base call.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
