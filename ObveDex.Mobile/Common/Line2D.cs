using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// A straight line in plan, unbounded both ways, kept as a start point and a unit direction.
    /// The direction runs from the first point to the second, or along the given azimuth. A line
    /// whose start is unknown, whose two points coincide or whose azimuth is unset has no
    /// direction; the calculations report it instead of using it.
    /// </summary>
    public class Line2D
    {
        private const double MinLength = 1.0E-9;

        /// <summary>
        /// The line through two points, directed from p1 to p2.
        /// </summary>
        public Line2D(Coordinate p1, Coordinate p2)
        {
            Start = p1 ?? new Coordinate();
            if (Start.IsExist2D() && p2 != null && p2.IsExist2D())
            {
                SetDirection(p2.N - Start.N, p2.E - Start.E);
            }
        }

        /// <summary>
        /// The line through a point along an azimuth (radians, clockwise from north).
        /// </summary>
        public Line2D(Coordinate point, Angle azimuth)
        {
            Start = point ?? new Coordinate();
            if (Start.IsExist2D() && azimuth.HasValue)
            {
                SetDirection(Math.Cos(azimuth), Math.Sin(azimuth));
            }
        }

        /// <summary>
        /// The line through a point along an azimuth, then offset: moved square to the azimuth by
        /// <paramref name="offsetDist"/> (positive to the right) and turned by
        /// <paramref name="offsetAngle"/> (clockwise) about the moved point. Unset offsets count
        /// as 0.
        /// </summary>
        public Line2D(Coordinate point, Angle azimuth, Angle offsetAngle, Distance offsetDist)
            : this((point ?? new Coordinate()).OffsetToLine(azimuth, offsetAngle, offsetDist),
                   azimuth.HasValue && offsetAngle.HasValue ? (Angle)(azimuth + offsetAngle) : azimuth)
        {
        }

        /// <summary>
        /// A point on the line.
        /// </summary>
        internal Coordinate Start { get; private set; }

        /// <summary>
        /// The north part of the unit direction.
        /// </summary>
        internal double DirN { get; private set; }

        /// <summary>
        /// The east part of the unit direction.
        /// </summary>
        internal double DirE { get; private set; }

        /// <summary>
        /// True when the line has a known start and a direction.
        /// </summary>
        internal bool IsValid { get; private set; }

        private void SetDirection(double dn, double de)
        {
            double length = Math.Sqrt(dn * dn + de * de);
            if (length < MinLength)
            {
                return;
            }

            DirN = dn / length;
            DirE = de / length;
            IsValid = true;
        }
    }
}
