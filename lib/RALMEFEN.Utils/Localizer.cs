using System.Globalization;
using System.Threading;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// The user's interface language: SaveCulture keeps it in the user's registry, Initialize
    /// applies it to the starting thread (and every new thread) at the next start.
    /// </summary>
    public static class Localizer
    {
        private const string m_subKey = "SmartLogger2";
        private const string m_valueName = "Culture";

        public static void Initialize()
        {
            string name = RegistryHelper.UserReadRegistryValue(m_subKey, m_valueName, null) as string;
            if (string.IsNullOrEmpty(name)) return;
            try
            {
                CultureInfo culture = CultureInfo.GetCultureInfo(name);
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentCulture = culture;
            }
            catch (CultureNotFoundException ex)
            {
                Log.Instance.Exception(ex).Warning("Localizer.Initialize: unknown culture '{0}'", name);
            }
        }

        public static void SaveCulture(string _cultureName)
        {
            RegistryHelper.UserSaveRegistryValue(m_subKey, m_valueName, _cultureName);
        }
    }
}
