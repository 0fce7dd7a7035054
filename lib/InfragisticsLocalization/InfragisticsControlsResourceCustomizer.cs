using System.Threading;
using RALMEFEN.Utils;

namespace InfragisticsLocalization
{
    /// <summary>
    /// Customises the vendor controls' own UI strings (menus, dialogs, filter texts) for the
    /// program's interface language. Program calls Initialize once at start, after the culture is
    /// set. The stand-in controls (stubs/Infragistics) carry no vendor strings of their own, so
    /// there is nothing to replace: Initialize only logs the culture it ran for.
    /// </summary>
    public static class InfragisticsControlsResourceCustomizer
    {
        public static void Initialize()
        {
            Log.Instance.Debug("InfragisticsControlsResourceCustomizer.Initialize(): {0}", Thread.CurrentThread.CurrentUICulture.Name);
        }
    }
}
