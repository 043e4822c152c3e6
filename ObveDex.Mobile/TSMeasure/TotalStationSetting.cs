using System;

namespace ObveDex.Mobile.SharedData.TSMeasure
{
    /// <summary>
    /// Where the instrument is found: the setting (environment variable) that names the file of
    /// observations the total station's stand-in answers from (README, Stand-ins).
    /// </summary>
    public static class TotalStationSetting
    {
        /// <summary>
        /// The name of the environment variable.
        /// </summary>
        public const string FileVariable = "OBVEDEX_TS_FILE";

        /// <summary>
        /// The file of observations; null when the setting is not set.
        /// </summary>
        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable(FileVariable); }
        }
    }
}
