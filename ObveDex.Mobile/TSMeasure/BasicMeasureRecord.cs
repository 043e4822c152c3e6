using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// What the record flow of a survey page works with: the job and its station set-up.
    /// </summary>
    public class SurveyBasicData
    {
        public SurveyBasicData(DataCenter dataCenter, StationSetup stationSetup)
        {
            this.DataCenter = dataCenter;
            this.StationSetup = stationSetup;
        }

        public DataCenter DataCenter { get; private set; }

        public StationSetup StationSetup { get; private set; }
    }

    /// <summary>
    /// The data a record page works on.
    /// </summary>
    public class BaseData
    {
        /// <summary>
        /// A point to record: its name and coordinate.
        /// </summary>
        public class PTData
        {
            public PTData(string pointName)
            {
                this.PointName = pointName;
                this.Coordinate = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            }

            public string PointName { get; set; }

            public Coordinate Coordinate { get; set; }
        }
    }

    /// <summary>
    /// The steps before an observation is recorded in the job: the station it was made from must
    /// be set up and kept in the job.
    /// </summary>
    public class BasicMeasureRecordFlow
    {
        private readonly SurveyBasicData m_BasicData;

        public BasicMeasureRecordFlow(SurveyBasicData basicData)
        {
            m_BasicData = basicData;
        }

        /// <summary>
        /// Makes the job's station ready for the observation: a station given becomes the job's
        /// current station (null keeps the current one); a station not set up is set up with the
        /// set-up dialog; the station is then kept in the job.
        /// </summary>
        /// <returns>false when there is no observation or the station was not set up</returns>
        public bool SetStationSetup_SaveRawData(TSRawData tsRawData, Station station)
        {
            if (tsRawData == null || !tsRawData.SlopeDistance.HasValue)
                return false;
            DataCenter dataCenter = m_BasicData.DataCenter;
            if (station != null && station != dataCenter.CurrentStation)
                dataCenter.CurrentStation.Copy(station);
            if (!dataCenter.CurrentStation.SetupDone && !m_BasicData.StationSetup.CheckStationSetupModule())
                return false;
            dataCenter.SaveStation();
            return true;
        }
    }
}
