using System;
using System.Globalization;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The stakeout settings, kept in the registry (HKEY_CURRENT_USER\Software\ObveDex\App\Stakeout):
    /// Tolerance, the distance in metres within which a measured point counts as staked out
    /// (0.020 by default).
    /// </summary>
    public class StakeoutPrmIO
    {
        /// <summary>The registry key, under the program's root.</summary>
        public const string KeyName = @"App\Stakeout";

        /// <summary>The tolerance when none is kept, in metres.</summary>
        public const double DefaultTolerance = 0.020;

        public StakeoutPrmIO()
        {
            this.Tolerance = DefaultTolerance;
        }

        /// <summary>The distance within which a measured point counts as staked out.</summary>
        public Distance Tolerance { get; set; }

        /// <summary>
        /// Reads the settings; a value missing or not a positive number gives the default.
        /// </summary>
        public void Read()
        {
            string text = Convert.ToString(RegistryMgr.GetValue(KeyName, "Tolerance", string.Empty), CultureInfo.InvariantCulture);
            double value;
            this.Tolerance = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > 0.0
                ? value : DefaultTolerance;
        }

        /// <summary>Keeps the settings.</summary>
        public void Write()
        {
            RegistryMgr.SetValue(KeyName, "Tolerance", ((double)this.Tolerance).ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
