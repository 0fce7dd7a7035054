/*
 * Adapts a Departament for selection grids, showing only its Name. The ID and the operator and
 * user lists stay hidden but still read and write the wrapped object. Caption repeats Name.
 */
using System;
using System.Collections.Generic;
using Dalc.AR;
using NetUtils;
using Dalc;
using System.ComponentModel;

namespace ArGui
{
    /// <summary>
    /// Binary serialization of this wrapper also needs the stored Departament to be serializable.
    /// </summary>
    [Serializable]
    public class DepartamentWrapper : ISelectionGridElement
  {
    private Departament m_Departament = new Departament();

    public DepartamentWrapper()
    {
    }

    /// <summary>
    /// Names a freshly made Departament; its ID and lists keep whatever a new Departament holds.
    /// </summary>
    public DepartamentWrapper(string _Departament)
    {
        m_Departament.Name = _Departament;
    }

    /// <summary>
    /// Replaces the default empty Departament with the given one, which every property then acts
    /// on.
    /// </summary>
    public DepartamentWrapper(Departament _Departament)
    {
      m_Departament = _Departament;
    }

    [Browsable( false )]
    public Departament Departament
    {
      get
      {
        return m_Departament;
      }
      set
      {
        m_Departament = value;
      }
    }

    public string Name
    {
      get
      {
        return m_Departament.Name;
      }
      set
      {
        m_Departament.Name = value;
      }
    }

    [Browsable( false )]
    public Guid ID
    {
      get
      {
        return m_Departament.ID;
      }
      set
      {
        m_Departament.ID = value;
      }
    }

    [Browsable( false )]
    public List<CTIOperator> Operators
    {
      get
      {
        return m_Departament.Operators;
      }
      set
      {
        m_Departament.Operators = value;
      }
    }

    [Browsable( false )]
    public List<User> Users
    {
      get
      {
        return m_Departament.Users;
      }
      set
      {
        m_Departament.Users = value;
      }
    }

    [Browsable( false )]
    public string Caption
    {
      get
      {
        return Name;
      }
    }
  }
}
