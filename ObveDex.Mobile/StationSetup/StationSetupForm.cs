/*
 * Sets the job's current station from the user's choice of instrument point, instrument height,
 * backsight point and horizontal reading. The constructor fills both combo boxes with the job's
 * distinct point names and, for a station already set up, pre-fills the instrument and height. OK
 * runs SetUp, which looks up the names, validates the input, computes the orientation, writes
 * everything into DataCenter.CurrentStation, saves it and closes the form. Any failed check shows
 * a warning and leaves both the form open and the station untouched.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.StationSetup
{
    using DataCenter = ObveDex.Mobile.App.DataCenter;

    /// <summary>
    /// Sets the station up: the instrument on a job point with its height, and a backsight job point
    /// with the horizontal angle read on it. The backsight angle is then the azimuth to the backsight
    /// point less that reading. Each set-up takes a station id that neither the station nor the
    /// job's raw data have used.
    /// </summary>
    public class StationSetupForm : BaseFormNextPrev
    {
        private readonly DataCenter m_DataCenter;
        private readonly ComboBox comboBox_Instrument;
        private readonly TextBox textBox_Height;
        private readonly ComboBox comboBox_BackSight;
        private readonly TextBox textBox_BackSightHA;

        public StationSetupForm(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
            this.Text = "Station setup";
            this.PanelBottom = false;
            this.PanelButton = false;
            // Distinct stops a name shared by several points from appearing twice. FindPoint later
            // turns the chosen name into one point.
            string[] names = dataCenter.Points.Select(x => x.PointName).Distinct().ToArray();
            this.comboBox_Instrument = this.AddRow(0, "Instrument point", new ComboBox() { Name = "comboBox_Instrument" });
            this.textBox_Height = this.AddRow(1, "Instrument height (m)", new TextBox() { Name = "textBox_Height", Text = "0.000" });
            this.comboBox_BackSight = this.AddRow(2, "Backsight point", new ComboBox() { Name = "comboBox_BackSight" });
            this.textBox_BackSightHA = this.AddRow(3, "HA on backsight (deg)", new TextBox() { Name = "textBox_BackSightHA", Text = "0" });
            this.comboBox_Instrument.Items.AddRange(names);
            this.comboBox_BackSight.Items.AddRange(names);
            // The backsight and its reading are not pre-filled, so they are entered at every
            // set-up.
            if (dataCenter.CurrentStation.SetupDone)
            {
                this.comboBox_Instrument.Text = dataCenter.CurrentStation.InstrumentName;
                this.textBox_Height.Text = dataCenter.CurrentStation.InstrumentHeight.ToString();
            }
            this.ButtonOKClick += (sender, e) => this.SetUp();
        }

        private void SetUp()
        {
            SurveyCoordinate instrument = m_DataCenter.FindPoint(this.comboBox_Instrument.Text);
            SurveyCoordinate backSight = m_DataCenter.FindPoint(this.comboBox_BackSight.Text);
            double height, reading;
            if (instrument == null || backSight == null)
            {
                MesBox.Show("Choose the instrument point and the backsight point among the job's points.", MessageBoxIcon.Warning);
                return;
            }
            if (instrument.Equals2D(backSight))
            {
                MesBox.Show("The backsight point must be another point than the instrument point.", MessageBoxIcon.Warning);
                return;
            }
            // Both numbers are read with the invariant culture, so the decimal separator is always
            // a dot.
            if (!double.TryParse(this.textBox_Height.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out height)
                || !double.TryParse(this.textBox_BackSightHA.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out reading))
            {
                MesBox.Show("The instrument height and the angle must be numbers.", MessageBoxIcon.Warning);
                return;
            }
            Station station = m_DataCenter.CurrentStation;
            Coordinate from = instrument.Coordinate;
            Coordinate to = backSight.Coordinate;
            // Atan2(ΔE, ΔN) gives the azimuth in radians, clockwise from north. An instrument at
            // (100, 200) and a backsight at (100, 300) give ΔE = 100, ΔN = 0 and an azimuth of π/2
            // (90°).
            double azimuth = Math.Atan2(to.E - from.E, to.N - from.N);
            station.SetInstrumentName(instrument.PointName);
            station.SetInstrumentCoordinate(from);
            station.SetInstrumentHeight(height);
            // The reading is converted from degrees to radians before it is subtracted. With that
            // 90° azimuth and a reading of 30°, the backsight angle is 60°, which is then passed
            // through Normalization.
            station.SetBackSightAngle(((Angle)(azimuth - reading * Math.PI / 180.0)).Normalization());
            station.SetSetupDone(true);
            // The id is one more than the larger of the station's id and the highest id in the raw
            // data. For example, 3 and 7 give 8.
            station.StationID = Math.Max(station.StationID, m_DataCenter.MaxRawStationID()) + 1;
            // All the setters run before SaveStation, so the saved station carries the new set-up.
            m_DataCenter.SaveStation();
            this.CloseOK();
        }
    }
}
