using System.Windows.Forms;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.StationSetup;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The instrument's set-up in the current job: the job's current station, and the dialog that
    /// sets it up on a job point.
    /// </summary>
    public class StationSetup
    {
        public StationSetup(DataCenter dataCenter)
        {
            this.DataCenter = dataCenter;
        }

        public DataCenter DataCenter { get; private set; }

        public Station Station
        {
            get { return this.DataCenter.CurrentStation; }
        }

        /// <summary>
        /// Whether the set-up has been confirmed since the module started; false makes
        /// CheckStationSetup ask for the set-up again.
        /// </summary>
        public bool CoordCheckDone { get; set; }

        /// <summary>
        /// True when the station is set up and confirmed; otherwise the set-up dialog is shown, and
        /// the answer is whether it was done.
        /// </summary>
        public bool CheckStationSetup()
        {
            return (this.Station.SetupDone && this.CoordCheckDone) || this.StationSetupModule();
        }

        /// <summary>
        /// The set-up dialog, after which the station counts as set up.
        /// </summary>
        public bool CheckStationSetupModule()
        {
            if (!this.StationSetupModule())
                return false;
            this.Station.SetSetupDone(true);
            return true;
        }

        /// <summary>
        /// Shows the set-up dialog; OK sets the station up on the chosen job point and keeps it in the job.
        /// </summary>
        public bool StationSetupModule()
        {
            using (StationSetupForm form = new StationSetupForm(this.DataCenter))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
            }
            this.CoordCheckDone = true;
            return true;
        }
    }
}
