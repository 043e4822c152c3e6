/*
 * Tests the corner cut-off stakeout. Some tests work directly on a CornerCutData built by Corner()
 * around a square corner: CalcStakeOutCorner is called, and the stake points in StakeoutInfoList
 * are compared. Others run the corner-cut menu pages with measured points: Observations queues the
 * instrument readings, and Dialogs.Run steps through the setting, measuring and station set-up
 * pages. Those tests then check station.txt or the result list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.Modules
{
    public class StakeoutCornerTests : ModulePages
    {
        /// <summary>
        /// A square corner at (1000, 1000): P1 to the east, P2 the corner, P3 to the north.
        /// </summary>
        private CornerCutData Corner()
        {
            CornerCutData data = new CornerCutData();
            data.DataCenter = this.Data.AppInstanceData.DataCenter;
            data.PointNumDefinition = PointNumDefinition.Point3Definition;
            data.CoordP1 = new SurveyCoordinate(1000, 1030, 10);
            data.CoordP2 = new SurveyCoordinate(1000, 1000, 10);
            data.CoordP3 = new SurveyCoordinate(1030, 1000, 10);
            return data;
        }

        private static double[] Points(CornerCutData data)
        {
            // The N, E pairs of all stake points are flattened into one array, rounded to
            // millimetres, so tests can compare them as plain numbers.
            return data.StakeoutInfoList.SelectMany(x => new[] { Math.Round(x.StakeoutCoordinate.Coordinate.N, 3), Math.Round(x.StakeoutCoordinate.Coordinate.E, 3) }).ToArray();
        }

        [Fact]
        public void AStationSetUpForMeasuredPointsTakesAnIdThatTheJobsRawDataHaveNotUsed()
        {
            // An earlier session recorded from station 1; the job's station is again one never set up.
            string job = Path.Combine(this.Folder, "JOB");
            // ST and BS are the known points for a station set-up. raw.csv already holds a record
            // whose first field is 1.
            File.WriteAllText(Path.Combine(job, "points.csv"), "ST,1000,2000,50\nBS,1100,2000,50\n");
            File.WriteAllText(Path.Combine(job, "raw.csv"), "1,P1,0,90,30,0\n");
            this.Data = Program.CreateAppMainData(job);
            // One reading is queued for the single measurement taken from P1's button.
            this.Observations("0 90 30");
            AppMenuItem cornerCut = this.Data.RootModule[1][0].AppMenu[0];
            Dialogs.Run(() => cornerCut.ExecFunc(this.Data.AppInstanceData),
                () => OK("CornerCutParamSetForm"),
                () => { Control<RadioButton>("CornerCutInitialSettingForm", "radioButton_SV").Checked = true; OK("CornerCutInitialSettingForm"); },
                () => Control<Button>("CornerCutFromSVForm", "button_P1").PerformClick(),
                () => Measure("MeasureForm"),
                () => { Control<ComboBox>("StationSetupForm", "comboBox_Instrument").Text = "BS"; Control<ComboBox>("StationSetupForm", "comboBox_BackSight").Text = "ST"; OK("StationSetupForm"); },
                () => ((BaseFormNextPrev)Page("MeasureForm")).CloseAll(false));

            // raw.csv already uses 1, so the set-up written to station.txt is expected to end in
            // 2.
            Assert.EndsWith(",1,2", File.ReadAllText(Path.Combine(job, "station.txt")).Trim());
        }

        [Fact]
        public void APointMeasuredAgainIsTakenFromItsNewObservation()
        {
            File.WriteAllText(Path.Combine(this.Folder, "JOB", "points.csv"), "BM1,1000,2000,50\nBM2,1100,2000,50\n");
            File.WriteAllText(Path.Combine(this.Folder, "JOB", "station.txt"), "BM1,1000,2000,50,1.5,0,1,1\n");
            this.Data = Program.CreateAppMainData(Path.Combine(this.Folder, "JOB"));
            // From BM1, backsight due north: P1 at (1000, 2050); P2 first at (1030, 2030) by mistake,
            // then on the corner (1050, 2050); P3 at (1050, 2000).
            this.Observations("90 90 50", "45 90 42.4264", "45 90 70.7107", "0 90 50");
            AppMenuItem corner = this.Data.RootModule[1][0].AppMenu[0];
            string[] rows = null;
            Action<string> measure = button => Control<Button>("CornerCutFromSVForm", button).PerformClick();
            Dialogs.Run(() => corner.ExecFunc(this.Data.AppInstanceData),
                () => { Control<ComboBox>("CornerCutParamSetForm", "cmbBox_LineParam1").Text = "2"; OK("CornerCutParamSetForm"); },
                () => { Control<RadioButton>("CornerCutInitialSettingForm", "radioButton_SV").Checked = true; OK("CornerCutInitialSettingForm"); },
                () => measure("button_P1"), () => Measure("MeasureForm"), () => OK("MeasureForm"),
                () => measure("button_P2"), () => Measure("MeasureForm"), () => OK("MeasureForm"),
                () => measure("button_P2"), () => Measure("MeasureForm"), () => OK("MeasureForm"),
                () => measure("button_P3"), () => Measure("MeasureForm"), () => OK("MeasureForm"),
                () => OK("CornerCutFromSVForm"),
                () => rows = Rows(Control<ListView>("CornerCutResultForm", "listView_Result")),
                () => ((BaseFormNextPrev)Page("CornerCutResultForm")).CloseAll(false));

            // Point1 lies on the side from the corner to P1, the half diagonal (1.414 m) from it.
            Assert.Equal(new[] { "N=1048.586 m", "E=2050.000 m" }, rows.Skip(2));
        }

        [Fact]
        public void ALineCutOffOfTwoMetresCutsEachSideByItsHalfDiagonal()
        {
            CornerCutData data = this.Corner();
            data.Style = CornerStyle.Line;
            data.LineStyle = CornerCutOffLineType.Length;
            // The second distance is left empty; only the 2 m length is given.
            data.DistancePrms = new ObveDex.Mobile.Common.Distance[] { 2.0, ObveDex.Mobile.Common.Distance.DataEmpty };

            Assert.Equal(BasicCalc2D.Status.Normally, data.CalcStakeOutCorner());
            double side = Math.Round(Math.Sqrt(2), 3);
            // A 2 m cut across a right angle forms a right triangle with legs of √2 ≈ 1.414,
            // giving (1000, 1001.414) and (1001.414, 1000). Both sides are sorted because the
            // point order is not asserted.
            Assert.Equal(new[] { 1000, 1000 + side, 1000 + side, 1000 }.OrderBy(x => x), Points(data).OrderBy(x => x));
        }

        [Fact]
        public void ACurveCutOffOfRadiusTenRunsFromTangentToTangentThroughTheMiddleOfTheArc()
        {
            CornerCutData data = this.Corner();
            data.Style = CornerStyle.Curve;
            data.CurveStyle = CornerCutOffCurveType.Radius;
            data.DistancePrms = new ObveDex.Mobile.Common.Distance[] { 10.0, ObveDex.Mobile.Common.Distance.DataEmpty };
            // Two divisions give three stake points: one at each tangent and one in the middle.
            data.DivNum = 2;

            Assert.Equal(BasicCalc2D.Status.Normally, data.CalcStakeOutCorner());
            // A radius of 10 puts the centre at (1010, 1010) and the tangent points 10 m from the
            // corner. The arc's midpoint lies at 1010 − 10/√2 ≈ 1002.929 in both N and E.
            double middle = Math.Round(1010 - 10 / Math.Sqrt(2), 3);
            double[] points = Points(data);
            Assert.Equal(6, points.Length);
            Assert.Equal(new[] { middle, middle }, points.Skip(2).Take(2));
            Assert.Equal(new[] { 1000.0, 1000, 1010, 1010 }, new[] { points[0], points[1], points[4], points[5] }.OrderBy(x => x));
            // Each stake point is named by its division number out of the total, from 0/2 to 2/2.
            Assert.Equal(new[] { "0/2", "1/2", "2/2" }, data.StakeoutInfoList.Select(x => x.StakeoutCoordinate.PointName));
        }
    }
}
