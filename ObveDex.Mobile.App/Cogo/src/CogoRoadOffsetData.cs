/*
 * Holds one road-offset result: a measured point (RoadOffsetCoord) together with values computed
 * against the road centerline, such as the centerline position, heights, distance from the
 * centerline, vertical difference and slope. Callers fill the properties, then call LogRoadOffset,
 * which reads them to write one RoadOffset log record, while Clear resets them to empty markers
 * between measurements. Because Clear leaves CenterPosition null, it must be assigned again before
 * the next LogRoadOffset call.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataCenter;

namespace ObveDex.Mobile.App
{
    public class CogoRoadOffsetData : BaseCalcAsBuiltData 
    {
        public CogoRoadOffsetData()
        {
        }

        /// <summary>
        /// Station Setup Information
        /// </summary>
        private StationSetup m_StationSetup;
        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }

        /// <summary>
        /// RoadOffset surveyed Coordinate information
        /// </summary>
        private SurveyCoordinate m_RoadOffsetCoord = new SurveyCoordinate(0.0, 0.0, 0.0);        // measured Coord
        /// <summary>
        /// Starts as a zeroed coordinate rather than null, and Clear calls Empty on the current
        /// object instead of replacing it.
        /// </summary>
        public SurveyCoordinate RoadOffsetCoord
        {
            set { m_RoadOffsetCoord = value; }
            get { return m_RoadOffsetCoord; }
        }

        /// <summary>
        /// RoadOffset computed information
        /// </summary>
        private RoadPosition m_CenterPosition = new RoadPosition();                               // RoadPositioninformation
        public RoadPosition CenterPosition
        {
            set { m_CenterPosition = value; }
            get { return m_CenterPosition; }
        }

        private Distance m_Height = default(Distance);                                            // Height
        public Distance Height
        {
            set { m_Height = value; }
            get { return m_Height; }
        }

        private Distance m_CLLength = default(Distance);                                          // CL Distance
        public Distance CLLength
        {
            set { m_CLLength = value; }
            get { return m_CLLength; }
        }

        private Distance m_VerticalDistance = default(Distance);                                  // VerticalDistance
        public Distance VerticalDistance
        {
            set { m_VerticalDistance = value; }
            get { return m_VerticalDistance; }
        }

        private Distance m_Slope = default(Distance);                                             // Slope
        public Distance Slope
        {
            set { m_Slope = value; }
            get { return m_Slope; }
        }

        private Distance m_CenterHeight = default(Distance);                                      // Height
        public Distance CenterHeight
        {
            set { m_CenterHeight = value; }
            get { return m_CenterHeight; }
        }

        /// <summary>
        /// data clear
        /// </summary>
        public void Clear()
        {
            /// <summary>
            /// surveyed coordinate data clear
            /// </summary>
            RoadOffsetCoord.Empty();

            /// <summary>
            /// computed data clear
            /// </summary>
            CenterPosition = null;                                       // RoadPositioninformation
            // DataEmpty marks a value as absent, and LogRoadOffset compares against it to decide
            // which optional attributes to write.
            Height = Distance.DataEmpty;                                 // Height
            CLLength = Distance.DataEmpty;                               // CL Distance
            VerticalDistance = Distance.DataEmpty;                       // VerticalDistance
            Slope = Distance.DataEmpty;                                  // Slope
            CenterHeight = Distance.DataEmpty;                           // Height
        }

        /// <summary>
        /// Log Write RoadOffset
        /// </summary>
        internal void LogRoadOffset()
        {
            // The record is tied to the log writer and current station of the inherited
            // DataCenter; LogStart opens it and LogEnd at the end closes it, so every value must
            // be written between the two calls.
            LogRecord logRecord = new LogRecord(this.DataCenter.LogWriter, DataCenter.CurrentStation);
            logRecord.LogStart(TagNo.RoadOffset);
            // Dereferences CenterPosition, so it needs a non-null position; after Clear it stays
            // null until it is reassigned.
            logRecord.LogOutValue(AtrNo.IntersectionName, CenterPosition.Name);

            logRecord.LogOutValue(AtrNo.IntersectionNorth, CenterPosition.CenterCoord.N);
            logRecord.LogOutValue(AtrNo.IntersectionEast, CenterPosition.CenterCoord.E);
            // Height falls back in order: the centerline coordinate's Z, then CenterHeight,
            // otherwise no height attribute is written. For example, with Z empty and CenterHeight
            // 12.3, the record gets 12.3.
            if (CenterPosition.CenterCoord.Z != Distance.DataEmpty)
	            logRecord.LogOutValue(AtrNo.IntersectionHeight, CenterPosition.CenterCoord.Z);
            else if (CenterHeight != Distance.DataEmpty)
	            logRecord.LogOutValue(AtrNo.IntersectionHeight, CenterHeight);
            // Written unconditionally, unlike the vertical difference and slope below, which are
            // skipped when empty.
            logRecord.LogOutValue(AtrNo.DistanceFromPile, CLLength);
            if (VerticalDistance != Distance.DataEmpty)
                logRecord.LogOutValue(AtrNo.HeightDifference, VerticalDistance);
            if (Slope != Distance.DataEmpty)
                logRecord.LogOutValue(AtrNo.SlopeDistance, Slope);
            // road edge coordinate
            logRecord.LogOutCoordC1(RoadOffsetCoord, true);
            logRecord.LogEnd();
        }
    }
}
