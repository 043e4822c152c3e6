/*
 * Tests the plane intersection, offset and angle routines of BasicCalc2D with small hand-checked
 * figures. Coordinates are (north, east); C builds plan-only points and Near compares both axes to
 * six decimals, and both are internal so other test classes reuse them. Each routine fills an out
 * or ref point and returns a Status that tells a result from a parallel, coincident or degenerate
 * input. The failure cases also check that the point left behind has no 2D position, so it cannot
 * be mistaken for a result.
 */
using System;
using ObveDex.Mobile;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using Xunit;
using Status = ObveDex.Mobile.Common.Calculation.BasicCalc2D.Status;

namespace ObveDex.Tests.Common
{
    public class IntersectionTests
    {
        internal static Coordinate C(double n, double e)
        {
            return new Coordinate(n, e, Distance.DataEmpty);
        }

        /// <summary>
        /// Precision 6 compares after rounding to six decimals, enough for results that involve
        /// square roots.
        /// </summary>
        internal static void Near(double n, double e, Coordinate c)
        {
            Assert.Equal(n, (double)c.N, 6);
            Assert.Equal(e, (double)c.E, 6);
        }

        [Fact]
        public void LineLine_CrossingParallelAndSameLine()
        {
            Coordinate p = null;
            // The two diagonals of a 10 × 10 square meet at its centre.
            Assert.Equal(Status.Normally, BasicCalc2D.GetIntersect4p(C(0, 0), C(10, 10), C(0, 10), C(10, 0), ref p));
            Near(5, 5, p);

            Assert.Equal(Status.MessageAngZero, BasicCalc2D.GetIntersect4p(C(0, 0), C(10, 0), C(0, 5), C(10, 5), ref p));
            Assert.False(p.IsExist2D());
            // Both segments lie on the same line.
            Assert.Equal(Status.ErrorConeside0, BasicCalc2D.GetIntersect4p(C(0, 0), C(10, 0), C(20, 0), C(30, 0), ref p));
            // A first line whose ends coincide has no direction.
            Assert.Equal(Status.ErrorLine1Zero, BasicCalc2D.GetIntersect4p(C(1, 1), C(1, 1), C(0, 5), C(10, 5), ref p));
        }

        [Fact]
        public void LineByAzimuthWithOffset_IsShiftedRightAndTurned()
        {
            // Due north through the origin, moved 2 m to the right (east).
            Line2D north = new Line2D(C(0, 0), (Angle)0.0, Angle.DataEmpty, (Distance)2.0);
            Coordinate foot = null;
            // The foot of the perpendicular from (7, 9) onto the line E = 2 is (7, 2).
            Assert.Equal(Status.Normally, BasicCalc2D.GetIntersectPT(north, C(7, 9), ref foot));
            Near(7, 2, foot);

            // Turned by 90 degrees the same line runs east through (0, 2).
            Line2D east = new Line2D(C(0, 0), (Angle)0.0, (Angle)(Math.PI / 2), (Distance)2.0);
            Coordinate p;
            // The turned line is N = 0, so it meets the north-running line E = 5 at (0, 5).
            Assert.Equal(Status.Normally, BasicCalc2D.GetIntersect2L(east, new Line2D(C(0, 5), C(10, 5)), out p));
            Near(0, 5, p);
        }

        [Fact]
        public void LineCircle_TwoPointsTangentAndMiss()
        {
            Coordinate[] p = new Coordinate[2];
            Line2D line = new Line2D(C(-10, 0), C(10, 0));
            // The centre lies 3 m off the line and the radius is 5, so the half-chord is √(25 − 9)
            // = 4: points at N = −4 and 4, in the line's direction.
            Assert.Equal(Status.Normally, BasicCalc2D.GetIntersectLC(line, new Circle2D(C(0, 3), 5), ref p));
            Near(-4, 0, p[0]);
            Near(4, 0, p[1]);

            // With the centre exactly 5 m off there is one tangent point, and the second slot is
            // left with no position.
            Assert.Equal(Status.Normally, BasicCalc2D.GetIntersectLC(line, new Circle2D(C(0, 5), 5), ref p));
            Near(0, 0, p[0]);
            Assert.False(p[1].IsExist2D());

            // 6 m off with radius 5 misses, and the first slot is cleared.
            Assert.Equal(Status.ErrorNoCross, BasicCalc2D.GetIntersectLC(line, new Circle2D(C(0, 6), 5), ref p));
            Assert.False(p[0].IsExist2D());
            // A zero radius is reported as ErrorZeroLength although the circle would miss anyway.
            Assert.Equal(Status.ErrorZeroLength, BasicCalc2D.GetIntersectLC(line, new Circle2D(C(0, 6), 0), ref p));
        }

        [Fact]
        public void CircleCircle_TwoPointsApartInsideAndConcentric()
        {
            Coordinate[] p = new Coordinate[2];
            // Centres 8 apart with radii 5 put the chord at N = 4 with half-chord √(25 − 16) = 3.
            Assert.Equal(Status.Normally, BasicCalc2D.GetIntersectCC(new Circle2D(C(0, 0), 5), new Circle2D(C(8, 0), 5), ref p));
            Near(4, 3, p[0]);   // right of the line from the first centre to the second
            Near(4, -3, p[1]);

            // 11 apart is more than 5 + 5, and 1 apart is less than 5 − 2 (one circle inside the
            // other); both give ErrorNoCross.
            Assert.Equal(Status.ErrorNoCross, BasicCalc2D.GetIntersectCC(new Circle2D(C(0, 0), 5), new Circle2D(C(11, 0), 5), ref p));
            Assert.Equal(Status.ErrorNoCross, BasicCalc2D.GetIntersectCC(new Circle2D(C(0, 0), 5), new Circle2D(C(1, 0), 2), ref p));
            // Same centre gives ErrorConeside0 instead, and p[0] is cleared.
            Assert.Equal(Status.ErrorConeside0, BasicCalc2D.GetIntersectCC(new Circle2D(C(0, 0), 5), new Circle2D(C(0, 0), 3), ref p));
            Assert.False(p[0].IsExist2D());
        }
    }

    public class OffsetTests
    {
        [Fact]
        public void OffsetFromTwoPoints_FollowsGradeAndGoesRight()
        {
            Coordinate p = null;
            // 5 m along the 10 → 20 grade is Z 15 and the last argument adds 1, giving 16; 2 m
            // right of a north-running line is E = 2.
            Status s = BasicCalc2D.GetCoordFromOffset(new Coordinate(0, 0, 10), new Coordinate(10, 0, 20), 5, 2, 1, ref p);
            Assert.Equal(Status.Normally, s);
            IntersectionTests.Near(5, 2, p);
            Assert.Equal(16.0, (double)p.Z, 6);

            // Points with the same plan position give no direction, whatever their heights.
            Assert.Equal(Status.ErrorZeroLength, BasicCalc2D.GetCoordFromOffset(new Coordinate(1, 1, 0), new Coordinate(1, 1, 5), 5, 2, 1, ref p));
        }

        [Fact]
        public void AzimuthInputs_AreTurnedBeforeUse()
        {
            // Azimuth 90 degrees (east), turned as CogoData does for HA input.
            Coordinate p = null;
            // Only the position is checked here: after TurnHAngle, 90° points east, so 5 m gives
            // (0, 5).
            BasicCalc2D.GetCoordFromOffset(new Coordinate(0, 0, 0), BasicCalc2D.TurnHAngle(Math.PI / 2), 5, 0, 0, ref p);
            IntersectionTests.Near(0, 5, p);

            AngleDist ad = new AngleDist { HaVal = Math.PI / 2, HdVal = 5, VdVal = 2 };
            // HA 90° from the backsight direction north lands 5 m east at (0, 5); VD 2 on top of
            // the station height 1 gives Z 3.
            Assert.Equal(Status.Normally, BasicCalc2D.GetCoordFromAngDist(new Coordinate(0, 0, 1), new Coordinate(10, 0, 1), ad, ref p));
            IntersectionTests.Near(0, 5, p);
            Assert.Equal(3.0, (double)p.Z, 6);
        }

        [Fact]
        public void AngleBetweenPointsAndRdm()
        {
            Angle ha = default(Angle);
            Distance hd1 = default(Distance), hd2 = default(Distance);
            // Clockwise at P1 from P2 (north) to P3 (4 m west) is 270°, i.e. 1.5π; hd2 is the
            // length P1–P3.
            BasicCalc2D.GetAngleDistFromCoord(new Coordinate(0, 0, 0), new Coordinate(10, 0, 0), new Coordinate(0, -4, 0), ref ha, ref hd1, ref hd2);
            Assert.Equal(1.5 * Math.PI, (double)ha, 9);   // clockwise from P2 to P3
            Assert.Equal(4.0, (double)hd2, 9);

            RdmResult r;
            // From (0,0,0) to (0,10,1) is 10 m east and 1 m up: slope √101, grade 10 % and 1 : 10,
            // and TurnHAngle brings the raw azimuth back to π/2.
            Assert.Equal(Status.Normally, BasicCalc2D.CalcRdmMain(new Coordinate(0, 0, 0), new Coordinate(0, 10, 1), out r));
            Assert.Equal(Math.Sqrt(101), (double)r.rSd, 9);
            Assert.Equal(10.0, r.rVp, 9);
            Assert.Equal(10.0, (double)r.rGd, 9);
            Assert.Equal(Math.PI / 2, (double)BasicCalc2D.TurnHAngle(r.rHa), 9);

            // No horizontal length gives ErrorZeroLength, even with a height difference.
            Assert.Equal(Status.ErrorZeroLength, BasicCalc2D.CalcRdmMain(new Coordinate(0, 0, 0), new Coordinate(0, 0, 1), out r));
        }
    }
}
