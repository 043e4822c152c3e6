/*
 * Tests that MeasureForm takes each measurement from the next line of an observations file, which
 * SetObservations names through an environment variable, and that the job's current station turns
 * a measurement into a coordinate. The constructor gives every test a job whose station is already
 * set up, and Dispose puts the process-wide variable back and removes the temporary folder.
 * SetObservations has to run before the form measures.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.SharedData.TSMeasure;
using ObveDex.Mobile.TSMeasure;
using Xunit;

namespace ObveDex.Tests.TSMeasure
{
    /// <summary>
    /// Measuring with the total station's stand-in: its file of observations, one taken by each
    /// measurement.
    /// </summary>
    public class MeasureFormTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format gives each test instance its own folder, so runs cannot read each
        /// other's files.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "ObveDexTS" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore it; if it was unset this is null, and setting null removes
        /// the variable again.
        /// </summary>
        private readonly string m_OldFile = Environment.GetEnvironmentVariable(TotalStationSetting.FileVariable);
        private readonly DataCenter m_Job;

        public MeasureFormTests()
        {
            m_Job = new DataCenter(Path.Combine(m_Folder, "JOB"));
            Station station = m_Job.CurrentStation;
            station.SetInstrumentName("ST1");
            station.SetInstrumentCoordinate(new Coordinate(1000.0, 2000.0, 50.0));
            station.SetInstrumentHeight(1.5);
            // Stored in radians; the azimuth check below adds this 90° to the measured horizontal
            // angle.
            station.SetBackSightAngle(90.0 * Math.PI / 180.0);
            station.SetSetupDone(true);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(TotalStationSetting.FileVariable, m_OldFile);
            Directory.Delete(m_Folder, true);
        }

        [Fact]
        public void AnObservationReachesMeasureCompletedAndTheStationGivesItsCoordinate()
        {
            // The "#" line must be skipped, because the first measurement yields 30 80 100; the
            // third line shows that commas between values are also read.
            this.SetObservations("# HA VA SD", "30 80 100", "45.5, 95, 12.345");
            TSRawData target = new TSRawData() { PointName = "P1" };
            TSRawData completed = null;
            using (MeasureForm form = new MeasureForm(m_Job, target))
            {
                // A copy is taken, so the assertions read the values as they stood at this event.
                form.MeasureCompleted += (sender, e) => { completed = new TSRawData(e.TSRawData); return false; };

                Assert.True(form.Measure());

                Assert.NotNull(completed);
                Assert.Equal("P1", completed.PointName);
                Assert.Equal(30.0, Degree(completed.HorizontalAngle), 9);
                Assert.Equal(80.0, Degree(completed.VerticalAngle), 9);
                Assert.Equal(100.0, (double)completed.SlopeDistance, 9);
                Assert.True(form.ViewControl.ControlOK.Enabled);

                // Azimuth 90° + 30° = 120°; horizontal distance 100 sin 80°, height 100 cos 80°.
                Coordinate coordinate = m_Job.CurrentStation.GetTargetCoordinate(completed);
                double hd = 100.0 * Math.Sin(80.0 * Math.PI / 180.0);
                // With hd ≈ 98.481 and cos 120° = -0.5, N ≈ 950.760.
                Assert.Equal(1000.0 + hd * Math.Cos(120.0 * Math.PI / 180.0), (double)coordinate.N, 6);
                Assert.Equal(2000.0 + hd * Math.Sin(120.0 * Math.PI / 180.0), (double)coordinate.E, 6);
                // The instrument height 1.5 is added to the rise of about 17.365, giving Z ≈
                // 68.865.
                Assert.Equal(50.0 + 1.5 + 100.0 * Math.Cos(80.0 * Math.PI / 180.0), (double)coordinate.Z, 6);

                // The next measurement takes the next line.
                Assert.True(form.Measure());
                // form.TSRawData holds the latest measurement, here the comma-separated line.
                Assert.Equal(45.5, Degree(form.TSRawData.HorizontalAngle), 9);
                Assert.Equal(12.345, (double)form.TSRawData.SlopeDistance, 9);
            }
        }

        [Fact]
        public void AMeasurementWithNoObservationLeftFailsAndKeepsTheLastOne()
        {
            this.SetObservations("10 90 5");
            int completed = 0;
            using (MeasureForm form = new MeasureForm(m_Job, new TSRawData()))
            {
                form.MeasureCompleted += (sender, e) => { completed++; return false; };
                Assert.True(form.Measure());

                // The one observation was taken above, so the file is exhausted.
                Assert.Throws<TSControlException>(() => form.Measure());
                Assert.False(form.IsMeasuring());

                // Through the measure button the failure is told in a message box.
                form.Show();
                Button measure = (Button)form.Controls.Find("button_First", true)[0];
                // The failure's message box is dismissed so the click can return.
                Dialogs.Dismiss(() => measure.PerformClick());
                Assert.Contains("No observation left", form.Message);

                // The failed measurements never raised MeasureCompleted.
                Assert.Equal(1, completed);
                // The value from the last good line, 5, is kept.
                Assert.Equal(5.0, (double)form.TSRawData.SlopeDistance, 9);
                form.Close();
            }
        }

        private void SetObservations(params string[] lines)
        {
            // The file is rewritten on every call, so only the given lines remain.
            string file = Path.Combine(m_Folder, "observations.txt");
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable(TotalStationSetting.FileVariable, file);
        }

        private static double Degree(Angle angle)
        {
            // Converts radians to degrees, so expected values can be written in degrees.
            return angle * 180.0 / Math.PI;
        }
    }
}
