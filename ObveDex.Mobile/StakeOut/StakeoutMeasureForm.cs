using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.CoordinateControl;
using ObveDex.Mobile.StakeOut;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The measuring page of a stakeout: it guides the user to the target (TurnToCoord). While the
    /// instrument turns, the message tells the angle still to turn; each measurement (button_First)
    /// shows on the view's stakeout page what is left to move: the angle to turn, forward or back,
    /// right or left and fill or cut (see <see cref="StakeoutDifference"/>), and whether the point
    /// lies within the tolerance (StakeoutPrmIO), in height too when CheckDimention. OK is the
    /// module's: it calls Module, which takes the measurement into the point's info and opens the
    /// record page; when the point has been recorded there, the module's handler is called.
    /// </summary>
    public class StakeoutMeasureForm : BaseMeasureForm
    {
        /// <summary>The index of the stakeout page in the view: after the three of the measuring page.</summary>
        private const int StakeoutViewPage = 3;

        private readonly BaseStakeoutData m_Data;
        private readonly StakeoutPrmIO m_Prm = new StakeoutPrmIO();
        private readonly ListMeasureData m_PageStakeout = new ListMeasureData();
        private Coordinate m_TurnToCoord;
        private BaseStakeoutInfo m_StakeoutInfo;
        private StakeoutRecordForm m_RecordForm;
        private EventHandler m_Recorded;

        /// <summary>
        /// The guide: an arrow from the measured point towards the target, as the user faces the
        /// instrument's line of sight (up is away from the instrument).
        /// </summary>
        protected PictureBox pictureBox;

        /// <summary>
        /// For the designer: a page with no stakeout data.
        /// </summary>
        public StakeoutMeasureForm()
        {
            string[] titles = { "Turn", "Fwd/Back", "Right/Left", "Fill/Cut" };
            for (int i = 0; i < ListMeasureData.RowCount; i++)
            {
                m_PageStakeout.ListTitleF1[i] = titles[i];
                m_PageStakeout.ListViewType[i] = MeasureDataTool.MeasureViewType.Doubles;
            }
            this.ListData.Add(m_PageStakeout);
            this.UserAddPageDataToListDspData();
            this.TargetSetRecordWayVisible = false;
            this.pictureBox = new PictureBox() { Name = "pictureBox", Bounds = new Rectangle(2, 164, 236, 26), BackColor = Color.White };
            this.pictureBox.Paint += (sender, e) => this.PaintGuide(e.Graphics);
            this.panel_Back.Controls.Add(this.pictureBox);
            this.ButtonOKType = ButtonOKType.Record;
            this.ViewControl.ControlOK.Enabled = false;
            this.MeasureCompleted += this.OnStakeoutMeasured;
        }

        /// <param name="data">the stakeout's data: the job, its station and the target</param>
        public StakeoutMeasureForm(BaseStakeoutData data)
            : this()
        {
            m_Data = data;
            if (data != null)
                this.Station = data.Station;
        }

        /// <summary>
        /// The target the user is guided to; a new one forgets the measurement shown.
        /// </summary>
        public Coordinate TurnToCoord
        {
            get { return m_TurnToCoord; }
            set
            {
                m_TurnToCoord = value;
                this.Clear();
                m_PageStakeout.ClearMsrData();
                this.LastDifference = null;
                this.pictureBox.Invalidate();
                this.ShowTurnMessage();
            }
        }

        /// <summary>Whether the height counts in the tolerance (a 3D stakeout).</summary>
        public bool CheckDimention { get; set; }

        /// <summary>The map layer the measured point is drawn on.</summary>
        public string LayerName { get; set; }

        /// <summary>The question that End in the menu asks before ending the module; empty ends as a page does.</summary>
        public string EndMessage { get; set; }

        /// <summary>The map the measured point is drawn on; null draws nothing.</summary>
        public CadDraw CadDraw { get; set; }

        /// <summary>The point of the last Module: its target and measurement.</summary>
        public BaseStakeoutInfo StakeoutInfo
        {
            get { return m_StakeoutInfo; }
        }

        /// <summary>The stakeout settings in force.</summary>
        public StakeoutPrmIO Parameter
        {
            get { return m_Prm; }
        }

        /// <summary>The differences of the last measurement against the target; null before one.</summary>
        public StakeoutDifference LastDifference { get; private set; }

        /// <summary>
        /// Takes the page's measurement into the point's info (observation, measured point, whether
        /// it is staked out) and opens the record page for it; a point outside the tolerance is
        /// recorded only when the user confirms. When the record page has recorded the point,
        /// recorded is called with the record page as sender; form is the page the module returns to.
        /// </summary>
        public void Module(BaseStakeoutInfo stakeoutInfo, StakeoutType stakeoutType, EventHandler recorded, BaseFormNextPrev form)
        {
            if (stakeoutInfo == null)
                throw new ArgumentNullException("stakeoutInfo");
            if (!this.TSRawData.SlopeDistance.HasValue)
            {
                MesBox.Show("Measure the point first.", MessageBoxIcon.Exclamation);
                return;
            }
            if (this.Station == null && m_Data != null)
                this.Station = m_Data.Station;

            StakeoutDifference difference = stakeoutInfo.SetMeasurement(this.Station, this.TSRawData, m_Prm.Tolerance, this.CheckDimention);
            m_StakeoutInfo = stakeoutInfo;
            if (m_Data != null)
                m_Data.MeasureOK = true;
            this.DrawMeasuredPoint(difference.MeasureCoordinate);

            if (!stakeoutInfo.IsStakeoutFinished()
                && MesBox.Show("The point is out of the tolerance (" + AppResources.ToString(m_Prm.Tolerance) + "). Record it?", MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            m_Recorded = recorded;
            if (m_RecordForm == null)
            {
                m_RecordForm = new StakeoutRecordForm(new SurveyBasicData(m_Data == null ? null : m_Data.DataCenter, m_Data == null ? null : m_Data.StationSetup));
                m_RecordForm.RecordClicked += (sender, e) => { if (m_Recorded != null) m_Recorded(sender, e); };
                m_RecordForm.Text = this.Text;
            }
            m_RecordForm.SetStakeout(stakeoutInfo, stakeoutType);

            if (this.PageManage != null)
                this.MoveToThePage(m_RecordForm);
            else
                m_RecordForm.ShowDialog(this);
        }

        /// <summary>
        /// Goes back to the page form, closing the pages over it (this one too); with no page
        /// manager, closes this page.
        /// </summary>
        public void Close(BaseFormNextPrev form)
        {
            if (this.PageManage != null && form != null && form.PageManage == this.PageManage)
                this.PageManage.MoveTo(form, false);
            else
                this.Close();
        }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            m_Prm.Read();
            if (m_Data != null)
                this.Station = m_Data.Station;
            this.ShowTurnMessage();
        }

        /// <summary>
        /// A measurement needs the station set up; when it is not, the set-up is asked for first.
        /// </summary>
        protected override bool OnMeasureStart()
        {
            return m_Data == null || m_Data.DataCenter == null || m_Data.CheckStationSetupDone();
        }

        protected override void OnAngleChanged()
        {
            base.OnAngleChanged();
            if (!this.TSRawData.SlopeDistance.HasValue)
                this.ShowTurnMessage();
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.EndMessage))
            {
                base.OnMenuItemEndClick(sender, e);
            }
            else if (MesBox.Show(this.EndMessage, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.CloseAll(true);
            }
        }

        /// <summary>
        /// A measurement: shows what is left to move, on the view's stakeout page.
        /// </summary>
        private bool OnStakeoutMeasured(object sender, MeasureEventArgs e)
        {
            if (m_TurnToCoord == null || this.Station == null || !this.Station.InstrumentCoordinate.IsExist2D() || !m_TurnToCoord.IsExist2D())
            {
                this.Message = "No target or station to stake out from.";
                return false;
            }
            StakeoutDifference difference = StakeoutDifference.Calculate(this.Station, this.TSRawData, m_TurnToCoord);
            this.LastDifference = difference;
            m_PageStakeout.SetMsrData(0, FormatTurn(difference.TurnAngle));
            m_PageStakeout.SetMsrData(1, FormatMove(difference.ForwardBack, "Fwd", "Back"));
            m_PageStakeout.SetMsrData(2, FormatMove(difference.LeftRight, "R", "L"));
            m_PageStakeout.SetMsrData(3, FormatMove(difference.CutFill, "Fill", "Cut"));
            this.UserAddPageDataToListDspData();
            this.MeasurePageIndex = (MeasureDataTool.MeasurePageIndexType)StakeoutViewPage;
            this.pictureBox.Invalidate();
            this.Message = difference.IsWithin(m_Prm.Tolerance, this.CheckDimention)
                ? "Within " + AppResources.ToString(m_Prm.Tolerance) + ": staked out. OK records."
                : "Off by " + AppResources.ToString(difference.Offset2D) + ": move and measure again.";
            return false;
        }

        /// <summary>
        /// Draws the guide: a dot for the measured point and an arrow to where the target lies,
        /// right/left across and forward/back up and down, scaled to the box; a ring when the
        /// point is within the tolerance.
        /// </summary>
        private void PaintGuide(Graphics g)
        {
            StakeoutDifference d = this.LastDifference;
            if (d == null)
                return;
            Rectangle box = this.pictureBox.ClientRectangle;
            PointF centre = new PointF(box.Width / 2f, box.Height / 2f);
            g.FillEllipse(Brushes.Black, centre.X - 2, centre.Y - 2, 4, 4);
            if (d.IsWithin(m_Prm.Tolerance, this.CheckDimention))
            {
                g.DrawEllipse(Pens.Green, centre.X - 8, centre.Y - 8, 16, 16);
                return;
            }
            double across = d.LeftRight;
            double along = d.ForwardBack;
            double length = Math.Sqrt(across * across + along * along);
            if (length <= 0.0)
                return;
            float reach = Math.Min(box.Width, box.Height) / 2f - 2f;
            PointF tip = new PointF(centre.X + (float)(across / length * reach * 3.0), centre.Y - (float)(along / length * reach));
            using (Pen pen = new Pen(Color.Red, 2f) { EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor })
            {
                g.DrawLine(pen, centre, tip);
            }
        }

        private void ShowTurnMessage()
        {
            if (m_TurnToCoord == null || this.Station == null)
                return;
            Angle turn = StakeoutDifference.TurnAngleTo(this.Station, this.tsControl.MeasureAngleData.HA, m_TurnToCoord);
            if (turn.HasValue)
                this.Message = "Turn " + FormatTurn(turn) + ", then measure.";
        }

        private void DrawMeasuredPoint(Coordinate measured)
        {
            if (this.CadDraw == null || string.IsNullOrEmpty(this.LayerName) || measured == null || !measured.IsExist2D())
                return;
            this.CadDraw.CreateLayer(this.LayerName);
            this.CadDraw.DrawIcon(IconType.CommonSightPoint, measured);
        }

        /// <summary>"R 1°02'03"" for a clockwise turn, "L …" for an anticlockwise one.</summary>
        internal static string FormatTurn(Angle turn)
        {
            if (!turn.HasValue)
                return "-";
            return (turn < 0.0 ? "L " : "R ") + AppResources.ToStringAngle(Math.Abs(turn)).Trim();
        }

        /// <summary>The size of a move with the word of its direction: positive, negative.</summary>
        internal static string FormatMove(Distance move, string positive, string negative)
        {
            if (!move.HasValue)
                return "-";
            return (move < 0.0 ? negative : positive) + " " + AppResources.ToString(Math.Abs(move));
        }
    }

    /// <summary>
    /// The record page of a staked point: the measured point under a name (the observation's, else
    /// the target's), with what was staked out. Record adds the observation and the point to the
    /// job (BasicMeasureSaveCoordDataForm) and tells RecordClicked; RecordedPointName is the name
    /// it was recorded under.
    /// </summary>
    public class StakeoutRecordForm : CoordinateControlEx.RecordSuperClass
    {
        private readonly Label label_Stakeout;

        public StakeoutRecordForm(SurveyBasicData basicData)
            : base(basicData)
        {
            this.label_Stakeout = new Label() { Name = "label_Stakeout", Bounds = new Rectangle(4, 110, 230, 90) };
            this.panel_Top.Controls.Add(this.label_Stakeout);
            this.PanelButton = false;
            this.RecordClicked += (sender, e) => this.RecordedPointName = this.PointName.Trim();
        }

        /// <summary>The name the point was recorded under; empty before.</summary>
        public string RecordedPointName { get; private set; }

        /// <summary>What is recorded.</summary>
        public StakeoutType StakeoutType { get; private set; }

        /// <summary>
        /// Shows the measured point of the info to record, with its target and differences.
        /// </summary>
        public void SetStakeout(BaseStakeoutInfo info, StakeoutType stakeoutType)
        {
            this.StakeoutType = stakeoutType;
            this.RecordedPointName = string.Empty;
            this.TSRawData = info.TsRawData;
            string name = info.MeasureCoordinate.PointName;
            if (string.IsNullOrEmpty(name))
                name = info.StakeoutCoordinate.PointName;
            this.SetCoordinate(name, info.MeasureCoordinate.Coordinate);
            StakeoutDifference d = info.Difference;
            this.label_Stakeout.Text = string.Format(CultureInfo.InvariantCulture, "{0} of {1}\n{2}\nTurn {3}\n{4}  {5}\n{6}",
                stakeoutType, info.StakeoutCoordinate.PointName, info.IsStakeoutFinished() ? "Staked out" : "Out of tolerance",
                d == null ? "-" : StakeoutMeasureForm.FormatTurn(d.TurnAngle),
                d == null ? "-" : StakeoutMeasureForm.FormatMove(d.ForwardBack, "Fwd", "Back"),
                d == null ? "-" : StakeoutMeasureForm.FormatMove(d.LeftRight, "R", "L"),
                d == null ? "-" : StakeoutMeasureForm.FormatMove(d.CutFill, "Fill", "Cut"));
        }
    }
}
