using ObveDex.Mobile.Common;

namespace ObveDex.Mobile
{
    /// <summary>
    /// A named point of the job: its name, its record ID, its position and where the position
    /// came from. The position is never null; an empty point has a <see cref="Common.Coordinate"/>
    /// with nothing known.
    /// </summary>
    public class SurveyCoordinate
    {
        /// <summary>
        /// Where a point's position came from.
        /// </summary>
        public enum DataSourceT
        {
            /// <summary>Not stated.</summary>
            None = 0,

            /// <summary>Computed by a calculation (COGO).</summary>
            Calc,
        }

        private string m_PointName = string.Empty;
        private Coordinate m_Coordinate = new Coordinate();

        public SurveyCoordinate()
        {
        }

        public SurveyCoordinate(double n, double e, double z)
        {
            m_Coordinate = new Coordinate(n, e, z);
        }

        /// <summary>
        /// An unnamed point at the given position; null gives an empty point.
        /// </summary>
        public SurveyCoordinate(Coordinate coordinate)
        {
            Coordinate = coordinate;
        }

        /// <summary>
        /// A copy of another point (name, ID, position, source and type); null gives an empty
        /// point. Changing the copy does not change the original.
        /// </summary>
        public SurveyCoordinate(SurveyCoordinate source)
        {
            if (source != null)
            {
                m_PointName = source.m_PointName;
                m_Coordinate = source.m_Coordinate;
                CoordID = source.CoordID;
                DataSource = source.DataSource;
                Type = source.Type;
            }
        }

        public string PointName
        {
            get { return m_PointName; }
            set { m_PointName = value ?? string.Empty; }
        }

        /// <summary>
        /// The point's record ID in the job; 0 when it has none.
        /// </summary>
        public int CoordID { get; set; }

        /// <summary>
        /// The position. Setting null stores an empty position.
        /// </summary>
        public Coordinate Coordinate
        {
            get { return m_Coordinate; }
            set { m_Coordinate = value ?? new Coordinate(); }
        }

        public DataSourceT DataSource { get; set; }

        /// <summary>
        /// The point's type code (see <see cref="CoordType"/>).
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Clears the point: no name, no ID, no position.
        /// </summary>
        public void Empty()
        {
            m_PointName = string.Empty;
            m_Coordinate = new Coordinate();
            CoordID = 0;
            DataSource = DataSourceT.None;
            Type = 0;
        }

        /// <summary>
        /// True when no component of the position is known.
        /// </summary>
        public bool IsEmpty()
        {
            return !m_Coordinate.N.HasValue && !m_Coordinate.E.HasValue && !m_Coordinate.Z.HasValue;
        }

        /// <summary>
        /// True when N and E are known.
        /// </summary>
        public bool IsExist2D()
        {
            return m_Coordinate.IsExist2D();
        }

        /// <summary>
        /// True when N, E and Z are known.
        /// </summary>
        public bool IsExist3D()
        {
            return m_Coordinate.IsExist2D() && m_Coordinate.Z.HasValue;
        }

        /// <summary>
        /// True when the other point is at the same position (plan and height, to the
        /// millimetre). Names are not compared.
        /// </summary>
        public bool Equals(SurveyCoordinate other)
        {
            return other != null && m_Coordinate.Equals(other.m_Coordinate);
        }

        /// <summary>
        /// True when the other point is at the same plan position (to the millimetre). Names and
        /// heights are not compared.
        /// </summary>
        public bool Equals2D(SurveyCoordinate other)
        {
            return other != null && m_Coordinate.Equals2D(other.m_Coordinate);
        }
    }
}
