/*
 * Checks corner cut-offs, polygon areas and value formatting against hand-worked figures. The
 * cut-off tests ask BasicCalc2D for a straight cut or a tangent arc across a right-angled corner
 * at the origin; a helper passes one or two distances and requires success before returning the
 * points. The area tests use a 10 m square whose north edge sits 10 m higher than its south edge,
 * so plan and surface areas differ, with PartLine connections describing how it splits into faces.
 * The format tests pin the exact strings of the AppResources helpers, rounding and padding
 * included.
 */
using System;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using Xunit;
using Status = ObveDex.Mobile.Common.Calculation.BasicCalc2D.Status;

namespace ObveDex.Tests.Common
{
    public class CornerCutOffTests
    {
        // A right-angled corner at the origin; the first side runs north, the second east.
        private static readonly Coordinate[] Corner3 = { C(10, 0), C(0, 0), C(0, 10) };

        /// <summary>
        /// Plan-only point: the height is Distance.DataEmpty.
        /// </summary>
        private static Coordinate C(double n, double e)
        {
            return new Coordinate(n, e, Distance.DataEmpty);
        }

        private static Coordinate[] Line(CornerCutOffLineType type, Coordinate[] points, params double[] d)
        {
            CornerCutOffLineResult r = new CornerCutOffLineResult();
            // A missing second value becomes Distance.DataEmpty, so Length and Perpendicular pass
            // one distance and PointDistance two.
            Distance[] prms = { d[0], d.Length > 1 ? d[1] : (double)Distance.DataEmpty };
            // Success is asserted here so that each case only checks the returned points.
            Assert.Equal(Status.Normally, BasicCalc2D.CalcCornerCutOffLine(type, prms, points, ref r));
            return r.CornerCutOffPtArray;
        }

        [Fact]
        public void Line_ByLengthPerpendicularAndPointDistance()
        {
            // A cut of length 3√2 across a right angle is the hypotenuse of an isosceles triangle
            // with legs 3, so it meets each side 3 m from the corner.
            Coordinate[] p = Line(CornerCutOffLineType.Length, Corner3, 3 * Math.Sqrt(2));
            IntersectionTests.Near(3, 0, p[0]);
            IntersectionTests.Near(0, 3, p[1]);

            // For that same cut the perpendicular from the corner is 3/√2, half the hypotenuse, so
            // the first point is again 3 m up the first side.
            p = Line(CornerCutOffLineType.Perpendicular, Corner3, 3 / Math.Sqrt(2));
            IntersectionTests.Near(3, 0, p[0]);

            // PointDistance takes a separate distance for each side: 2 along the first (north) and
            // 4 along the second (east).
            p = Line(CornerCutOffLineType.PointDistance, Corner3, 2, 4);
            IntersectionTests.Near(2, 0, p[0]);
            IntersectionTests.Near(0, 4, p[1]);

            // Four points: the corner is where P1-P2 and P3-P4 cross.
            p = Line(CornerCutOffLineType.PointDistance, new[] { C(10, 0), C(5, 0), C(0, 5), C(0, 10) }, 2, 4);
            // The crossing is the origin, so the distances count from there rather than from P2 or
            // P3, giving the same points as the three-point corner.
            IntersectionTests.Near(2, 0, p[0]);
            IntersectionTests.Near(0, 4, p[1]);
        }

        [Fact]
        public void Line_RejectsBadCorners()
        {
            CornerCutOffLineResult r = new CornerCutOffLineResult();
            Distance[] prms = { 2, 2 };
            // First and third points coincide.
            Assert.Equal(Status.TheSameCoords, BasicCalc2D.CalcCornerCutOffLine(CornerCutOffLineType.Length, prms, new[] { C(1, 0), C(0, 0), C(1, 0) }, ref r));
            // Both sides lie on one straight line, so there is no corner to cut.
            Assert.Equal(Status.NoCrossingPoint, BasicCalc2D.CalcCornerCutOffLine(CornerCutOffLineType.Length, prms, new[] { C(10, 0), C(0, 0), C(-10, 0) }, ref r));
            // P1-P2 runs along E = 0 and P3-P4 along E = 5; they are parallel and never meet.
            Assert.Equal(Status.NoCrossingPoint, BasicCalc2D.CalcCornerCutOffLine(CornerCutOffLineType.Length, prms, new[] { C(10, 0), C(5, 0), C(10, 5), C(5, 5) }, ref r));
            // The valid four-point lines with P1 and P2 swapped: a first side whose P1 is nearer
            // the crossing than its P2 is rejected.
            Assert.Equal(Status.PointArrayOrderInvalidity, BasicCalc2D.CalcCornerCutOffLine(CornerCutOffLineType.Length, prms, new[] { C(5, 0), C(10, 0), C(0, 5), C(0, 10) }, ref r));
            // Zero distances give InvalidCoordinates.
            Assert.Equal(Status.InvalidCoordinates, BasicCalc2D.CalcCornerCutOffLine(CornerCutOffLineType.Length, new Distance[] { 0, 0 }, Corner3, ref r));
        }

        [Fact]
        public void Curve_IsTangentArcDividedEvenly()
        {
            CornerCutOffCurveResult r = new CornerCutOffCurveResult();
            // Radius 3 in a right angle puts the tangent points 3 m from the corner; the 2 splits
            // the arc into two parts, giving three points.
            Assert.Equal(Status.Normally, BasicCalc2D.CalcCornerCutOffCurve(CornerCutOffCurveType.Radius, 3, 2, Corner3, ref r));
            Assert.Equal(3, r.CornerCutOffPtArray.Length);
            IntersectionTests.Near(3, 0, r.CornerCutOffPtArray[0]);
            // The arc's centre is (3, 3) and its midpoint lies 3 m from it towards the corner: 3 −
            // 3/√2 on each axis.
            IntersectionTests.Near(3 - 3 / Math.Sqrt(2), 3 - 3 / Math.Sqrt(2), r.CornerCutOffPtArray[1]);
            IntersectionTests.Near(0, 3, r.CornerCutOffPtArray[2]);

            // By chord length: the same tangent points as the straight cut of that length.
            Assert.Equal(Status.Normally, BasicCalc2D.CalcCornerCutOffCurve(CornerCutOffCurveType.Length, 3 * Math.Sqrt(2), 1, Corner3, ref r));
            // With one division only the two tangent points remain, so index 1 is the end on the
            // east side.
            IntersectionTests.Near(0, 3, r.CornerCutOffPtArray[1]);
        }
    }

    public class PolygonAreaTests
    {
        private static readonly Coordinate[] Square =
        {
            new Coordinate(0, 0, 0), new Coordinate(10, 0, 10), new Coordinate(10, 10, 10), new Coordinate(0, 10, 0),
        };

        private static PartLine Part(int a, int b)
        {
            // Connections join corners of Square by index and share its Coordinate objects.
            return new PartLine { startPt = Square[a], endPt = Square[b] };
        }

        [Fact]
        public void PlanAreaAndPerimeter()
        {
            // Plan area ignores height, 10 × 10, and the perimeter is 4 × 10.
            Assert.Equal(100.0, BasicCalc2D.GetPolygonArea(Square), 9);
            Assert.Equal(40.0, BasicCalc2D.GetPolygonLengh2D(Square), 9);
            // Ordered 0, 2, 1, 3 the corners make a bow-tie whose edges cross; in order they do
            // not.
            Assert.True(BasicCalc3D.HaveACrossPnt(new[] { Square[0], Square[2], Square[1], Square[3] }));
            Assert.False(BasicCalc3D.HaveACrossPnt(Square));
        }

        [Fact]
        public void SurfaceArea_OfSlopeWithConnections()
        {
            // The square rises 1 m per metre northwards: its surface is 100 * sqrt(2).
            PolygonArea3DResult r = new PolygonArea3DResult();
            // The four edges plus diagonal 0-2 split the slope into two triangles.
            PartLine[] parts = { Part(0, 1), Part(1, 2), Part(2, 3), Part(3, 0), Part(0, 2) };
            Assert.Equal(PolygonAreaStatus.Success, BasicCalc3D.GetPolygonArea(Square, parts, true, ref r));
            // Each north-running edge climbs 10 m over 10 m, so its slope length is 10√2; across
            // 10 m of width that gives 100√2, about 141.42.
            Assert.Equal(100 * Math.Sqrt(2), (double)r.PolygonArea, 6);

            // Both diagonals cross; an unfinished connection fails only the final calculation.
            Assert.Equal(PolygonAreaStatus.LinesCross, BasicCalc3D.GetPolygonArea(Square, new[] { Part(0, 2), Part(1, 3) }, true, ref r));
            // An end built with the parameterless constructor is what leaves this connection
            // unfinished.
            PartLine open = new PartLine { startPt = Square[0], endPt = new Coordinate() };
            Assert.Equal(PolygonAreaStatus.Success, BasicCalc3D.GetPolygonArea(Square, new[] { open }, false, ref r));
            Assert.Equal(PolygonAreaStatus.InvalidConnection, BasicCalc3D.GetPolygonArea(Square, new[] { open }, true, ref r));
        }
    }

    public class FormatTests
    {
        [Fact]
        public void Angles_AreDegreesMinutesSeconds()
        {
            // The formatters take radians; this converts degrees.
            double deg = Math.PI / 180;
            // Minutes and seconds are zero-padded to two digits.
            Assert.Equal("123°04'05\"", AppResources.ToStringAngle((123 + 4 / 60.0 + 5 / 3600.0) * deg));
            // 59.99999° is 59°59'59.964", which rounds to 60 seconds and carries up to a full
            // 60°00'00".
            Assert.Equal("60°00'00\"", AppResources.ToStringAngle(59.99999 * deg));
            // ToStringAngleMax pads the degrees to three characters with spaces and keeps tenths
            // of a second.
            Assert.Equal("  5°04'05.3\"", AppResources.ToStringAngleMax((5 + 4 / 60.0 + 5.3 / 3600.0) * deg));
            Assert.Equal(string.Empty, AppResources.ToStringAngle(Angle.DataEmpty));
        }

        [Fact]
        public void DistancesAreasAndGrades()
        {
            // Distances default to three decimals with a metre unit; 12.3456 rounds to 12.346.
            Assert.Equal("12.346 m", AppResources.ToString((Distance)12.3456));
            // With 0.001 and false the value keeps three decimals and carries no unit.
            Assert.Equal("2.500", AppResources.ToString((Distance)2.5, 0.001, false));
            Assert.Equal("100.000", AppResources.ToStringArea((Distance)100, false));
            // Percentage with two decimals: 12.346 becomes 12.35%.
            Assert.Equal("12.35%", AppResources.ToString_rVp(12.346));
            // Grade is written as 1 : n with three decimals.
            Assert.Equal("1 : 10.000", AppResources.ToString_rGd((Distance)10));
            // These two checks require only that 101 for the percentage and 1001 for the grade are
            // not written out as such.
            Assert.DoesNotContain("101", AppResources.ToString_rVp((double)(Distance)101));
            Assert.DoesNotContain("1001", AppResources.ToString_rGd((Distance)1001));
        }
    }
}
