using System;
using Microsoft.Win32;

namespace RALMEFEN.Utils
{
    /// <summary>
    /// Program settings kept in the registry under the program's settings key (the one OperatorUI's
    /// Product and NetUIForm open directly): ReadRegistryValue reads the machine-wide settings (HKLM),
    /// the User* methods read and write the current user's (HKCU). A missing key or value gives the default.
    /// </summary>
    public static class RegistryHelper
    {
        private const string m_softwareKey = @"SOFTWARE\ValdeZo";

        public static object ReadRegistryValue(string _subKey, string _name, object _default)
        {
            return ReadValue(Registry.LocalMachine, _subKey, _name, _default);
        }

        public static object UserReadRegistryValue(string _subKey, string _name, object _default)
        {
            return ReadValue(Registry.CurrentUser, _subKey, _name, _default);
        }

        public static void UserSaveRegistryValue(string _subKey, string _name, object _value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_softwareKey + "\\" + _subKey))
            {
                key.SetValue(_name, _value);
            }
        }

        private static object ReadValue(RegistryKey _root, string _subKey, string _name, object _default)
        {
            try
            {
                using (RegistryKey key = _root.OpenSubKey(m_softwareKey + "\\" + _subKey))
                {
                    return key == null ? _default : key.GetValue(_name, _default);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Warning("RegistryHelper: can't read {0}\\{1}", _subKey, _name);
                return _default;
            }
        }
    }
}
