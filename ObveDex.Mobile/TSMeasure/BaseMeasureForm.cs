using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// A page that measures a target with the total station. The measure button (button_First)
    /// measures the distance (AverageCount times, averaged) with the point name and target height
    /// the page shows; each observation is told by MeasureDataRecv, the result is kept in
    /// TSRawData and told by MeasureCompleted. A handler that answers false leaves the rest to
    /// the page, which enables OK: OK is off on each visit of the page, and after Clear, until a
    /// measurement has been taken. The view shows pages of four rows (button_View turns them):
    /// angles and slope distance, horizontal and vertical distance, the target's coordinate
    /// through Station, then the pages the page adds in ListData. The angles shown follow the
    /// instrument while the page is active.
    /// </summary>
    public class BaseMeasureForm : BaseFormNextPrev
    {
        protected Panel panel_Back;
        protected Label label_Message;
        protected Label label_Title1;
        protected Label label_Title2;
        protected Label label_Title3;
        protected Label label_Title4;
        protected Label label_Data1;
        protected Label label_Data2;
        protected Label label_Data3;
        protected Label label_Data4;
        protected Label label_Info1;
        protected Label label_Info2;
        protected Label label_Info3;
        protected Label label_Info4;
        protected PictureBox pictureBox_Title1;
        protected PictureBox pictureBox_Title2;
        protected PictureBox pictureBox_Title3;
        protected PictureBox pictureBox_Title4;
        protected PictureBox pictureBox_Data1;
        protected PictureBox pictureBox_Data2;
        protected PictureBox pictureBox_Data3;
        protected PictureBox pictureBox_Data4;
        protected BaseButton button_View;
        protected TSControl tsControl;
        protected PointNameComboBox comboBox_Name;
        protected ComboBoxDistance comboBox_HT;

        private readonly IContainer m_Components = new Container();
        private readonly TSRawData m_TSRawData = new TSRawData();
        private readonly List<ListMeasureData> m_ListData = new List<ListMeasureData>();
        private readonly List<ListMeasureData> m_DspData = new List<ListMeasureData>();
        private readonly ListMeasureData m_PageAngle = new ListMeasureData();
        private readonly ListMeasureData m_PageDistance = new ListMeasureData();
        private readonly ListMeasureData m_PageCoordinate = new ListMeasureData();
        private readonly Label label_PointName;
        private readonly Label label_HT;
        private readonly Label label_Angle;
        private readonly ComboBox comboBox_RecordWay;
        private int m_PageIndex;
        private bool m_Face2Draw = true;

        public BaseMeasureForm()
        {
            this.tsControl = new TSControl(m_Components);
            this.tsControl.SynchronizationObject = this;
            this.tsControl.AngleChanged += (sender, e) => this.OnAngleChanged();
            this.TargetSetData = TargetSetReg.ReadCurrent();

            this.panel_Back = new Panel() { Name = "panel_Back", Dock = DockStyle.Fill };
            this.label_PointName = new Label() { Name = "label_PointName", Text = "Pt", Bounds = new Rectangle(2, 2, 20, 20), TextAlign = ContentAlignment.MiddleLeft };
            this.comboBox_Name = new PointNameComboBox() { Name = "comboBox_Name", Bounds = new Rectangle(22, 2, 100, 20) };
            this.label_HT = new Label() { Name = "label_HT", Text = "HT", Bounds = new Rectangle(126, 2, 22, 20), TextAlign = ContentAlignment.MiddleLeft };
            this.comboBox_HT = new ComboBoxDistance() { Name = "comboBox_HT", Bounds = new Rectangle(148, 2, 90, 20), Type = ComboBoxDistanceType.TargetHeight, Null = true };
            this.label_Angle = new Label() { Name = "label_Angle", Bounds = new Rectangle(2, 26, 192, 18), TextAlign = ContentAlignment.MiddleLeft };
            this.button_View = new BaseButton() { Name = "button_View", Text = "View", Bounds = new Rectangle(196, 24, 42, 22) };
            this.panel_Back.Controls.AddRange(new Control[] { this.label_PointName, this.comboBox_Name, this.label_HT, this.comboBox_HT, this.label_Angle, this.button_View });

            Label[] titles = new Label[4];
            Label[] data = new Label[4];
            PictureBox[] titlePictures = new PictureBox[4];
            PictureBox[] dataPictures = new PictureBox[4];
            for (int i = 0; i < 4; i++)
            {
                int y = 48 + i * 20;
                titlePictures[i] = new PictureBox() { Name = "pictureBox_Title" + (i + 1), Bounds = new Rectangle(2, y + 1, 16, 16), SizeMode = PictureBoxSizeMode.Zoom };
                titles[i] = new Label() { Name = "label_Title" + (i + 1), Bounds = new Rectangle(20, y, 60, 18), TextAlign = ContentAlignment.MiddleLeft };
                data[i] = new Label() { Name = "label_Data" + (i + 1), Bounds = new Rectangle(82, y, 136, 18), TextAlign = ContentAlignment.MiddleRight };
                dataPictures[i] = new PictureBox() { Name = "pictureBox_Data" + (i + 1), Bounds = new Rectangle(220, y + 1, 16, 16), SizeMode = PictureBoxSizeMode.Zoom };
                this.panel_Back.Controls.AddRange(new Control[] { titlePictures[i], titles[i], data[i], dataPictures[i] });
            }
            this.label_Title1 = titles[0];
            this.label_Title2 = titles[1];
            this.label_Title3 = titles[2];
            this.label_Title4 = titles[3];
            this.label_Data1 = data[0];
            this.label_Data2 = data[1];
            this.label_Data3 = data[2];
            this.label_Data4 = data[3];
            this.pictureBox_Title1 = titlePictures[0];
            this.pictureBox_Title2 = titlePictures[1];
            this.pictureBox_Title3 = titlePictures[2];
            this.pictureBox_Title4 = titlePictures[3];
            this.pictureBox_Data1 = dataPictures[0];
            this.pictureBox_Data2 = dataPictures[1];
            this.pictureBox_Data3 = dataPictures[2];
            this.pictureBox_Data4 = dataPictures[3];

            this.label_Info1 = new Label() { Name = "label_Info1", Bounds = new Rectangle(2, 130, 118, 16) };
            this.label_Info2 = new Label() { Name = "label_Info2", Bounds = new Rectangle(120, 130, 118, 16) };
            this.label_Info3 = new Label() { Name = "label_Info3", Bounds = new Rectangle(2, 146, 118, 16) };
            this.label_Info4 = new Label() { Name = "label_Info4", Bounds = new Rectangle(120, 146, 118, 16) };
            this.comboBox_RecordWay = new ComboBox() { Name = "comboBox_RecordWay", Bounds = new Rectangle(2, 164, 118, 20), DropDownStyle = ComboBoxStyle.DropDownList };
            this.comboBox_RecordWay.Items.AddRange(new object[] { "Manual", "Take", "Prism" });
            this.comboBox_RecordWay.SelectedIndex = (int)this.TargetSetData.RecordType;
            this.comboBox_RecordWay.SelectedIndexChanged += (sender, e) => this.TargetSetData.RecordType = (TargetSetData.TargetRecordType)this.comboBox_RecordWay.SelectedIndex;
            this.panel_Back.Controls.AddRange(new Control[] { this.label_Info1, this.label_Info2, this.label_Info3, this.label_Info4, this.comboBox_RecordWay });
            this.panel_Top.Controls.Add(this.panel_Back);

            this.label_Message = new Label() { Name = "label_Message", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            this.panel_Bottom.Controls.Add(this.label_Message);

            this.button_First.Text = "MEAS";
            this.button_First.Click += (sender, e) => this.MeasureWithMessage();
            this.button_Second.Visible = false;
            this.button_Third.Visible = false;
            this.button_Fourth.Visible = false;
            this.button_View.Click += (sender, e) => this.NextViewPage();

            this.ViewControl = new MeasureViewControl(this.ButtonOK, this.comboBox_Name, this.label_PointName, this.label_Angle);

            this.SetPageTitles();
            this.UserAddPageDataToListDspData();
            this.SetViewItem();
        }

        /// <summary>
        /// Answers whether the page has done with the measurement; false leaves it to the page.
        /// </summary>
        public delegate bool MeasureCompletedHandler(object sender, MeasureEventArgs e);

        /// <summary>
        /// Tells an observation as it comes in.
        /// </summary>
        public delegate void MeasureDataRecvHandler(object sender, MeasureEventArgs e);

        /// <summary>
        /// Raised when a measurement has ended well, with its result.
        /// </summary>
        public event MeasureCompletedHandler MeasureCompleted;

        /// <summary>
        /// Raised for each observation of a measurement, while it runs.
        /// </summary>
        public event MeasureDataRecvHandler MeasureDataRecv;

        /// <summary>
        /// Raised after a measurement that the measure button started has ended well.
        /// </summary>
        public event EventHandler ButtonMeasureClick;

        /// <summary>
        /// The station the target's coordinate is worked out from; null shows no coordinate.
        /// </summary>
        public Station Station { get; set; }

        /// <summary>
        /// The last measurement; empty before one and after Clear.
        /// </summary>
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
        }

        /// <summary>
        /// The target measured: its height, how it is recorded, how many measurements are averaged.
        /// </summary>
        public TargetSetData TargetSetData { get; private set; }

        /// <summary>
        /// The controls a page may hide or disable.
        /// </summary>
        public MeasureViewControl ViewControl { get; private set; }

        /// <summary>
        /// The message shown at the foot of the page.
        /// </summary>
        public string Message
        {
            get { return this.label_Message.Text; }
            set { this.label_Message.Text = value; }
        }

        /// <summary>
        /// Which faces of the telescope the page takes.
        /// </summary>
        public FaceDirectionType FaceDirection { get; set; }

        /// <summary>
        /// Whether the face of the last observation is shown.
        /// </summary>
        public bool Face2Draw
        {
            get { return m_Face2Draw; }
            set { m_Face2Draw = value; this.ShowInfo(); }
        }

        /// <summary>
        /// Whether the choice of how a measurement is recorded is shown.
        /// </summary>
        public bool TargetSetRecordWayVisible
        {
            get { return this.comboBox_RecordWay.Visible; }
            set { this.comboBox_RecordWay.Visible = value; }
        }

        /// <summary>
        /// The pages the page adds to the view, after its own three.
        /// </summary>
        public List<ListMeasureData> ListData
        {
            get { return m_ListData; }
        }

        /// <summary>
        /// The page of the view shown.
        /// </summary>
        public MeasureDataTool.MeasurePageIndexType MeasurePageIndex
        {
            get { return (MeasureDataTool.MeasurePageIndexType)m_PageIndex; }
            set { m_PageIndex = (int)value; this.UserAddPageDataToListDspData(); this.SetViewItem(); }
        }

        /// <summary>
        /// The target height typed or chosen; DataEmpty when none.
        /// </summary>
        public Distance TargetHeight
        {
            get { return this.comboBox_HT.Text.Trim().Length == 0 ? Distance.DataEmpty : this.comboBox_HT.Data; }
        }

        /// <summary>
        /// True while a distance measurement runs.
        /// </summary>
        public bool IsMeasuring()
        {
            return this.tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring;
        }

        /// <summary>
        /// Forgets the last measurement, empties the view and turns OK off.
        /// </summary>
        public void Clear()
        {
            m_TSRawData.Empty();
            this.ViewControl.ControlOK.Enabled = false;
            m_PageAngle.ClearMsrData();
            m_PageDistance.ClearMsrData();
            m_PageCoordinate.ClearMsrData();
            foreach (ListMeasureData list in m_ListData)
                list.ClearMsrData();
            this.SetViewItem();
        }

        /// <summary>
        /// Measures the target: MeasureDataRecv for each observation, then MeasureCompleted.
        /// </summary>
        /// <exception cref="TSControlException">The instrument gave no observation (the error path:
        /// the measurement is not kept).</exception>
        /// <returns>false when the page refused to measure, or the observation was refused</returns>
        public bool Measure()
        {
            if (this.IsMeasuring() || !this.OnMeasureStart())
                return false;
            List<TSRawData> readings = new List<TSRawData>();
            int count = Math.Max(1, this.TargetSetData.AverageCount);
            this.tsControl.MeasureDistStart();
            try
            {
                for (int i = 0; i < count; i++)
                {
                    TSRawData reading = this.tsControl.MeasureDistance();
                    reading.PointName = this.comboBox_Name.Text;
                    reading.TargetHeight = this.TargetHeight;
                    readings.Add(reading);
                    this.MeasureDataRecv?.Invoke(this, new MeasureEventArgs(reading));
                }
            }
            finally
            {
                this.tsControl.MeasureDistEnd();
            }

            TSRawData result = Average(readings);
            if (this.FaceDirection == FaceDirectionType.Face1Only && result.VerticalAngle > Math.PI)
                throw new TSControlException("Measure on face 1: the zenith angle is over 180°.");

            m_TSRawData.Copy(result);
            this.ShowMeasurement(m_TSRawData);
            if (this.TargetHeight.HasValue)
            {
                this.comboBox_HT.WriteStack();
                TargetSetReg.WriteCurrent(this.TargetHeight);
            }
            bool done = this.MeasureCompleted != null && this.MeasureCompleted(this, new MeasureEventArgs(m_TSRawData));
            if (!done)
                this.ViewControl.ControlOK.Enabled = true;
            return true;
        }

        /// <summary>
        /// Puts the observation into the page's own three pages of the view.
        /// </summary>
        protected void CreateViewString(TSRawData tsRawData)
        {
            Station station = this.Station ?? new Station();
            m_PageAngle.SetMsrData(0, tsRawData.HorizontalAngle);
            m_PageAngle.SetMsrData(1, tsRawData.VerticalAngle);
            m_PageAngle.SetMsrData(2, tsRawData.SlopeDistance);
            m_PageAngle.SetMsrData(3, tsRawData.TargetHeight);
            bool distance = tsRawData.SlopeDistance.HasValue && tsRawData.VerticalAngle.HasValue;
            m_PageDistance.SetMsrData(0, tsRawData.HorizontalAngle);
            m_PageDistance.SetMsrData(1, distance ? station.GetTargetHorizontalDistance(tsRawData) : Distance.DataEmpty);
            m_PageDistance.SetMsrData(2, distance ? station.GetTargetVerticalDistance(tsRawData) : Distance.DataEmpty);
            m_PageDistance.SetMsrData(3, tsRawData.SlopeDistance);
            if (distance && tsRawData.HorizontalAngle.HasValue && this.Station != null && this.Station.InstrumentCoordinate.IsExist2D())
            {
                Coordinate target = this.Station.GetTargetCoordinate(tsRawData);
                m_PageCoordinate.SetMsrData(0, target.N);
                m_PageCoordinate.SetMsrData(1, target.E);
                m_PageCoordinate.SetMsrData(2, target.Z);
            }
            else
            {
                m_PageCoordinate.ClearMsrData();
            }
            m_PageCoordinate.SetMsrData(3, tsRawData.PointName);
        }

        /// <summary>
        /// Makes the view's pages the page's own three and then ListData.
        /// </summary>
        protected void UserAddPageDataToListDspData()
        {
            m_DspData.Clear();
            m_DspData.Add(m_PageAngle);
            m_DspData.Add(m_PageDistance);
            m_DspData.Add(m_PageCoordinate);
            m_DspData.AddRange(m_ListData);
        }

        /// <summary>
        /// Shows the page of the view.
        /// </summary>
        protected void SetViewItem()
        {
            if (m_PageIndex < 0 || m_PageIndex >= m_DspData.Count)
                m_PageIndex = 0;
            ListMeasureData page = m_DspData[m_PageIndex];
            Label[] titles = { this.label_Title1, this.label_Title2, this.label_Title3, this.label_Title4 };
            Label[] data = { this.label_Data1, this.label_Data2, this.label_Data3, this.label_Data4 };
            for (int i = 0; i < ListMeasureData.RowCount; i++)
            {
                bool nop = page.ListViewType[i] == MeasureDataTool.MeasureViewType.NOP;
                titles[i].Text = nop ? string.Empty : page.ListTitleF1[i];
                data[i].Text = page.GetViewString(i);
            }
            this.ShowInfo();
        }

        /// <summary>
        /// Called when the instrument's angles change; shows them.
        /// </summary>
        protected virtual void OnAngleChanged()
        {
            TSAngleData angle = this.tsControl.MeasureAngleData;
            this.label_Angle.Text = "HA " + MeasureDataTool.ToViewString(angle.HA, MeasureDataTool.MeasureViewType.Angle360)
                + "  VA " + MeasureDataTool.ToViewString(angle.VA, MeasureDataTool.MeasureViewType.Angle2);
        }

        /// <summary>
        /// Called before a measurement; false refuses it.
        /// </summary>
        protected virtual bool OnMeasureStart()
        {
            return true;
        }

        /// <summary>
        /// Tells that the measurement failed.
        /// </summary>
        protected virtual void OnMeasureFailed(string message)
        {
            new Sound(Sound.CommonSound.Fail).Play();
            this.Message = message;
            MesBox.Show(message, MessageBoxIcon.Error);
        }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            this.ViewControl.ControlOK.Enabled = false;
            this.comboBox_HT.ReadStack_Height(this.TargetSetData.TargetHeight.HasValue ? this.TargetSetData.TargetHeight : (Distance)0.0);
            this.SetViewItem();
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            this.tsControl.AngleUpdateEnabled = true;
            this.tsControl.ReadAngle();
            this.OnAngleChanged();
        }

        protected override void OnDeactivate()
        {
            this.tsControl.AngleUpdateEnabled = false;
            base.OnDeactivate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Components.Dispose();
            base.Dispose(disposing);
        }

        private void MeasureWithMessage()
        {
            try
            {
                if (this.Measure())
                    this.ButtonMeasureClick?.Invoke(this, EventArgs.Empty);
            }
            catch (TSControlException ex)
            {
                this.OnMeasureFailed(ex.Message);
            }
        }

        private void ShowMeasurement(TSRawData tsRawData)
        {
            this.CreateViewString(tsRawData);
            this.UserAddPageDataToListDspData();
            this.SetViewItem();
        }

        private void NextViewPage()
        {
            this.UserAddPageDataToListDspData();
            m_PageIndex = (m_PageIndex + 1) % m_DspData.Count;
            this.SetViewItem();
        }

        private void ShowInfo()
        {
            Station station = this.Station;
            this.label_Info1.Text = station == null ? string.Empty : "Stn " + (station.SetupDone ? station.InstrumentName : "not set up");
            this.label_Info2.Text = m_Face2Draw && m_TSRawData.VerticalAngle.HasValue ? (m_TSRawData.VerticalAngle > Math.PI ? "Face 2" : "Face 1") : string.Empty;
            this.label_Info3.Text = this.TargetSetRecordWayVisible ? string.Empty : this.TargetSetData.RecordType.ToString();
            this.label_Info4.Text = this.TargetSetData.AverageCount > 1 ? "Average of " + this.TargetSetData.AverageCount : string.Empty;
        }

        private void SetPageTitles()
        {
            SetTitles(m_PageAngle, new[] { "HA", "VA", "SD", "HT" }, MeasureDataTool.MeasureViewType.Angle360, MeasureDataTool.MeasureViewType.Angle2, MeasureDataTool.MeasureViewType.Doubles, MeasureDataTool.MeasureViewType.Doubles);
            SetTitles(m_PageDistance, new[] { "HA", "HD", "VD", "SD" }, MeasureDataTool.MeasureViewType.Angle360, MeasureDataTool.MeasureViewType.Doubles, MeasureDataTool.MeasureViewType.Doubles, MeasureDataTool.MeasureViewType.Doubles);
            SetTitles(m_PageCoordinate, new[] { "N", "E", "Z", "Pt" }, MeasureDataTool.MeasureViewType.Doubles, MeasureDataTool.MeasureViewType.Doubles, MeasureDataTool.MeasureViewType.Doubles, MeasureDataTool.MeasureViewType.Doubles);
        }

        private static void SetTitles(ListMeasureData page, string[] titles, params MeasureDataTool.MeasureViewType[] types)
        {
            for (int i = 0; i < ListMeasureData.RowCount; i++)
            {
                page.ListTitleF1[i] = titles[i];
                page.ListViewType[i] = types[i];
            }
        }

        /// <summary>
        /// The mean of the observations: their slope distances and zenith angles, and the
        /// direction of their horizontal angles.
        /// </summary>
        private static TSRawData Average(List<TSRawData> readings)
        {
            TSRawData result = new TSRawData(readings[0]);
            if (readings.Count == 1)
                return result;
            double sin = 0, cos = 0, va = 0, sd = 0;
            foreach (TSRawData r in readings)
            {
                sin += Math.Sin(r.HorizontalAngle);
                cos += Math.Cos(r.HorizontalAngle);
                va += r.VerticalAngle;
                sd += r.SlopeDistance;
            }
            result.HorizontalAngle = ((Angle)Math.Atan2(sin, cos)).Normalization();
            result.VerticalAngle = va / readings.Count;
            result.SlopeDistance = sd / readings.Count;
            return result;
        }
    }

    /// <summary>
    /// The controls of a measuring page that a page may hide or disable: OK, the point name and
    /// its label, and the instrument's angles.
    /// </summary>
    public class MeasureViewControl
    {
        public MeasureViewControl(Control controlOK, Control controlPointName, Control controlPointNameLabel, Control controlAngle)
        {
            this.ControlOK = controlOK;
            this.ControlPointName = controlPointName;
            this.ControlPointNameLabel = controlPointNameLabel;
            this.ControlAngle = controlAngle;
        }

        public Control ControlOK { get; private set; }

        public Control ControlPointName { get; private set; }

        public Control ControlPointNameLabel { get; private set; }

        public Control ControlAngle { get; private set; }
    }

    /// <summary>
    /// The point name of a measuring page, with the history of the names entered, kept under
    /// StackPath.
    /// </summary>
    public class PointNameComboBox : ComboBoxString
    {
        private string m_StackPath = "InputPointName";

        /// <summary>
        /// The registry key of the history; setting it reads that history and keeps the name shown.
        /// </summary>
        public string StackPath
        {
            get { return m_StackPath; }
            set
            {
                m_StackPath = value;
                string text = this.Text;
                this.ReadStack(m_StackPath, text);
                this.Text = text;
            }
        }

        /// <summary>
        /// Reads the history; the name shown is the newest, else the default.
        /// </summary>
        public void ReadStack(string defaultName)
        {
            this.ReadStack(m_StackPath, defaultName);
        }
    }
}
