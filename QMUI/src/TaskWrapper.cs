/*
 * Wraps a queue-manager task for display, passing most of its fields through as properties and
 * methods. The operator, group and department methods turn the task's stored ID lists into display
 * names: each fetches the full list from a data-access singleton and keeps the entries whose ID
 * the task holds. ParametersNames joins the task's template parameters with the global parameter
 * catalogue to label each parameter ID.
 */
using System;
using System.Collections.Generic;
using Dalc.QM;
using Dalc;

namespace QMUI
{
  internal class TaskWrapper
  {
    #region data

    /// <summary>
    /// Stays null after the parameterless constructor, so every member that reads it throws
    /// NullReferenceException until a task is supplied.
    /// </summary>
    Task m_Task = null;

    #endregion
    #region .ctor

    public TaskWrapper()
    { }

    public TaskWrapper( Task task )
    {
      m_Task = task;
    }

    #endregion
    #region public propeties

    /// <summary>
    /// Browsable(false) hides this property from property grids and designers that honour the
    /// attribute.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Guid ID
    {
      get { return m_Task.ID; }
    }

    public string TaskName
    {
      get
      {
        string name = m_Task.Name;
        // A null, empty or whitespace-only name such as "  " yields "unnamed" followed directly by
        // the task's Guid.
        if ( name == null || name.Trim().Length == 0 )
          return string.Format( "unnamed{0}", m_Task.ID.ToString() );
        else
          return name;
      }
    }

    public string TemplateName
    {
      get { return m_Task.TemplateName; }
    }
    public int TemplateVersion
    {
      get { return m_Task.TemplateVersion; }
    }
    public string UserName
    {
      get { return m_Task.UserName; }
    }
    public DateTime CreationDate
    {
      get { return m_Task.DateCreate; }
    }
    public TaskState TaskState
    {
      get { return m_Task.State; }
    }
    public int Processed
    {
      get { return m_Task.Processed; }
    }

    [System.ComponentModel.Browsable(false)]
    public Task InternalSource
    {
      get
      {
        return m_Task;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public bool AutoProlongation
    {
      get { return m_Task.AutoProlongation; }
      set
      {
        m_Task.AutoProlongation = value;
      }
    }

    #endregion
    #region public methods
    
    public string FromTime() { return m_Task.FromTime.ToString(); }
    public string ToTime()   { return m_Task.ToTime.ToString(); }

    public string[] OperatorsNames()
    {
      List<string> res = new List<string>();
      // A null or empty operator list returns an empty array without querying operators. IDs with
      // no matching operator are dropped, and names follow the order of the fetched list, not the
      // task's.
      if ( m_Task.Operators != null && m_Task.Operators.Count != 0 )
      {
        CTIOperator[] ops = Dalc.CTIDALC.Instance.GetOperators( false );
        foreach ( CTIOperator o in ops )
          if ( m_Task.Operators.Contains( o.ID ) )
            res.Add( o.OperatorNameEx );
      }
      return res.ToArray();
    }

    public string[] GroupsNames()
    {
      List<string> res = new List<string>();
      if ( m_Task.Groups != null && m_Task.Groups.Count != 0 )
      {
        CTIGroup[] groups = CTIDALC.Instance.GetGroups();
        foreach ( CTIGroup g in groups )
          if ( m_Task.Groups.Contains( g.ID ) )
            res.Add( g.Name );
      }
      return res.ToArray();
    }

    public Dalc.QM.TaskConstraint[] Contraints()
    {
      // Unlike the name methods, this returns null rather than an empty array when there are no
      // constraints.
      if ( m_Task.Constraints != null && m_Task.Constraints.Count != 0 )
        return m_Task.Constraints.ToArray();
      else
        return null;
    }

    public string[] DepartametsNames()
    {
      List<String> res = new List<string>();
      if ( m_Task.Departaments != null && m_Task.Departaments.Count != 0 )
      {
        List<Dalc.AR.Departament> deps = Dalc.AR.ArDalc.Instance.GetDepartaments();
        foreach ( Dalc.AR.Departament d in deps )
          if ( m_Task.Departaments.Contains( d.ID ) )
            res.Add( d.Name );
      }
      return res.ToArray();
    }

    public int     DurationMin() { return m_Task.DurationMin;  }
    public int     DurationMax() { return m_Task.DurationMax; }
    /// <summary>
    /// Builds a new wrapper on every call.
    /// </summary>
    public CallDirectionWrapper CallDirection() { return new CallDirectionWrapper( m_Task.Direction ); }
    public string Filter()      { return m_Task.Filter; }

    public Dictionary<Guid, string> ParametersNames()
    {
      Dictionary<Guid, string> res = new Dictionary<Guid,string>();

      TemplateTask tt  = QMDalc.Instance.TemplateTaskGet( m_Task.TemplateID );
      TemplateTaskParameters pars = QMDalc.Instance.TemplateTaskParameters();

      // A task parameter is labelled with the name of the template parameter it points to.
      // Dictionary.Add throws if the same parameter ID is matched twice, for example when one
      // template parameter appears in two groups.
      foreach ( ParameterGroup g in pars.Groups )
        if ( g.TemplateParameters != null )
          foreach ( TemplateParameter tp in g.TemplateParameters )
            foreach ( Parameter p in tt.Parameters )
              if ( p.TemplateParameterID == tp.ID )
                res.Add( p.ID, tp.Name );

      return res;
    }

    #endregion
    #region privates

    public void LoadFull()
    {
      List<Task> tasks = new List<Task>();
      tasks.Add( m_Task );
      m_Task = tasks[ 0 ];
    }
    #endregion

  }
}
