using System;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// How a straight corner cut-off is sized. The stored value is logged as a number.
    /// </summary>
    public enum CornerCutOffLineType
    {
        /// <summary>By the length of the cut line, cutting both sides equally.</summary>
        Length = 0,

        /// <summary>By the perpendicular distance from the corner to the cut line, cutting both sides equally.</summary>
        Perpendicular = 1,

        /// <summary>By the distance from the corner along each side (first side, then second side).</summary>
        PointDistance = 2,

        /// <summary>Window corner drawing: both corners with the same width. Not a sizing; the calculation rejects it.</summary>
        LineLineSameWidth = 3,

        /// <summary>Window corner drawing: one corner with the same width. Not a sizing; the calculation rejects it.</summary>
        OneLineLineSameWidth = 4,

        /// <summary>Window corner drawing: one corner with different widths. Not a sizing; the calculation rejects it.</summary>
        OneLineLineUnSameWidth = 5,
    }

    /// <summary>
    /// How a curved corner cut-off (a circular arc tangent to both sides) is sized. The stored value
    /// is logged as a number.
    /// </summary>
    public enum CornerCutOffCurveType
    {
        /// <summary>By the length of the chord between the two tangent points.</summary>
        Length = 0,

        /// <summary>By the radius of the arc.</summary>
        Radius = 1,

        /// <summary>Window corner drawing: both corners. Not a sizing; the calculation rejects it.</summary>
        LineLine = 2,

        /// <summary>Window corner drawing: one corner. Not a sizing; the calculation rejects it.</summary>
        OneLineLine = 3,
    }

    /// <summary>
    /// The two ends of a straight corner cut-off: [0] on the first side, [1] on the second.
    /// </summary>
    public class CornerCutOffLineResult
    {
        public Coordinate[] CornerCutOffPtArray { get; set; }
    }

    /// <summary>
    /// The points of a curved corner cut-off, from the tangent point on the first side to the one
    /// on the second: the arc divided into equal parts, both ends included.
    /// </summary>
    public class CornerCutOffCurveResult
    {
        public Coordinate[] CornerCutOffPtArray { get; set; }
    }

    public static partial class BasicCalc2D
    {
        /// <summary>
        /// Cuts a corner off with a straight line.
        /// </summary>
        /// <param name="type">How the cut is sized.</param>
        /// <param name="distances">
        /// [0]: the cut line's length (Length), the corner's distance from it (Perpendicular) or
        /// the cut distance along the first side (PointDistance); [1]: the cut distance along the
        /// second side (PointDistance only).
        /// </param>
        /// <param name="points">
        /// Three points, P1 on the first side, P2 the corner, P3 on the second side; or four
        /// points, the first side P1 to P2 running towards the corner and the second side P3 to P4
        /// running away from it, the corner being where the two lines cross.
        /// </param>
        /// <param name="result">Gets the two cut points, in plan.</param>
        /// <returns>
        /// OK; TheSameCoords when two points coincide; NoCrossingPoint when the sides are in a
        /// straight line or parallel; PointArrayOrderInvalidity when the four points are not in
        /// order around the corner; InvalidCoordinates for a missing point or value, or a value
        /// that is not positive.
        /// </returns>
        public static Status CalcCornerCutOffLine(CornerCutOffLineType type, Distance[] distances, Coordinate[] points, ref CornerCutOffLineResult result)
        {
            Corner corner;
            Status status = GetCorner(points, out corner);
            if (status != Status.Normally)
            {
                return status;
            }

            double first = (distances != null && distances.Length > 0) ? (double)distances[0] : (double)Distance.DataEmpty;
            double second = (distances != null && distances.Length > 1) ? (double)distances[1] : (double)Distance.DataEmpty;
            if (!IsPositive(first))
            {
                return Status.InvalidCoordinates;
            }

            double half = corner.Angle / 2.0;
            double d1;
            double d2;
            switch (type)
            {
                case CornerCutOffLineType.Length:
                    d1 = d2 = first / (2.0 * Math.Sin(half));
                    break;
                case CornerCutOffLineType.Perpendicular:
                    d1 = d2 = first / Math.Cos(half);
                    break;
                case CornerCutOffLineType.PointDistance:
                    if (!IsPositive(second))
                    {
                        return Status.InvalidCoordinates;
                    }

                    d1 = first;
                    d2 = second;
                    break;
                default:
                    return Status.InvalidCoordinates;
            }

            if (result == null)
            {
                result = new CornerCutOffLineResult();
            }

            result.CornerCutOffPtArray = new Coordinate[]
            {
                corner.Along1(d1),
                corner.Along2(d2),
            };
            return Status.Normally;
        }

        /// <summary>
        /// Cuts a corner off with a circular arc tangent to both sides, divided into
        /// <paramref name="divNum"/> equal parts.
        /// </summary>
        /// <param name="type">How the arc is sized.</param>
        /// <param name="distance">The chord between the tangent points (Length) or the radius (Radius).</param>
        /// <param name="divNum">The number of equal parts, at least 1.</param>
        /// <param name="points">The corner's points, as for <see cref="CalcCornerCutOffLine"/>.</param>
        /// <param name="result">
        /// Gets a new array of divNum + 1 points in plan, from the tangent point on the first side
        /// (index 0) to the one on the second (index divNum).
        /// </param>
        /// <returns>As <see cref="CalcCornerCutOffLine"/>; also InvalidCoordinates for a divNum below 1.</returns>
        public static Status CalcCornerCutOffCurve(CornerCutOffCurveType type, Distance distance, int divNum, Coordinate[] points, ref CornerCutOffCurveResult result)
        {
            Corner corner;
            Status status = GetCorner(points, out corner);
            if (status != Status.Normally)
            {
                return status;
            }

            if (!IsPositive(distance) || divNum < 1)
            {
                return Status.InvalidCoordinates;
            }

            double half = corner.Angle / 2.0;
            double tangent;
            switch (type)
            {
                case CornerCutOffCurveType.Length:
                    tangent = distance / (2.0 * Math.Sin(half));
                    break;
                case CornerCutOffCurveType.Radius:
                    tangent = distance / Math.Tan(half);
                    break;
                default:
                    return Status.InvalidCoordinates;
            }

            // The centre lies on the bisector, tangent / cos(half) from the corner; the arc turns
            // from the first tangent point to the second through π minus the corner angle.
            double bisN = corner.U1N + corner.U2N;
            double bisE = corner.U1E + corner.U2E;
            double bisLength = Math.Sqrt(bisN * bisN + bisE * bisE);
            double toCenter = tangent / Math.Cos(half);
            double centerN = corner.Point.N + toCenter * bisN / bisLength;
            double centerE = corner.Point.E + toCenter * bisE / bisLength;

            Coordinate start = corner.Along1(tangent);
            Coordinate end = corner.Along2(tangent);
            double vN = start.N - centerN;
            double vE = start.E - centerE;
            double sweep = (Math.PI - corner.Angle) * Math.Sign(Cross(vN, vE, end.N - centerN, end.E - centerE));

            Coordinate[] arc = new Coordinate[divNum + 1];
            arc[0] = start;
            arc[divNum] = end;
            for (int index = 1; index < divNum; index++)
            {
                double turn = sweep * index / divNum;
                double cos = Math.Cos(turn);
                double sin = Math.Sin(turn);
                arc[index] = new Coordinate(centerN + vN * cos - vE * sin, centerE + vN * sin + vE * cos, Distance.DataEmpty);
            }

            if (result == null)
            {
                result = new CornerCutOffCurveResult();
            }

            result.CornerCutOffPtArray = arc;
            return Status.Normally;
        }

        /// <summary>
        /// The corner of three or four points: where it is and the unit directions of its two
        /// sides, pointing away from it.
        /// </summary>
        private static Status GetCorner(Coordinate[] points, out Corner corner)
        {
            corner = null;
            if (points == null || (points.Length != 3 && points.Length != 4))
            {
                return Status.InvalidCoordinates;
            }

            foreach (Coordinate point in points)
            {
                if (point == null || !point.IsExist2D())
                {
                    return Status.InvalidCoordinates;
                }
            }

            for (int i = 0; i < points.Length; i++)
            {
                for (int j = i + 1; j < points.Length; j++)
                {
                    if (RoundCalc.Equals2D(points[i], points[j]))
                    {
                        return Status.TheSameCoords;
                    }
                }
            }

            Line2D side1;
            Line2D side2;
            Coordinate apex;
            if (points.Length == 3)
            {
                apex = points[1];
                side1 = new Line2D(apex, points[0]);
                side2 = new Line2D(apex, points[2]);
                if (Math.Abs(Cross(side1.DirN, side1.DirE, side2.DirN, side2.DirE)) < Epsilon)
                {
                    return Status.NoCrossingPoint;
                }
            }
            else
            {
                Line2D line1 = new Line2D(points[0], points[1]);
                Line2D line2 = new Line2D(points[2], points[3]);
                if (GetIntersect2L(line1, line2, out apex) != Status.Normally)
                {
                    return Status.NoCrossingPoint;
                }

                // P1 must lie before the corner on the first line and P4 after it on the second.
                if (Dot(apex.N - points[0].N, apex.E - points[0].E, line1.DirN, line1.DirE) <= Epsilon ||
                    Dot(points[3].N - apex.N, points[3].E - apex.E, line2.DirN, line2.DirE) <= Epsilon)
                {
                    return Status.PointArrayOrderInvalidity;
                }

                side1 = new Line2D(points[1], points[0]);
                side2 = line2;
            }

            corner = new Corner(apex, side1.DirN, side1.DirE, side2.DirN, side2.DirE);
            return Status.Normally;
        }

        private static bool IsPositive(double value)
        {
            return value != Distance.EmptyValue && value > 0.0;
        }

        /// <summary>
        /// A corner point with the unit directions of its two sides.
        /// </summary>
        private sealed class Corner
        {
            public Corner(Coordinate point, double u1n, double u1e, double u2n, double u2e)
            {
                Point = point;
                U1N = u1n;
                U1E = u1e;
                U2N = u2n;
                U2E = u2e;
                Angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Dot(u1n, u1e, u2n, u2e))));
            }

            public Coordinate Point { get; private set; }

            public double U1N { get; private set; }

            public double U1E { get; private set; }

            public double U2N { get; private set; }

            public double U2E { get; private set; }

            /// <summary>The angle between the sides, between 0 and π.</summary>
            public double Angle { get; private set; }

            public Coordinate Along1(double distance)
            {
                return new Coordinate(Point.N + distance * U1N, Point.E + distance * U1E, Distance.DataEmpty);
            }

            public Coordinate Along2(double distance)
            {
                return new Coordinate(Point.N + distance * U2N, Point.E + distance * U2E, Distance.DataEmpty);
            }
        }
    }
}
