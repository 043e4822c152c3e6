using System;
using System.IO;
using ObveDex.Mobile;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.RoadManager;
using Xunit;

namespace ObveDex.Tests.Road
{
    /// <summary>
    /// A road from station 100: 100 m due north from (1000, 2000), then a quarter circle of radius
    /// 50 turning right (clockwise) about (1100, 2050) to (1150, 2050), heading east at EP.
    /// </summary>
    public class RoadCalcTests : IDisposable
    {
        private const string Road =
            "<?xml version=\"1.0\"?>\n" +
            "<LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\" version=\"1.2\">\n" +
            "  <Alignments>\n" +
            "    <Alignment name=\"R1\" staStart=\"100\">\n" +
            "      <CoordGeom>\n" +
            "        <Line><Start>1000 2000</Start><End>1100 2000</End></Line>\n" +
            "        <Curve rot=\"cw\" radius=\"50\"><Start>1100 2000</Start><Center>1100 2050</Center><End>1150 2050</End></Curve>\n" +
            "      </CoordGeom>\n" +
            "    </Alignment>\n" +
            "  </Alignments>\n" +
            "</LandXML>\n";

        private static readonly double ArcStart = 200.0;
        private static readonly double EndStation = 200.0 + 25.0 * Math.PI;

        private readonly string _job = Path.Combine(Path.GetTempPath(), "road-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_job)) Directory.Delete(_job, true);
        }

        private DataCenter Job(string road, string points = null)
        {
            Directory.CreateDirectory(_job);
            if (road != null) File.WriteAllText(Path.Combine(_job, DataCenter.RoadFile), road);
            if (points != null) File.WriteAllText(Path.Combine(_job, "points.csv"), points);
            return new DataCenter(_job);
        }

        /// <summary>A point at the angle (degrees, from east, counterclockwise) and distance from the arc's centre.</summary>
        private static Coordinate BesideArc(double degrees, double radius)
        {
            double a = degrees * Math.PI / 180.0;
            return new Coordinate(1100 + radius * Math.Sin(a), 2050 + radius * Math.Cos(a), 12.5);
        }

        private static void AssertBack(DataCenter job, RoadPosition pos, Coordinate point)
        {
            RoadPosition back = RoadCalc.CalcCoordinate(job, pos.CumulativeDist, pos.OffsetDist);
            Assert.Equal((double)point.N, (double)back.OffsetCoord.N, 6);
            Assert.Equal((double)point.E, (double)back.OffsetCoord.E, 6);
            Assert.Equal((double)pos.CenterCoord.N, (double)back.CenterCoord.N, 6);
            Assert.Equal((double)pos.CenterCoord.E, (double)back.CenterCoord.E, 6);
        }

        [Theory]
        [InlineData(1030.0, 2004.0, 130.0, 4.0)]    // right of the line
        [InlineData(1060.0, 1997.0, 160.0, -3.0)]   // left of the line
        public void APointBesideTheLineHasItsStationAndWidthAndIsGivenBack(double n, double e, double station, double width)
        {
            DataCenter job = Job(Road);
            Coordinate point = new Coordinate(n, e, 12.5);
            RoadPosition pos = RoadCalc.CalcAsBuilt(job, point, 100.0, EndStation, true);

            Assert.Equal(station, (double)pos.CumulativeDist, 6);
            Assert.Equal(width, (double)pos.OffsetDist, 6);
            Assert.Equal(n, (double)pos.CenterCoord.N, 6);
            Assert.Equal(2000.0, (double)pos.CenterCoord.E, 6);
            Assert.Equal(12.5, (double)pos.OffsetCoord.Z, 6);
            Assert.Equal(RoadCalc.StationName(station), pos.Name);
            AssertBack(job, pos, point);
        }

        [Theory]
        [InlineData(45.0, 5.0)]     // inside a right-hand curve: right
        [InlineData(57.0, -7.0)]    // outside: left
        public void APointBesideTheArcHasItsStationAndWidthAndIsGivenBack(double fromCentre, double width)
        {
            DataCenter job = Job(Road);
            Coordinate point = BesideArc(135.0, fromCentre);
            RoadPosition pos = RoadCalc.CalcAsBuilt(job, point, 100.0, EndStation, true);

            Assert.Equal(ArcStart + 50.0 * Math.PI / 4.0, (double)pos.CumulativeDist, 6);
            Assert.Equal(width, (double)pos.OffsetDist, 6);
            Coordinate foot = BesideArc(135.0, 50.0);
            Assert.Equal((double)foot.N, (double)pos.CenterCoord.N, 6);
            Assert.Equal((double)foot.E, (double)pos.CenterCoord.E, 6);
            AssertBack(job, pos, point);
        }

        [Fact]
        public void APointBeforeBPOrPastEPIsRefusedWithAMessage()
        {
            DataCenter job = Job(Road);
            RoadPosition pos = new RoadPosition();
            Assert.Equal(1, Dialogs.Dismiss(() => pos = RoadCalc.CalcAsBuilt(job, new Coordinate(990, 2001, 0), 100.0, EndStation, true)));
            Assert.Null(pos);
            pos = new RoadPosition();
            Assert.Equal(1, Dialogs.Dismiss(() => pos = RoadCalc.CalcAsBuilt(job, new Coordinate(1151, 2060, 0), 100.0, EndStation, true)));
            Assert.Null(pos);

            // BP and EP narrower than the road: a point beside the road but outside them is refused too.
            Assert.Equal(1, Dialogs.Dismiss(() => pos = RoadCalc.CalcAsBuilt(job, new Coordinate(1030, 2004, 0), 150.0, EndStation, true)));
            Assert.Null(pos);
            Assert.Equal(0, Dialogs.Dismiss(() => pos = RoadCalc.CalcAsBuilt(job, new Coordinate(1030, 2004, 0), 150.0, EndStation, false)));
            Assert.Null(pos);

            Assert.Throws<RoadCalcException>(() => RoadCalc.CalcCoordinate(job, 99.0, 0.0));
            Assert.Throws<RoadCalcException>(() => RoadCalc.CalcCoordinate(job, EndStation + 0.01, 2.0));
        }

        [Fact]
        public void BPAndEPAreTheEndsOfTheCentreLineAndAJobPointThereStandsForOne()
        {
            DataCenter job = Job(Road, "A,1000.0004,2000,50\n");
            BaseCalcAsBuildModule module = new BaseCalcAsBuildModule(job);
            Assert.True(module.FindDefaultBPEP());

            Assert.Equal("A", module.CoordBP.PointName);
            Assert.Equal(1, module.CoordBP.CoordID);
            Assert.Equal(50.0, (double)module.CoordBP.Coordinate.Z, 6);
            Assert.Equal("EP", module.CoordEP.PointName);
            Assert.Equal(1150.0, (double)module.CoordEP.Coordinate.N, 6);
            Assert.Equal(2050.0, (double)module.CoordEP.Coordinate.E, 6);
            Assert.Equal(100.0, (double)module.CumulativeBP, 6);
            Assert.Equal(EndStation, (double)module.CumulativeEP, 6);
        }

        [Fact]
        public void ACentreNameIsAStationOrAJobPointBesideTheRoad()
        {
            DataCenter job = Job(Road, "C,1040,2003,7.25\n");
            RoadPosition pos = null;

            Assert.True(RoadCalc.CalcRoadPosition(job, RoadCalc.TypeSelect.Center, "0+230.000", "Not calculated.", ref pos));
            Assert.Equal(230.0, (double)pos.CumulativeDist, 6);
            Coordinate onArc = BesideArc(180.0 - 30.0 / 50.0 * 180.0 / Math.PI, 50.0);
            Assert.Equal((double)onArc.N, (double)pos.CenterCoord.N, 6);
            Assert.Equal((double)onArc.E, (double)pos.CenterCoord.E, 6);
            Assert.False(pos.CenterCoord.Z.HasValue);

            Assert.True(RoadCalc.CalcRoadPosition(job, RoadCalc.TypeSelect.Center, "C", "Not calculated.", ref pos));
            Assert.Equal(140.0, (double)pos.CumulativeDist, 6);
            Assert.Equal("0+140.000", pos.Name);
            Assert.Equal(2000.0, (double)pos.CenterCoord.E, 6);
            Assert.Equal(7.25, (double)pos.CenterCoord.Z, 6);

            RoadPosition kept = pos;
            bool answer = true;
            Assert.Equal(1, Dialogs.Dismiss(() => answer = RoadCalc.CalcRoadPosition(job, RoadCalc.TypeSelect.Center, "1+000.000", "Not calculated.", ref pos)));
            Assert.False(answer);
            Assert.Equal(1, Dialogs.Dismiss(() => answer = RoadCalc.CalcRoadPosition(job, RoadCalc.TypeSelect.Center, "nowhere", "Not calculated.", ref pos)));
            Assert.False(answer);
            Assert.Same(kept, pos);
        }

        [Fact]
        public void OnlyAJobWithAReadableCentreLineHasARoad()
        {
            DataCenter job = Job(null);
            JobManagerTool tool = new JobManagerTool(job);
            bool answer = true;
            Assert.Equal(1, Dialogs.Dismiss(() => answer = tool.CheckSelected_JobRoad()));
            Assert.False(answer);

            foreach (string bad in new[]
            {
                "not xml",
                Road.Replace("<Line>", "<Spiral>").Replace("</Line>", "</Spiral>"),
                Road.Replace("<Start>1100 2000</Start><Center>", "<Start>1100 2001</Start><Center>"),
                Road.Replace("rot=\"cw\" ", string.Empty),
            })
            {
                File.WriteAllText(job.GetPath(DataCenter.RoadFile), bad);
                answer = true;
                Assert.Equal(1, Dialogs.Dismiss(() => answer = tool.CheckSelected_JobRoad()));
                Assert.False(answer);
            }

            File.WriteAllText(job.GetPath(DataCenter.RoadFile), Road);
            Assert.Equal(0, Dialogs.Dismiss(() => answer = tool.CheckSelected_JobRoad()));
            Assert.True(answer);
        }
    }
}
