/*
 * Adapts a CTIOperator for selection grids and lists. The name and the supervisor and actual flags
 * are visible and edit the wrapped operator. The group, its name, the ID and a wrapper-only group
 * marker are hidden. Caption and ToString both return OperatorNameEx, so lists and grids label the
 * item the same way.
 */
using System;
using NetUtils;
using Dalc;
using System.ComponentModel;

namespace ArGui
{
    public class CTIOperatorWrapper : ISelectionGridElement
  {
    CTIOperator m_CTIOperator;
    /// <summary>
    /// Kept only in the wrapper and never passed to the CTIOperator, so it is false until set and
    /// does not travel with the operator object.
    /// </summary>
    private bool m_IsGroupOfOperators;

    /// <summary>
    /// Unlike CTIGroupWrapper, this builds a new operator with a freshly generated ID, so a wrapper
    /// made this way can be edited at once and has its own identity.
    /// </summary>
    public CTIOperatorWrapper()
    {
      m_CTIOperator = new CTIOperator();
      m_CTIOperator.ID = System.Guid.NewGuid();
    }

    public CTIOperatorWrapper( CTIOperator _CTIOperator )
    {
      m_CTIOperator = _CTIOperator;
    }

    [Browsable( false )]
    public Guid ID
    {
      get
      {
        return m_CTIOperator.ID;
      }
      set
      {
        m_CTIOperator.ID = value;
      }
    }

    public string OperatorNameEx
    {
      get
      {
        return m_CTIOperator.OperatorNameEx;
      }
      set
      {
        m_CTIOperator.OperatorNameEx = value;
      }
    }

    public bool IsSupervisor
    {
      get
      {
        return m_CTIOperator.IsSupervisor;
      }
      set
      {
        m_CTIOperator.IsSupervisor = value;
      }
    }

    public bool IsActual
    {
      get
      {
        return m_CTIOperator.IsActual;
      }
      set
      {
        m_CTIOperator.IsActual = value;
      }
    }

    [Browsable( false )]
    public CTIOperator CTIOperator
    {
      get
      {
        return m_CTIOperator;
      }
      set
      {
        m_CTIOperator = value;
      }
    }

    [Browsable( false )]
    public CTIGroup Group
    {
      get
      {
        return m_CTIOperator.Group;
      }
      set
      {
        m_CTIOperator.Group = value;
      }
    }

    [Browsable( false )]
    public string GroupName
    {
      get
      {
        // An operator without a group yields null rather than throwing.
        if( m_CTIOperator.Group != null )
          return m_CTIOperator.Group.Name;
        else return null;
      }
    }

    [Browsable( false )]
    public bool IsGroupOfOperators
    {
      get
      {
        return m_IsGroupOfOperators;
      }
      set
      {
        m_IsGroupOfOperators = value;
      }
    }

    public override string ToString()
    {
      return OperatorNameEx;
    }

    [Browsable( false )]
    public string Caption
    {
      get
      {
        return OperatorNameEx;
      }
    }
  }
}
