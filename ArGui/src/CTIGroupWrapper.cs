/*
 * Adapts a CTIGroup for selection grids. Name and Description are visible and edit the wrapped
 * group; ID, the group object and Caption are hidden.
 */
using System;
using NetUtils;
using Dalc;
using System.ComponentModel;

namespace ArGui
{
    public class CTIGroupWrapper : ISelectionGridElement
  {
    CTIGroup m_CTIGroup;

    /// <summary>
    /// Leaves the group null, so every property except CTIGroup throws until a group is assigned.
    /// </summary>
    public CTIGroupWrapper()
    {
    }

    public CTIGroupWrapper( CTIGroup _CTIGroup )
    {
      m_CTIGroup = _CTIGroup;
    }

    [Browsable( false )]
    public Guid ID
    {
      get
      {
        return m_CTIGroup.ID;
      }
      set
      {
        m_CTIGroup.ID = value;
      }
    }

    public string Name
    {
      get
      {
        return m_CTIGroup.Name;
      }
      set
      {
        m_CTIGroup.Name = value;
      }
    }

    public string Description
    {
      get
      {
        return m_CTIGroup.Description;
      }
      set
      {
        m_CTIGroup.Description = value;
      }
    }

    [Browsable( false )]
    public CTIGroup CTIGroup
    {
      get
      {
        return m_CTIGroup;
      }
      set
      {
        m_CTIGroup = value;
      }
    }

    /// <summary>
    /// Repeats Name, so the caption follows renames made through Name.
    /// </summary>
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
