/*
 * Tells whether a component or control is being used by a designer. It reads the non-public
 * DesignMode property through reflection and also treats design-time license usage as design mode.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace OperatorUI.ChanneList {
	public static class ControlExtensions {
		public static bool IsInDesignMode(this Component _control) {
			bool result = (bool)(m_componentDesignModeProperty.GetValue(_control, null));
			return (result || (LicenseManager.UsageMode == LicenseUsageMode.Designtime));
		}

		public static bool IsInDesignMode(this Control _control) {
			bool result = (bool)(m_controlDesignModeProperty.GetValue(_control, null));
			return (result || (LicenseManager.UsageMode == LicenseUsageMode.Designtime));
		}

		/// <summary>
		/// Looked up once for each type and reused by every call.
		/// </summary>
		static PropertyInfo m_componentDesignModeProperty = typeof(Component).GetProperty("DesignMode", BindingFlags.Instance | BindingFlags.NonPublic);
		static PropertyInfo m_controlDesignModeProperty = typeof(Control).GetProperty("DesignMode", BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
