using System;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// Plane survey calculations: intersections, offsets, angle and distance between points,
    /// remote distance (RDM) and polygon area.
    /// </summary>
    /// <remarks>
    /// Two angle conventions meet here. Azimuths given by the user, by <see cref="Line2D"/> and by
    /// <see cref="CalcDirAngByCoord"/> run clockwise from north. The absolute directions taken by
    /// <see cref="GetCoordFromOffset(Coordinate, Angle, Distance, Distance, Distance, ref Coordinate)"/>
    /// and <see cref="GetCoordFromAngDist(Coordinate, AngleDist, ref Coordinate)"/> and returned in
    /// <see cref="RdmResult.rHa"/> are mathematical angles, counter-clockwise from east;
    /// <see cref="TurnHAngle"/> turns one into the other. Angles relative to a base direction
    /// (the dHA mode) are clockwise, as survey angles are.
    /// </remarks>
    public static partial class BasicCalc2D
    {
        /// <summary>
        /// The outcome of a calculation.
        /// </summary>
        public enum Status
        {
            /// <summary>The calculation succeeded.</summary>
            Normally = 0,

            /// <summary>The two lines are parallel: the angle between them is zero.</summary>
            MessageAngZero = 1,

            /// <summary>A length that must be positive is zero or unset (two coincident points, a radius of 0).</summary>
            ErrorZeroLength = 2,

            /// <summary>The line has no direction (its two points coincide, or its azimuth is unset).</summary>
            ErrorABZero = 3,

            /// <summary>Line 1 has no direction.</summary>
            ErrorLine1Zero = 4,

            /// <summary>Line 2 has no direction.</summary>
            ErrorLine2Zero = 5,

            /// <summary>The figures coincide (the same line, or circles with the same centre).</summary>
            ErrorConeside0 = 6,

            /// <summary>The figures do not meet (a line that misses the circle, circles apart or one inside the other).</summary>
            ErrorNoCross = 7,

            /// <summary>Not produced by these calculations; callers treat it like <see cref="ErrorNoCross"/>.</summary>
            ErrorMove = 8,

            /// <summary>Two of the points coincide.</summary>
            TheSameCoords = 9,

            /// <summary>The lines have no crossing point (parallel, or three points in a straight line).</summary>
            NoCrossingPoint = 10,

            /// <summary>A point or a value is missing or out of range.</summary>
            InvalidCoordinates = 11,

            /// <summary>The points are not given in order towards and away from the corner.</summary>
            PointArrayOrderInvalidity = 12,
        }

        /// <summary>Lengths below this (metres) count as zero.</summary>
        private const double Epsilon = 1.0E-9;

        /// <summary>How far (metres) a line may miss a circle, or circles each other, and still count as touching.</summary>
        private const double TouchTolerance = 1.0E-6;

        /// <summary>Grades beyond ±100 % are out of display range.</summary>
        private const double GradeOutOfRange = 101.0;

        /// <summary>Slope ratios beyond 1:1000 are out of display range.</summary>
        private const double RatioOutOfRange = 1001.0;

        #region Angles

        /// <summary>
        /// Turns an azimuth (clockwise from north) into a mathematical angle (counter-clockwise
        /// from east) and back: the result is π/2 − angle, in 0..2π. An unset angle stays unset.
        /// </summary>
        public static Angle TurnHAngle(Angle angle)
        {
            if (!angle.HasValue)
            {
                return Angle.DataEmpty;
            }

            return new Angle(Math.PI / 2.0 - angle).Normalization();
        }

        /// <summary>
        /// The azimuth (clockwise from north, 0..2π) from one point to another; unset when the
        /// points coincide in plan or one is unknown.
        /// </summary>
        public static Angle CalcDirAngByCoord(Coordinate from, Coordinate to)
        {
            if (from == null || to == null || !from.IsExist2D() || !to.IsExist2D())
            {
                return Angle.DataEmpty;
            }

            double dn = to.N - from.N;
            double de = to.E - from.E;
            if (Math.Sqrt(dn * dn + de * de) < Epsilon)
            {
                return Angle.DataEmpty;
            }

            return new Angle(Math.Atan2(de, dn)).Normalization();
        }

        #endregion

        #region Intersections

        /// <summary>
        /// The crossing point of line P1-P2 with line P3-P4, in plan.
        /// </summary>
        /// <returns>
        /// ErrorLine1Zero or ErrorLine2Zero when a line's points coincide, MessageAngZero for
        /// parallel lines, ErrorConeside0 when they are the same line; p is then empty.
        /// </returns>
        public static Status GetIntersect4p(Coordinate p1, Coordinate p2, Coordinate p3, Coordinate p4, ref Coordinate p)
        {
            Coordinate point;
            Status status = GetIntersect2L(new Line2D(p1, p2), new Line2D(p3, p4), out point);
            p = point;
            return status;
        }

        /// <summary>
        /// The crossing point of two lines, in plan (no height).
        /// </summary>
        /// <returns>
        /// ErrorLine1Zero or ErrorLine2Zero when a line has no direction, MessageAngZero for
        /// parallel lines, ErrorConeside0 when they are the same line; p is then empty.
        /// </returns>
        public static Status GetIntersect2L(Line2D line1, Line2D line2, out Coordinate p)
        {
            p = new Coordinate();
            if (line1 == null || !line1.IsValid)
            {
                return Status.ErrorLine1Zero;
            }

            if (line2 == null || !line2.IsValid)
            {
                return Status.ErrorLine2Zero;
            }

            // Start1 + t * dir1 = Start2 + s * dir2, solved for t by Cramer's rule.
            double cross = Cross(line1.DirN, line1.DirE, line2.DirN, line2.DirE);
            double dn = line2.Start.N - line1.Start.N;
            double de = line2.Start.E - line1.Start.E;

            if (Math.Abs(cross) < Epsilon)
            {
                // Parallel: the same line when the second start lies on the first line.
                return Math.Abs(Cross(line1.DirN, line1.DirE, dn, de)) < TouchTolerance ? Status.ErrorConeside0 : Status.MessageAngZero;
            }

            double t = Cross(dn, de, line2.DirN, line2.DirE) / cross;
            p = new Coordinate(line1.Start.N + t * line1.DirN, line1.Start.E + t * line1.DirE, Distance.DataEmpty);
            return Status.Normally;
        }

        /// <summary>
        /// The points where a line meets a circle, in plan. p gets two entries: both points, in
        /// the order met along the line's direction; when the line only touches the circle, the
        /// touching point and an empty coordinate.
        /// </summary>
        /// <returns>
        /// ErrorABZero when the line has no direction, ErrorZeroLength for a radius that is not
        /// positive, InvalidCoordinates for an unknown centre, ErrorNoCross when the line misses
        /// the circle; both entries are then empty.
        /// </returns>
        public static Status GetIntersectLC(Line2D line, Circle2D circle, ref Coordinate[] p)
        {
            p = new Coordinate[] { new Coordinate(), new Coordinate() };
            if (line == null || !line.IsValid)
            {
                return Status.ErrorABZero;
            }

            Status status = CheckCircle(circle);
            if (status != Status.Normally)
            {
                return status;
            }

            // Foot of the centre on the line, and the centre's distance from the line.
            double along = Dot(circle.Center.N - line.Start.N, circle.Center.E - line.Start.E, line.DirN, line.DirE);
            double footN = line.Start.N + along * line.DirN;
            double footE = line.Start.E + along * line.DirE;
            double gap = Math.Sqrt(Square(circle.Center.N - footN) + Square(circle.Center.E - footE));
            double radius = circle.Radius;

            if (gap > radius + TouchTolerance)
            {
                return Status.ErrorNoCross;
            }

            if (gap >= radius - TouchTolerance)
            {
                p[0] = new Coordinate(footN, footE, Distance.DataEmpty);
                return Status.Normally;
            }

            double half = Math.Sqrt(radius * radius - gap * gap);
            p[0] = new Coordinate(footN - half * line.DirN, footE - half * line.DirE, Distance.DataEmpty);
            p[1] = new Coordinate(footN + half * line.DirN, footE + half * line.DirE, Distance.DataEmpty);
            return Status.Normally;
        }

        /// <summary>
        /// The points where two circles meet, in plan. p gets two entries: the point to the right
        /// of the line from the first centre to the second, then the one to the left; when the
        /// circles only touch, the touching point and an empty coordinate.
        /// </summary>
        /// <returns>
        /// ErrorZeroLength for a radius that is not positive, InvalidCoordinates for an unknown
        /// centre, ErrorConeside0 for circles with the same centre, ErrorNoCross for circles apart
        /// or one inside the other; both entries are then empty.
        /// </returns>
        public static Status GetIntersectCC(Circle2D circle1, Circle2D circle2, ref Coordinate[] p)
        {
            p = new Coordinate[] { new Coordinate(), new Coordinate() };
            Status status = CheckCircle(circle1);
            if (status == Status.Normally)
            {
                status = CheckCircle(circle2);
            }

            if (status != Status.Normally)
            {
                return status;
            }

            double dn = circle2.Center.N - circle1.Center.N;
            double de = circle2.Center.E - circle1.Center.E;
            double d = Math.Sqrt(dn * dn + de * de);
            double r1 = circle1.Radius;
            double r2 = circle2.Radius;

            if (d < Epsilon)
            {
                return Status.ErrorConeside0;
            }

            if (d > r1 + r2 + TouchTolerance || d < Math.Abs(r1 - r2) - TouchTolerance)
            {
                return Status.ErrorNoCross;
            }

            // Distance from the first centre, along the centre line, to the chord through both
            // points, and the chord's half length.
            double a = (d * d + r1 * r1 - r2 * r2) / (2.0 * d);
            double un = dn / d;
            double ue = de / d;
            double baseN = circle1.Center.N + a * un;
            double baseE = circle1.Center.E + a * ue;

            double h2 = r1 * r1 - a * a;
            if (d >= r1 + r2 - TouchTolerance || d <= Math.Abs(r1 - r2) + TouchTolerance || h2 <= 0.0)
            {
                p[0] = new Coordinate(baseN, baseE, Distance.DataEmpty);
                return Status.Normally;
            }

            double h = Math.Sqrt(h2);

            // The right-hand normal of (un, ue) is (-ue, un).
            p[0] = new Coordinate(baseN - h * ue, baseE + h * un, Distance.DataEmpty);
            p[1] = new Coordinate(baseN + h * ue, baseE - h * un, Distance.DataEmpty);
            return Status.Normally;
        }

        /// <summary>
        /// The foot of the perpendicular from a point to a line, in plan (no height).
        /// </summary>
        /// <returns>
        /// ErrorABZero when the line has no direction, InvalidCoordinates for an unknown point; p
        /// is then empty.
        /// </returns>
        public static Status GetIntersectPT(Line2D line, Coordinate point, ref Coordinate p)
        {
            p = new Coordinate();
            if (line == null || !line.IsValid)
            {
                return Status.ErrorABZero;
            }

            if (point == null || !point.IsExist2D())
            {
                return Status.InvalidCoordinates;
            }

            double along = Dot(point.N - line.Start.N, point.E - line.Start.E, line.DirN, line.DirE);
            p = new Coordinate(line.Start.N + along * line.DirN, line.Start.E + along * line.DirE, Distance.DataEmpty);
            return Status.Normally;
        }

        #endregion

        #region Offsets, angles and distances

        /// <summary>
        /// The point reached from p1 by going <paramref name="length"/> towards p2, then
        /// <paramref name="width"/> square to that direction (positive to the right), then up by
        /// <paramref name="height"/>. Negative values go the other way; unset ones count as 0.
        /// The height follows the grade from p1 to p2 when both have heights, plus
        /// <paramref name="height"/>; with no height at p1 the result has none.
        /// </summary>
        /// <returns>InvalidCoordinates for an unknown point, ErrorZeroLength when p1 and p2 coincide in plan; p is then empty.</returns>
        public static Status GetCoordFromOffset(Coordinate p1, Coordinate p2, Distance length, Distance width, Distance height, ref Coordinate p)
        {
            p = new Coordinate();
            if (p1 == null || p2 == null || !p1.IsExist2D() || !p2.IsExist2D())
            {
                return Status.InvalidCoordinates;
            }

            double hd = p1.CalcHorizontalDistance(p2);
            if (hd < Epsilon)
            {
                return Status.ErrorZeroLength;
            }

            double grade = (p1.Z.HasValue && p2.Z.HasValue) ? (p2.Z - p1.Z) / hd : 0.0;
            p = Offset(p1, (p2.N - p1.N) / hd, (p2.E - p1.E) / hd, length, width, height, grade);
            return Status.Normally;
        }

        /// <summary>
        /// As the two-point form, with the direction given as a mathematical angle
        /// (counter-clockwise from east, see <see cref="TurnHAngle"/>). The height is p1's plus
        /// <paramref name="height"/>.
        /// </summary>
        /// <returns>InvalidCoordinates for an unknown point or an unset angle; p is then empty.</returns>
        public static Status GetCoordFromOffset(Coordinate p1, Angle angle, Distance length, Distance width, Distance height, ref Coordinate p)
        {
            p = new Coordinate();
            if (p1 == null || !p1.IsExist2D() || !angle.HasValue)
            {
                return Status.InvalidCoordinates;
            }

            p = Offset(p1, Math.Sin(angle), Math.Cos(angle), length, width, height, 0.0);
            return Status.Normally;
        }

        /// <summary>
        /// The point at a horizontal distance (HdVal) from p1 along a mathematical angle (HaVal,
        /// counter-clockwise from east), with the height difference VdVal added to p1's height.
        /// </summary>
        /// <returns>InvalidCoordinates for an unknown point, an unset angle or an unset distance; p is then empty.</returns>
        public static Status GetCoordFromAngDist(Coordinate p1, AngleDist angleDist, ref Coordinate p)
        {
            p = new Coordinate();
            if (p1 == null || !p1.IsExist2D() || angleDist == null || !angleDist.HaVal.HasValue || !angleDist.HdVal.HasValue)
            {
                return Status.InvalidCoordinates;
            }

            p = Offset(p1, Math.Sin(angleDist.HaVal), Math.Cos(angleDist.HaVal), angleDist.HdVal, 0.0, angleDist.VdVal, 0.0);
            return Status.Normally;
        }

        /// <summary>
        /// The point at a horizontal distance (HdVal) from p1, at the angle HaVal measured
        /// clockwise from the direction p1 to p2, with the height difference VdVal added to p1's
        /// height.
        /// </summary>
        /// <returns>
        /// InvalidCoordinates for an unknown point, an unset angle or distance, ErrorZeroLength
        /// when p1 and p2 coincide in plan; p is then empty.
        /// </returns>
        public static Status GetCoordFromAngDist(Coordinate p1, Coordinate p2, AngleDist angleDist, ref Coordinate p)
        {
            p = new Coordinate();
            if (p2 == null || !p2.IsExist2D())
            {
                return Status.InvalidCoordinates;
            }

            if (p1 != null && p1.IsExist2D() && p1.CalcHorizontalDistance(p2) < Epsilon)
            {
                return Status.ErrorZeroLength;
            }

            Angle baseAzimuth = CalcDirAngByCoord(p1, p2);
            if (angleDist == null || !angleDist.HaVal.HasValue || !baseAzimuth.HasValue)
            {
                return Status.InvalidCoordinates;
            }

            AngleDist absolute = new AngleDist();
            absolute.HaVal = TurnHAngle(baseAzimuth + angleDist.HaVal);
            absolute.HdVal = angleDist.HdVal;
            absolute.VdVal = angleDist.VdVal;
            return GetCoordFromAngDist(p1, absolute, ref p);
        }

        /// <summary>
        /// The angle at p1 from p2 to p3, clockwise, and the horizontal distances p1-p2 and
        /// p1-p3.
        /// </summary>
        /// <returns>
        /// InvalidCoordinates for an unknown point, ErrorZeroLength when p2 or p3 coincides with
        /// p1 in plan (the angle is then unset; the distances are still given).
        /// </returns>
        public static Status GetAngleDistFromCoord(Coordinate p1, Coordinate p2, Coordinate p3, ref Angle rHa, ref Distance hd1, ref Distance hd2)
        {
            rHa = Angle.DataEmpty;
            hd1 = Distance.DataEmpty;
            hd2 = Distance.DataEmpty;
            if (p1 == null || p2 == null || p3 == null || !p1.IsExist2D() || !p2.IsExist2D() || !p3.IsExist2D())
            {
                return Status.InvalidCoordinates;
            }

            hd1 = p1.CalcHorizontalDistance(p2);
            hd2 = p1.CalcHorizontalDistance(p3);
            if (hd1 < Epsilon || hd2 < Epsilon)
            {
                return Status.ErrorZeroLength;
            }

            rHa = new Angle(CalcDirAngByCoord(p1, p3) - CalcDirAngByCoord(p1, p2)).Normalization();
            return Status.Normally;
        }

        /// <summary>
        /// Remote distance measurement between two points: slope, horizontal and vertical
        /// distance, direction (as a mathematical angle, see <see cref="TurnHAngle"/>), grade in
        /// percent (rVp) and slope ratio 1:n (rGd, n = horizontal / vertical). A grade beyond
        /// ±100 % or a ratio beyond 1:1000 is given as 101 or 1001, which the displays show as out
        /// of range. When either point has no height, the slope distance is the horizontal one and
        /// the vertical distance, grade and ratio are unset.
        /// </summary>
        /// <returns>
        /// InvalidCoordinates for an unknown point, ErrorZeroLength when the points coincide in
        /// plan (the direction is then unset; the distances are still given).
        /// </returns>
        public static Status CalcRdmMain(Coordinate start, Coordinate end, out RdmResult result)
        {
            result = new RdmResult();
            if (start == null || end == null || !start.IsExist2D() || !end.IsExist2D())
            {
                return Status.InvalidCoordinates;
            }

            double hd = start.CalcHorizontalDistance(end);
            result.rHd = hd;
            result.rSd = hd;

            if (start.Z.HasValue && end.Z.HasValue)
            {
                double vd = end.Z - start.Z;
                result.rVd = vd;
                result.rSd = Math.Sqrt(hd * hd + vd * vd);

                double grade = (hd < Epsilon) ? GradeOutOfRange * Math.Sign(vd) : 100.0 * vd / hd;
                result.rVp = (Math.Abs(grade) > 100.0) ? GradeOutOfRange * Math.Sign(grade) : grade;

                double ratio = (Math.Abs(vd) < Epsilon) ? RatioOutOfRange : hd / vd;
                result.rGd = (Math.Abs(ratio) > 1000.0) ? RatioOutOfRange * Math.Sign(ratio) : ratio;
            }

            if (hd < Epsilon)
            {
                return Status.ErrorZeroLength;
            }

            result.rHa = TurnHAngle(CalcDirAngByCoord(start, end));
            return Status.Normally;
        }

        #endregion

        #region Polygons

        /// <summary>
        /// The plan area of the polygon through the points in order (closed back to the first),
        /// in square metres, always positive. Fewer than three known points give 0.
        /// </summary>
        public static double GetPolygonArea(Coordinate[] points)
        {
            if (points == null || points.Length < 3)
            {
                return 0.0;
            }

            double twice = 0.0;
            for (int i = 0; i < points.Length; i++)
            {
                Coordinate a = points[i];
                Coordinate b = points[(i + 1) % points.Length];
                twice += a.E * b.N - b.E * a.N;
            }

            return Math.Abs(twice) / 2.0;
        }

        /// <summary>
        /// The plan perimeter of the polygon through the points in order, including the closing
        /// side back to the first point, in metres.
        /// </summary>
        public static double GetPolygonLengh2D(Coordinate[] points)
        {
            if (points == null || points.Length < 2)
            {
                return 0.0;
            }

            double length = 0.0;
            for (int i = 0; i < points.Length; i++)
            {
                length += points[i].CalcHorizontalDistance(points[(i + 1) % points.Length]);
            }

            return length;
        }

        #endregion

        #region Helpers

        private static Status CheckCircle(Circle2D circle)
        {
            if (circle == null || !circle.Center.IsExist2D())
            {
                return Status.InvalidCoordinates;
            }

            if (!circle.Radius.HasValue || circle.Radius < Epsilon)
            {
                return Status.ErrorZeroLength;
            }

            return Status.Normally;
        }

        /// <summary>
        /// p1 moved along the unit direction (dirN, dirE) and square to it, rising by grade per
        /// metre along plus height. Unset distances count as 0; no height at p1 gives none.
        /// </summary>
        private static Coordinate Offset(Coordinate p1, double dirN, double dirE, Distance length, Distance width, Distance height, double grade)
        {
            double along = length.HasValue ? (double)length : 0.0;
            double side = width.HasValue ? (double)width : 0.0;
            double up = height.HasValue ? (double)height : 0.0;

            // The right-hand normal of (dirN, dirE) is (-dirE, dirN).
            double n = p1.N + along * dirN - side * dirE;
            double e = p1.E + along * dirE + side * dirN;
            double z = p1.Z.HasValue ? p1.Z + grade * along + up : (double)Distance.DataEmpty;
            return new Coordinate(n, e, z);
        }

        internal static double Cross(double an, double ae, double bn, double be)
        {
            return an * be - ae * bn;
        }

        internal static double Dot(double an, double ae, double bn, double be)
        {
            return an * bn + ae * be;
        }

        private static double Square(double value)
        {
            return value * value;
        }

        #endregion
    }
}
