using System;
using System.IO;
using Microsoft.Win32;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The job settings, kept in the registry.
    /// </summary>
    public static class JobInfoPrmIO
    {
        private const string KeyName = @"HKEY_CURRENT_USER\Software\ObveDex\JobInfo";

        /// <summary>
        /// The folder that holds the jobs, a folder each (registry value JobPath; by default ObveDex/Jobs in the user's documents).
        /// </summary>
        public static string JobPath
        {
            get
            {
                string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ObveDex", "Jobs");
                return Registry.GetValue(KeyName, "JobPath", null) as string ?? defaultPath;
            }
        }
    }
}
