using System;
using System.IO;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The job settings, kept in the registry.
    /// </summary>
    public static class JobInfoPrmIO
    {
        /// <summary>
        /// The folder that holds the jobs, a folder each (registry value JobPath; by default ObveDex/Jobs in the user's home).
        /// </summary>
        public static string JobPath
        {
            get
            {
                string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ObveDex", "Jobs");
                return (string)RegistryMgr.GetValue("JobInfo", "JobPath", defaultPath);
            }
        }
    }
}
