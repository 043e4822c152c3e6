using System;
using Microsoft.Win32;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// The program's settings, kept in the registry under HKEY_CURRENT_USER\Software\ObveDex (under
    /// Mono, its file-based registry). Key names are relative to that root, for example
    /// "App\StakeoutCorner".
    /// </summary>
    public static class RegistryMgr
    {
        private const string RootKey = @"Software\ObveDex";

        /// <summary>
        /// Reads a value. When the key or value is missing, or cannot be read, the default is
        /// returned. A stored value of another type than the default (say the text "1" where the
        /// default is an int) is converted to the default's type, or the default is returned if
        /// it cannot be.
        /// </summary>
        public static object GetValue(string keyName, string valueName, object defaultValue)
        {
            object value;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RootKey + @"\" + keyName))
                {
                    value = (key == null) ? null : key.GetValue(valueName);
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is System.IO.IOException || ex is UnauthorizedAccessException)
            {
                return defaultValue;
            }

            if (value == null)
            {
                return defaultValue;
            }

            if (defaultValue == null || value.GetType() == defaultValue.GetType())
            {
                return value;
            }

            try
            {
                return Convert.ChangeType(value, defaultValue.GetType(), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Writes a value, creating the key when needed. An int is stored as a DWORD, a string as
        /// text.
        /// </summary>
        public static void SetValue(string keyName, string valueName, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RootKey + @"\" + keyName))
            {
                key.SetValue(valueName, value);
            }
        }
    }
}
