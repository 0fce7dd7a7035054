/*
 * Presents an Assignment to the UI through properties that read and write the wrapped object,
 * except VisibleName, which lives only in the wrapper. Every pass-through property is marked
 * Browsable(false), so a property grid or auto-built grid shows only VisibleName. The Assignment
 * setter swaps the backing object, and after that every pass-through property acts on the new one.
 */
using System;
using System.Collections.Generic;
using Dalc.AR;
using Dalc;
using System.ComponentModel;

namespace ArGui
{
    public class AssignmentWrapper
  {
    /// <summary>
    /// Starts as an empty Assignment, so the pass-through properties have an object to act on
    /// before the Assignment setter is used.
    /// </summary>
    Assignment m_Assignment = new Assignment();
    private string m_VisibleName;

    [Browsable( false )]
    public Guid ID
    {
      get
      {
        
        return m_Assignment.ID;

      }
      set
      {
        m_Assignment.ID = value;
      }
    }

    [Browsable( false )]
    public Guid UserID
    {
      get
      {
        return m_Assignment.UserID;
      }
      set
      {
        m_Assignment.UserID = value;
      }
    }

    [Browsable( false )]
    public Guid RoleID
    {
      get
      {
        return m_Assignment.RoleID;
      }
      set
      {
        m_Assignment.RoleID = value;
      }
    }

    [Browsable( false )]
    public string Name
    {
      get
      {
        return m_Assignment.Name;
      }
      set
      {
        m_Assignment.Name = value;
      }
    }

    [Browsable( false )]
    public EnumDescriptors.ResourcePrivileges Privileges
    {
      get
      {
        return m_Assignment.Privileges;
      }
      set
      {
        m_Assignment.Privileges = value;
      }
    }

    [Browsable( false )]
    public List<ScheduleDay> SheduleDays
    {
      get
      {
        return m_Assignment.SheduleDays;
      }
      set
      {
        m_Assignment.SheduleDays = value;
      }
    }

    [Browsable( false )]
    public ScheduleInterval ScheduleInterval
    {
      get
      {
        return m_Assignment.ScheduleInterval;
      }
      set
      {
        m_Assignment.ScheduleInterval = value;
      }
    }

    [Browsable( false )]
    public Assignment.ResourceType Type
    {
      get
      {
        return m_Assignment.Type;
      }
      set
      {
        m_Assignment.Type = value;
      }
    }

    [Browsable( false )]
    public List<Source> Sources
    {
        get
        {
            return m_Assignment.Sources;
        }
        set
        {
            m_Assignment.Sources = value;
        }
    }

    [Browsable( false )]
    public List<CTIOperator> Operators
    {
      get
      {
        return m_Assignment.Operators;
      }
      set
      {
        m_Assignment.Operators = value;
      }
    }

    [Browsable( false )]
    public List<CTIGroup> Groups
    {
      get
      {
        return m_Assignment.Groups;
      }
      set
      {
        m_Assignment.Groups = value;
      }
    }

    [Browsable( false )]
    public Assignment Assignment
    {
      get
      {
        return m_Assignment;
      }
      set
      {
        m_Assignment = value;
      }
    }

    /// <summary>
    /// Not part of the Assignment: it is not read or written by any pass-through property and stays
    /// as it was when Assignment is replaced.
    /// </summary>
    public string VisibleName
    {
      get
      {
        return m_VisibleName;
      }
      set
      {
        m_VisibleName = value;
      }
    }

  }
}
