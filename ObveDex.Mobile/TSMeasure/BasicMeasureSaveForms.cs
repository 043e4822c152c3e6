using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// A page that takes a point's name and coordinate (N, E, Z) to record in the job.
    /// </summary>
    public class BaseInputCoordinateForm : BaseFormNextPrev
    {
        /// <summary>
        /// The largest coordinate the job takes, in metres.
        /// </summary>
        public const double CoordinateMax = 99999999.999;

        protected TextBox textBox_Name;
        protected TextBox textBox_N;
        protected TextBox textBox_E;
        protected TextBox textBox_Z;

        public BaseInputCoordinateForm()
        {
            this.textBox_Name = AddRow("Pt", "textBox_Name", 4);
            this.textBox_N = AddRow("N", "textBox_N", 30);
            this.textBox_E = AddRow("E", "textBox_E", 56);
            this.textBox_Z = AddRow("Z", "textBox_Z", 82);
            this.ButtonOKType = ButtonOKType.Record;
        }

        /// <summary>
        /// What to do with a point whose name the job already has.
        /// </summary>
        public enum PointNameStatus
        {
            /// <summary>Stay on the page to give another name.</summary>
            Continue,
            /// <summary>Record over the job's point of that name.</summary>
            OverWrite,
            /// <summary>The name is new: record a new point.</summary>
            NoOverWrite,
        }

        /// <summary>
        /// Whether the coordinate lies within what the job takes; when it does not, says so.
        /// </summary>
        public static bool CheckCoordOverRange(Coordinate coordinate)
        {
            Distance[] values = { coordinate.N, coordinate.E, coordinate.Z };
            foreach (Distance value in values)
            {
                if (value.HasValue && Math.Abs(value) > CoordinateMax)
                {
                    MesBox.Show("The coordinate is out of range (±" + CoordinateMax.ToString(CultureInfo.InvariantCulture) + " m).", MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The coordinate typed; DataEmpty for a value left empty or not a number.
        /// </summary>
        protected Coordinate InputCoordinate
        {
            get { return new Coordinate(Parse(this.textBox_N.Text), Parse(this.textBox_E.Text), Parse(this.textBox_Z.Text)); }
        }

        protected void ShowCoordinate(string pointName, Coordinate coordinate)
        {
            this.textBox_Name.Text = pointName;
            this.textBox_N.Text = Format(coordinate.N);
            this.textBox_E.Text = Format(coordinate.E);
            this.textBox_Z.Text = Format(coordinate.Z);
        }

        private static string Format(Distance value)
        {
            return value.HasValue ? ((double)value).ToString("0.000", CultureInfo.InvariantCulture) : string.Empty;
        }

        private static Distance Parse(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? (Distance)value : Distance.DataEmpty;
        }

        private TextBox AddRow(string title, string name, int y)
        {
            Label label = new Label() { Text = title, Bounds = new Rectangle(4, y, 30, 20), TextAlign = ContentAlignment.MiddleLeft };
            TextBox textBox = new TextBox() { Name = name, Bounds = new Rectangle(36, y, 198, 20) };
            this.panel_Top.Controls.Add(label);
            this.panel_Top.Controls.Add(textBox);
            return textBox;
        }
    }

    /// <summary>
    /// The record page of a measured point as a coordinate: its name and the coordinate worked out
    /// from the observation. Record adds the observation and the point to the job, raises
    /// RecordClicked and goes to PageRecNext.
    /// </summary>
    public class BasicMeasureSaveCoordDataForm : BaseInputCoordinateForm
    {
        private readonly SurveyBasicData m_BasicData;
        private TSRawData m_TSRawData = new TSRawData();

        public BasicMeasureSaveCoordDataForm(SurveyBasicData basicData)
        {
            m_BasicData = basicData;
            this.ButtonOKClick += (sender, e) => this.Record();
        }

        /// <summary>
        /// Raised when the point has been recorded.
        /// </summary>
        public event EventHandler RecordClicked;

        /// <summary>
        /// The page shown after recording; null goes back to the page before.
        /// </summary>
        public BaseFormNextPrev PageRecNext { get; set; }

        /// <summary>
        /// The observation the point was measured by.
        /// </summary>
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            set { m_TSRawData = new TSRawData(value); }
        }

        /// <summary>
        /// The point's name.
        /// </summary>
        public string PointName
        {
            get { return this.textBox_Name.Text; }
        }

        /// <summary>
        /// Shows the point to record.
        /// </summary>
        public void SetCoordinate(string pointName, Coordinate coordinate)
        {
            this.ShowCoordinate(pointName, coordinate);
        }

        /// <summary>
        /// Whether the point's name is new in the job; if not, asks whether to record over the
        /// job's point of that name (its CoordID goes to listsel) or to give another name (Continue).
        /// </summary>
        public PointNameStatus CheckSameNameOverWrite(BaseData.PTData ptData, ref int listsel)
        {
            SurveyCoordinate same = m_BasicData.DataCenter.FindPoint(ptData.PointName);
            if (same == null)
                return PointNameStatus.NoOverWrite;
            if (MesBox.Show("The job has a point " + ptData.PointName + ". Record over it?", MessageBoxIcon.Question) != DialogResult.Yes)
                return PointNameStatus.Continue;
            listsel = same.CoordID;
            return PointNameStatus.OverWrite;
        }

        /// <summary>
        /// Records the page's point under the name of ptData, without showing the page. A point
        /// recorded over (overWrite) is added after the job's point of that name, which it
        /// replaces as the point the job finds by that name.
        /// </summary>
        public void RecordToDB_UnVisible(BaseData.PTData ptData, int listsel, bool overWrite)
        {
            ptData.Coordinate = this.InputCoordinate;
            this.RecordPoint(ptData);
        }

        private void Record()
        {
            try
            {
                BaseData.PTData ptData = new BaseData.PTData(this.PointName.Trim());
                if (ptData.PointName.Length == 0)
                {
                    MesBox.Show("Give the point a name.", MessageBoxIcon.Exclamation);
                    return;
                }
                ptData.Coordinate = this.InputCoordinate;
                if (!ptData.Coordinate.IsExist2D() || !CheckCoordOverRange(ptData.Coordinate))
                    return;
                int listsel = 0;
                if (this.CheckSameNameOverWrite(ptData, ref listsel) == PointNameStatus.Continue)
                    return;
                this.RecordPoint(ptData);
                if (this.PageRecNext != null && this.PageManage != null)
                    this.MoveToThePage(this.PageRecNext);
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void RecordPoint(BaseData.PTData ptData)
        {
            DataCenter dataCenter = m_BasicData.DataCenter;
            if (m_TSRawData.SlopeDistance.HasValue)
            {
                TSRawData rawData = new TSRawData(m_TSRawData) { PointName = ptData.PointName };
                dataCenter.AddRawData(rawData);
            }
            SurveyCoordinate point = new SurveyCoordinate(ptData.Coordinate) { PointName = ptData.PointName };
            dataCenter.AddPoint(point);
            this.textBox_Name.Text = ptData.PointName;
            this.RecordClicked?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The record page of a measured point as an observation: its name, angles, slope distance
    /// and target height. Record adds the observation to the job, raises RecordClick and goes to
    /// PageRecNext.
    /// </summary>
    public class BasicMeasureSaveRawDataForm : BaseFormNextPrev
    {
        private readonly SurveyBasicData m_BasicData;
        private readonly TextBox textBox_Name;
        private readonly Label label_Values;
        private TSRawData m_TSRawData = new TSRawData();

        public BasicMeasureSaveRawDataForm(SurveyBasicData basicData)
        {
            m_BasicData = basicData;
            this.panel_Top.Controls.Add(new Label() { Text = "Pt", Bounds = new Rectangle(4, 4, 30, 20), TextAlign = ContentAlignment.MiddleLeft });
            this.textBox_Name = new TextBox() { Name = "textBox_Name", Bounds = new Rectangle(36, 4, 198, 20) };
            this.label_Values = new Label() { Name = "label_Values", Bounds = new Rectangle(4, 30, 230, 80) };
            this.panel_Top.Controls.Add(this.textBox_Name);
            this.panel_Top.Controls.Add(this.label_Values);
            this.ButtonOKType = ButtonOKType.Record;
            this.ButtonOKClick += (sender, e) => this.Record();
        }

        /// <summary>
        /// Raised when the observation has been recorded.
        /// </summary>
        public event EventHandler RecordClick;

        /// <summary>
        /// The page shown after recording; null goes back to the page before.
        /// </summary>
        public BaseFormNextPrev PageRecNext { get; set; }

        /// <summary>
        /// The observation to record.
        /// </summary>
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            set
            {
                m_TSRawData = new TSRawData(value);
                this.textBox_Name.Text = m_TSRawData.PointName;
                this.label_Values.Text = "HA " + MeasureDataTool.ToViewString(m_TSRawData.HorizontalAngle, MeasureDataTool.MeasureViewType.Angle360)
                    + "\nVA " + MeasureDataTool.ToViewString(m_TSRawData.VerticalAngle, MeasureDataTool.MeasureViewType.Angle2)
                    + "\nSD " + MeasureDataTool.ToViewString(m_TSRawData.SlopeDistance, MeasureDataTool.MeasureViewType.Doubles)
                    + "\nHT " + MeasureDataTool.ToViewString(m_TSRawData.TargetHeight, MeasureDataTool.MeasureViewType.Doubles);
            }
        }

        /// <summary>
        /// The point's name.
        /// </summary>
        public string PointName
        {
            get { return this.textBox_Name.Text; }
        }

        /// <summary>
        /// Records the observation without showing the page, under the name given, or its own
        /// name when that is empty.
        /// </summary>
        public void RecordToDB_UnVisible(string pointName)
        {
            if (!string.IsNullOrEmpty(pointName))
                this.textBox_Name.Text = pointName;
            this.RecordRawData();
        }

        private void Record()
        {
            try
            {
                if (this.PointName.Trim().Length == 0)
                {
                    MesBox.Show("Give the point a name.", MessageBoxIcon.Exclamation);
                    return;
                }
                this.RecordRawData();
                if (this.PageRecNext != null && this.PageManage != null)
                    this.MoveToThePage(this.PageRecNext);
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void RecordRawData()
        {
            m_TSRawData.PointName = this.PointName.Trim();
            m_BasicData.DataCenter.AddRawData(m_TSRawData);
            this.RecordClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
