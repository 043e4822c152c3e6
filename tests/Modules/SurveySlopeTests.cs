using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.Modules
{
    public class SurveySlopeTests : ModulePages
    {
        private static double Rad(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        [Fact]
        public void MeasuredPointsBecomeCoordinatesAndTheirSlopeIsRecorded()
        {
            File.WriteAllText(Path.Combine(this.Folder, "JOB", "points.csv"), "BM1,1000,2000,50\nBM2,1100,2000,50\n");
            File.WriteAllText(Path.Combine(this.Folder, "JOB", "station.txt"), "BM1,1000,2000,50,1.5,0,1,1\n");
            this.Data = Program.CreateAppMainData(Path.Combine(this.Folder, "JOB"));
            // From BM1 (instrument 1.5 m), backsight BM2 due north: 60 m north level, 60 m east 2.094 m up,
            // 80 m north-east 1.396 m up.
            this.Observations("0 90 60", "90 88 60", "45 89 80", "0 90 10");
            object saveCoordinate = RegistryMgr.GetValue(SurveySlope.RegRoot, "SaveCoordinate", 0);
            RegistryMgr.SetValue(SurveySlope.RegRoot, "SaveCoordinate", 1);
            int questions = -1;
            try
            {
                AppMenuItem slope = this.Data.RootModule[0][1].AppMenu[0];
                Action instrument = () => { Control<ComboBox>("StationSetupForm", "comboBox_Instrument").Text = "BM1"; Control<TextBox>("StationSetupForm", "textBox_Height").Text = "1.5"; };
                Action backsight = () => { Control<ComboBox>("StationSetupForm", "comboBox_BackSight").Text = "BM2"; OK("StationSetupForm"); };
                Dialogs.Run(() => slope.ExecFunc(this.Data.AppInstanceData),
                    () => Control<Button>("SlopeWayForm", "button_First").PerformClick(),
                    instrument, backsight,
                    () => Measure("SlopeMeasureForm"), () => OK("SlopeMeasureForm"), () => OK("BasicMeasureSaveCoordDataForm"),
                    () => Measure("SlopeMeasureForm"), () => OK("SlopeMeasureForm"), () => OK("BasicMeasureSaveCoordDataForm"),
                    () => Measure("SlopeMeasureForm"), () => OK("SlopeMeasureForm"), () => OK("BasicMeasureSaveCoordDataForm"),
                    () => Page("SlopeMeasureForm").ButtonCancel.PerformClick(),
                    () => OK("SlopeWayForm"),
                    () => this.Select("1", "2", "3"),
                    () => OK("SlopeMapForm"),
                    () => OK("SlopeMapForm"),
                    () => OK("SlopeMapForm"),
                    () => OK("LogMemoInputForm"),
                    () => ((BaseFormNextPrev)Page("SlopeWayForm")).CloseAll(false));
                // A point measured while coordinates are not saved is in the list; once the setting
                // saves them, Esc ends the module without a question.
                RegistryMgr.SetValue(SurveySlope.RegRoot, "SaveCoordinate", 0);
                Dialogs.Run(() => slope.ExecFunc(this.Data.AppInstanceData),
                    () => Control<Button>("SlopeWayForm", "button_First").PerformClick(), instrument, backsight,
                    () => Measure("SlopeMeasureForm"), () => OK("SlopeMeasureForm"),
                    () => Dialogs.WaitUntil(() => Page("SlopeMeasureForm").ButtonCancel.CanSelect),
                    () => { RegistryMgr.SetValue(SurveySlope.RegRoot, "SaveCoordinate", 1); Page("SlopeMeasureForm").ButtonCancel.PerformClick(); },
                    () => Dialogs.WaitUntil(() => Page("SlopeWayForm").ButtonCancel.CanSelect),
                    () => questions = Dialogs.Dismiss(() => Page("SlopeWayForm").ButtonCancel.PerformClick()));
            }
            finally
            {
                RegistryMgr.SetValue(SurveySlope.RegRoot, "SaveCoordinate", saveCoordinate);
            }

            Assert.Equal(0, questions);
            DataCenter job = new DataCenter(Path.Combine(this.Folder, "JOB"));
            Coordinate east = job.FindPoint("2").Coordinate;
            Assert.Equal(1000.0, (double)east.N, 3);
            Assert.Equal(2000.0 + 60 * Math.Sin(Rad(88)), (double)east.E, 3);
            Assert.Equal(51.5 + 60 * Math.Cos(Rad(88)), (double)east.Z, 3);
            string log = File.ReadAllText(Path.Combine(this.Folder, "JOB", "log.txt"));
            // The triangle's sloping and plan areas, of the points as recorded (to the millimetre).
            Assert.Equal(1594.213, Area(log, "Area3D"), 1);
            Assert.Equal(1593.658, Area(log, "Area2D"), 1);
        }

        private static double Area(string log, string name)
        {
            string line = log.Split('\n').Single(x => x.Trim().StartsWith(name + "="));
            return double.Parse(line.Trim().Substring(name.Length + 1), System.Globalization.CultureInfo.InvariantCulture);
        }

        private void Select(params string[] names)
        {
            CadControl map = Control<CadControl>("SlopeMapForm", "roadCadControl");
            DataCenter job = this.Data.AppInstanceData.DataCenter;
            foreach (string name in names)
                map.SelectAt(Point.Round(map.WorldToScreen(job.FindPoint(name).Coordinate)));
        }

        [Fact]
        public void TheMapShowsTheJobsPointsAndTheStationAgainWhenItIsOpenedAgain()
        {
            File.WriteAllText(Path.Combine(this.Folder, "JOB", "points.csv"), "BM1,1000,2000,50\nBM2,1100,2000,50\n");
            File.WriteAllText(Path.Combine(this.Folder, "JOB", "station.txt"), "BM1,1000,2000,50,1.5,0,1,1\n");
            this.Data = Program.CreateAppMainData(Path.Combine(this.Folder, "JOB"));
            AppMenuItem slope = this.Data.RootModule[0][1].AppMenu[0];
            var hits = new System.Collections.Generic.List<string>();
            Dialogs.Run(() => slope.ExecFunc(this.Data.AppInstanceData),
                () => OK("SlopeWayForm"),
                () => Page("SlopeMapForm").ButtonCancel.PerformClick(),
                () => OK("SlopeWayForm"),
                () =>
                {
                    Control<CadControl>("SlopeMapForm", "roadCadControl").SelectEntity += (sender, e) => hits.AddRange(e.EntityList.OfType<CadPointEntity>().Select(x => x.Name));
                    this.Select("BM1", "BM2");
                },
                () => ((BaseFormNextPrev)Page("SlopeWayForm")).CloseAll(false));

            // The job's BM1 with the station on it, and BM2.
            Assert.Equal(new[] { "BM1", "BM1", "BM2" }, hits.OrderBy(x => x));
        }

        [Fact]
        public void TheInstrumentOfAStationNeverSetUpIsTheOriginWithNoHeightOrBacksight()
        {
            SlopeData data = new SlopeData() { DataCenter = this.Data.AppInstanceData.DataCenter, StationSetup = this.Data.AppInstanceData.StationSetup };
            TSRawData raw = new TSRawData() { HorizontalAngle = Rad(90), VerticalAngle = Rad(90), SlopeDistance = 10, TargetHeight = 1 };

            Coordinate pure = data.GetTargetCoordinate(raw);
            Assert.Equal(new[] { 0.0, 10.0, -1.0 }, new[] { Math.Round(pure.N, 9), Math.Round(pure.E, 9), Math.Round(pure.Z, 9) });
            Assert.Equal(0.0, (double)data.InstrumentCoordinate.Z);

            Station station = data.DataCenter.CurrentStation;
            station.SetInstrumentCoordinate(new Coordinate(100, 200, 30));
            station.SetInstrumentHeight(1.5);
            station.SetBackSightAngle(Rad(90));
            Coordinate notSetUp = data.GetTargetCoordinate(raw);
            Assert.Equal(new[] { 90.0, 200.0, 30.5 }, new[] { Math.Round(notSetUp.N, 9), Math.Round(notSetUp.E, 9), Math.Round(notSetUp.Z, 9) });

            data.StationSetup.CoordCheckDone = true;
            data.ListPoint.Add(null);
            data.Clear();
            Assert.False(data.StationSetup.CoordCheckDone);
            Assert.Empty(data.ListPoint);
        }
    }
}
