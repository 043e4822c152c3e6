using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.StakeOut;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// One point to stake out: its target (StakeoutCoordinate), and once it has been measured the
    /// observation (TsRawData), the measured point (MeasureCoordinate) and what is left to move
    /// (Difference). A point measured within the tolerance is staked out (IsStakeoutFinished);
    /// Record tells that the stakeout has been recorded.
    /// </summary>
    public class BaseStakeoutInfo
    {
        private bool m_Finished;

        /// <param name="stakeoutCoordinate">the target; the info keeps a copy</param>
        public BaseStakeoutInfo(SurveyCoordinate stakeoutCoordinate)
        {
            this.StakeoutCoordinate = new SurveyCoordinate(stakeoutCoordinate);
            this.MeasureCoordinate = new SurveyCoordinate();
        }

        /// <summary>The point to stake out.</summary>
        public SurveyCoordinate StakeoutCoordinate { get; private set; }

        /// <summary>The point measured for it; empty before a measurement.</summary>
        public SurveyCoordinate MeasureCoordinate { get; private set; }

        /// <summary>The observation of the measured point; null before a measurement.</summary>
        public TSRawData TsRawData { get; private set; }

        /// <summary>What was left to move at the measurement; null before one.</summary>
        public StakeoutDifference Difference { get; private set; }

        /// <summary>Whether the stakeout has been recorded.</summary>
        public bool Record { get; set; }

        /// <summary>True once the point has been measured within the tolerance.</summary>
        public bool IsStakeoutFinished()
        {
            return this.TsRawData != null && m_Finished;
        }

        /// <summary>
        /// Takes a measurement of the point from the station: its observation, the measured point
        /// (named as the observation) and the differences; the point is staked out when it lies
        /// within the tolerance (in height too when checkHeight). A new measurement is not yet
        /// recorded.
        /// </summary>
        public StakeoutDifference SetMeasurement(Station station, TSRawData tsRawData, Distance tolerance, bool checkHeight)
        {
            StakeoutDifference difference = StakeoutDifference.Calculate(station, tsRawData, this.StakeoutCoordinate.Coordinate);
            this.TsRawData = new TSRawData(tsRawData);
            this.MeasureCoordinate = new SurveyCoordinate(difference.MeasureCoordinate) { PointName = tsRawData.PointName };
            this.Difference = difference;
            m_Finished = difference.IsWithin(tolerance, checkHeight);
            this.Record = false;
            return difference;
        }

        /// <summary>
        /// Forgets the measurement: the point is to be staked out again.
        /// </summary>
        public void ClearMeasurement()
        {
            this.TsRawData = null;
            this.MeasureCoordinate = new SurveyCoordinate();
            this.Difference = null;
            m_Finished = false;
            this.Record = false;
        }
    }
}
