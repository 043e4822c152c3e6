/*
 * xUnit tests of a job folder through DataCenter. They cover points saved and reloaded, log
 * records and their text layout, station set-up with a computed target, and the job checks'
 * messages. Each test instance gets its own folder under the temp path, removed in Dispose, so the
 * tests do not share files.
 */
using System;
using System.IO;
using ObveDex.Mobile;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Log;
using Xunit;

namespace ObveDex.Tests.App
{
    public class JobTests : IDisposable
    {
        private readonly string _job = Path.Combine(Path.GetTempPath(), "job-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_job)) Directory.Delete(_job, true);
        }

        private static double Rad(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        [Fact]
        public void APointSavedInAJobIsFoundAfterTheJobIsOpenedAnew()
        {
            Directory.CreateDirectory(_job);
            // The file holds a comment line, point A with a Z, and point B with an empty Z. The
            // added point C therefore becomes the third point and is given id 3.
            File.WriteAllText(Path.Combine(_job, "points.csv"), "# hand-written\nA,100,200,10\nB,150.5,250,\n");
            DataCenter job = new DataCenter(_job);
            SurveyCoordinate c = new SurveyCoordinate(1.25, -2.5, 3) { PointName = "C" };
            Assert.Equal(3, job.AddPoint(c));

            DataCenter reopened = new DataCenter(_job);
            Assert.Equal(3, reopened.Points.Count);
            SurveyCoordinate found = reopened.FindPoint("C");
            Assert.Equal(3, found.CoordID);
            Assert.True(found.Equals(c));
            Assert.False(reopened.FindPoint("B").Coordinate.Z.HasValue);
            // GetPoint takes ids starting at 1, so id 1 returns the first loaded point, the very
            // same object.
            Assert.Same(reopened.Points[0], reopened.GetPoint(1));
            Assert.Null(reopened.FindPoint("D"));
        }

        [Fact]
        public void ALogRecordIsWrittenWithItsAttributes()
        {
            DataCenter job = new DataCenter(_job);
            LogRecord log = new LogRecord(job.LogWriter, job.CurrentStation);
            log.LogStart(TagNo.CO_AREA);
            log.LogOutValue(AtrNo.LENGTH, (Distance)12.5);
            log.LogOutValue<string>(AtrNo.FREE_TEXT, "memo");
            log.LogOutCoordP1(new SurveyCoordinate(1, 2, 3) { PointName = "P" }, false);
            log.LogStart(TagNo.CO_AREA_POINT);
            log.LogChildCalArea("Q", new Coordinate(4, 5, 6));
            log.LogEnd();
            log.LogEnd();

            string[] lines = File.ReadAllLines(Path.Combine(_job, "log.txt"));
            Assert.StartsWith("[CO_AREA] ", lines[0]);
            // Each nesting level adds two spaces of indent, and distances carry three decimals.
            // With false, only N and E of P1 are written.
            Assert.Equal(new[] { "  LENGTH=12.500", "  FREE_TEXT=memo", "  P1=P,1.000,2.000" }, new[] { lines[1], lines[2], lines[3] });
            Assert.StartsWith("  [CO_AREA_POINT] ", lines[4]);
            Assert.Equal(new[] { "    Point=Q,4.000,5.000,6.000", "  [End]", "[End]" }, new[] { lines[5], lines[6], lines[7] });
        }

        [Fact]
        public void AnObservationFromASetUpStationGivesTheTargetCoordinate()
        {
            DataCenter job = new DataCenter(_job);
            Station station = job.CurrentStation;
            Assert.True(station.IsPureNotSetupDone);
            station.SetInstrumentCoordinate(new Coordinate(100, 200, 50));
            station.SetInstrumentHeight(1.5);
            // A backsight angle of 90° combined with a reading of 30° points the shot at 120°.
            station.SetBackSightAngle(Rad(90));
            station.SetSetupDone(true);
            job.SaveStation();

            // 30 degrees from the backsight direction (east), 60 m along a zenith angle of 60 degrees.
            TSRawData raw = new TSRawData() { HorizontalAngle = Rad(30), VerticalAngle = Rad(60), SlopeDistance = 60, TargetHeight = 2 };
            // A fresh DataCenter reads the station back from disk, so this line also checks
            // SaveStation.
            Coordinate target = new DataCenter(_job).CurrentStation.GetTargetCoordinate(raw);
            // A horizontal distance of 60 sin 60° ≈ 51.96 m gives N ≈ 100 − 25.98 = 74.02 and E ≈
            // 200 + 45.00 = 245.00. The height is 50 + 1.5 + 60 cos 60° − 2 = 79.5.
            double hd = 60 * Math.Sin(Rad(60));
            Assert.Equal(100 + hd * Math.Cos(Rad(120)), (double)target.N, 6);
            Assert.Equal(200 + hd * Math.Sin(Rad(120)), (double)target.E, 6);
            Assert.Equal(50 + 1.5 + 30 - 2, (double)target.Z, 6);
        }

        [Fact]
        public void WithNoJobOrNoRoadTheCheckTellsTheUserAndAnswersFalse()
        {
            bool answer = true;
            // A null job fails the job check, while a new job passes it but fails the road check.
            // Dialogs.Dismiss must report 1 for each failure.
            Assert.Equal(1, Dialogs.Dismiss(() => answer = new JobManagerTool(null).CheckSelected_JobInfo()));
            Assert.False(answer);

            JobManagerTool tool = new JobManagerTool(new DataCenter(_job));
            Assert.Equal(1, Dialogs.Dismiss(() => answer = tool.CheckSelected_JobRoad()));
            Assert.False(answer);
            Assert.True(tool.CheckSelected_JobInfo());
        }
    }
}
