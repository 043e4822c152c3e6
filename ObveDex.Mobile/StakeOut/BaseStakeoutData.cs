using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// What a stakeout works with: the job (DataCenter), its station set-up, the point being
    /// staked out (TargetCoordinate) and whether a measurement has just been taken (MeasureOK).
    /// A module's data derives from it.
    /// </summary>
    public class BaseStakeoutData
    {
        private StationSetup m_StationSetup;
        private Station m_SavedStation;

        /// <summary>The job.</summary>
        public DataCenter DataCenter { get; set; }

        /// <summary>The set-up of the instrument in the job.</summary>
        public StationSetup StationSetup
        {
            get { return m_StationSetup ?? (this.DataCenter == null ? null : (m_StationSetup = new StationSetup(this.DataCenter))); }
            set { m_StationSetup = value; }
        }

        /// <summary>The job's current station.</summary>
        public Station Station
        {
            get { return this.DataCenter == null ? null : this.DataCenter.CurrentStation; }
        }

        /// <summary>The point being staked out.</summary>
        public SurveyCoordinate TargetCoordinate { get; set; }

        /// <summary>True after a measurement of the target has been taken, until the page that shows it has drawn it.</summary>
        public bool MeasureOK { get; set; }

        /// <summary>
        /// Whether the station is set up; if not, the set-up dialog is shown (see StationSetup.CheckStationSetup).
        /// </summary>
        public bool CheckStationSetup()
        {
            return this.StationSetup.CheckStationSetup();
        }

        /// <summary>
        /// Before a measurement (MeasureForm.CheckStationSetupDone): whether the station is set up,
        /// setting it up first when it is not.
        /// </summary>
        public bool CheckStationSetupDone()
        {
            return this.Station.SetupDone || this.StationSetupModule();
        }

        /// <summary>
        /// Shows the set-up dialog; true when the station was set up.
        /// </summary>
        public bool StationSetupModule()
        {
            return this.StationSetup.CheckStationSetupModule();
        }

        /// <summary>
        /// Keeps the job's station as it is when the stakeout starts, for ClearStation.
        /// </summary>
        public void InitStation()
        {
            m_SavedStation = new Station(this.Station);
            this.MeasureOK = false;
        }

        /// <summary>
        /// When the stakeout ends: the job's station goes back to the one kept by InitStation.
        /// </summary>
        public void ClearStation()
        {
            if (m_SavedStation != null)
            {
                this.Station.Copy(m_SavedStation);
                m_SavedStation = null;
            }
            this.MeasureOK = false;
        }
    }
}
