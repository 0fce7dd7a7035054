/*
 * Holds a group's ID, its name and a selection flag, filled either from a CTIGroup or through the
 * properties. Name is left out of XML serialization, and ID is hidden from property browsing.
 */
using System;
using Dalc.QM;
using QMCommon;
using CallsFilterLib;
using Dalc;
using Infragistics.Win;
using System.Xml;

namespace QMUI
{
	public class LinkedGroupsWrapper
	{
		private Guid m_ID;
		private string m_Name;
		private bool m_Selected;

		public LinkedGroupsWrapper()
		{
		}

		/// <summary>
		/// Only the ID and the name are copied, so Selected starts false.
		/// </summary>
		public LinkedGroupsWrapper(CTIGroup group)
		{
			m_ID = group.ID;
			m_Name = group.Name;
		}

		[System.ComponentModel.Browsable(false)]
		public Guid ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		[System.Xml.Serialization.XmlIgnore]

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public bool Selected
		{
			get { return m_Selected; }
			set { m_Selected = value; }
		}
	}
}
