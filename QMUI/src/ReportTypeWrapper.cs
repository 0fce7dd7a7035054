/*
 * Wraps a ReportType so that its display text is a resource string looked up by key.
 */
using System;
using QMCommon;
using Dalc.QM;
using NetUIResources;

namespace QMUI
{
	class ReportTypeWrapper
	{
		ReportType m_ReportType;
		public ReportType ReportType
		{
			get { return m_ReportType; }
			set { m_ReportType = value; }
		}

		public ReportTypeWrapper()
		{
		}

		public ReportTypeWrapper(ReportType ReportType)
		{
			m_ReportType = ReportType;
		}

		public override string ToString()
		{
			// The key is "ReportType_" followed by the value as String.Format renders it.
			string key = String.Format("ReportType_{0}", m_ReportType);
			return ResStringLoader.LoadString(key);
		}
	}
}
