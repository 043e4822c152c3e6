using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// A position: northing N, easting E and height Z, in metres. A component that is not known
    /// is <see cref="Distance.DataEmpty"/>; the default constructor gives a position with none
    /// known. A Coordinate does not change once made, so it can be shared.
    /// </summary>
    public class Coordinate
    {
        private readonly Distance m_N;
        private readonly Distance m_E;
        private readonly Distance m_Z;

        /// <summary>
        /// A position with no component known.
        /// </summary>
        public Coordinate()
            : this(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty)
        {
        }

        public Coordinate(double n, double e, double z)
        {
            m_N = n;
            m_E = e;
            m_Z = z;
        }

        public Distance N
        {
            get { return m_N; }
        }

        public Distance E
        {
            get { return m_E; }
        }

        public Distance Z
        {
            get { return m_Z; }
        }

        /// <summary>
        /// True when both N and E are known.
        /// </summary>
        public bool IsExist2D()
        {
            return m_N.HasValue && m_E.HasValue;
        }

        /// <summary>
        /// True when the other position is the same in plan, compared at the millimetre
        /// (<see cref="RoundCalc.Equals2D"/>). Heights are ignored.
        /// </summary>
        public bool Equals2D(Coordinate other)
        {
            return RoundCalc.Equals2D(this, other);
        }

        /// <summary>
        /// True when the other position is the same in plan and in height, compared at the
        /// millimetre. Two unknown heights count as equal; a known and an unknown one do not.
        /// </summary>
        public bool Equals(Coordinate other)
        {
            if (!RoundCalc.Equals2D(this, other))
            {
                return false;
            }

            if (m_Z.HasValue != other.m_Z.HasValue)
            {
                return false;
            }

            return !m_Z.HasValue || RoundCalc.Round(m_Z) == RoundCalc.Round(other.m_Z);
        }

        /// <summary>
        /// The horizontal distance to the other position.
        /// </summary>
        public Distance CalcHorizontalDistance(Coordinate other)
        {
            double dn = other.m_N - m_N;
            double de = other.m_E - m_E;
            return Math.Sqrt(dn * dn + de * de);
        }

        /// <summary>
        /// The start point of a line given by this point and an azimuth, after the line is offset:
        /// this point moved square to the azimuth by <paramref name="offsetDist"/> (positive to the
        /// right). The offset line then runs through that point along azimuth +
        /// <paramref name="offsetAngle"/> (see <see cref="Line2D"/>). An unset offset counts as 0,
        /// so with neither offset the point itself is returned. The height is kept.
        /// </summary>
        public Coordinate OffsetToLine(Angle azimuth, Angle offsetAngle, Distance offsetDist)
        {
            double dist = offsetDist.HasValue ? (double)offsetDist : 0.0;
            if (dist == 0.0 || !azimuth.HasValue || !IsExist2D())
            {
                return this;
            }

            // The right-hand normal of the azimuth (dN, dE) = (cos a, sin a) is (-sin a, cos a).
            double n = m_N - dist * Math.Sin(azimuth);
            double e = m_E + dist * Math.Cos(azimuth);
            return new Coordinate(n, e, m_Z);
        }
    }
}
