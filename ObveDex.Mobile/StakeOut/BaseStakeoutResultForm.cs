using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.StakeOut;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The page of the points to stake out: the point chosen (comboBox_StakeoutPt, with two step
    /// buttons, button_List and button_Map, that a module may use), the map of the station and
    /// the points (roadCadControl, drawn through CadDraw), the horizontal and vertical distance
    /// from the station to the point chosen, and a list of its values (listView_Result). Choosing
    /// a point on the map chooses it in the list (CadPointEntitySelected). The map's view is kept
    /// while another page is shown (ZoomWindowByViewPort).
    /// </summary>
    public class BaseStakeoutResultForm : BaseFormNextPrev
    {
        protected Label label_StakeoutPt;
        protected ComboBox comboBox_StakeoutPt;
        protected BaseButton button_List;
        protected BaseButton button_Map;
        protected CadControl roadCadControl;
        protected Label label_HD;
        protected Label label_HDValue;
        protected Label label_VD;
        protected Label label_VDValue;
        protected BaseListView listView_Result;

        private readonly BaseStakeoutData m_Data;
        private Coordinate[] m_ViewPort;

        /// <summary>
        /// For the designer: a page with no stakeout data.
        /// </summary>
        public BaseStakeoutResultForm()
        {
            this.label_StakeoutPt = new Label() { Name = "label_StakeoutPt", Text = "Pt", Bounds = new Rectangle(2, 4, 26, 20), TextAlign = ContentAlignment.MiddleLeft };
            this.comboBox_StakeoutPt = new ComboBox() { Name = "comboBox_StakeoutPt", Bounds = new Rectangle(28, 2, 128, 20), DropDownStyle = ComboBoxStyle.DropDownList };
            this.button_List = new BaseButton() { Name = "button_List", Bounds = new Rectangle(160, 1, 38, 24) };
            this.button_Map = new BaseButton() { Name = "button_Map", Bounds = new Rectangle(200, 1, 38, 24) };
            this.roadCadControl = new CadControl() { Name = "roadCadControl", Bounds = new Rectangle(2, 28, 236, 98) };
            this.label_HD = new Label() { Name = "label_HD", Text = "HD", Bounds = new Rectangle(2, 128, 26, 16) };
            this.label_HDValue = new Label() { Name = "label_HDValue", Bounds = new Rectangle(28, 128, 90, 16), TextAlign = ContentAlignment.MiddleRight };
            this.label_VD = new Label() { Name = "label_VD", Text = "VD", Bounds = new Rectangle(122, 128, 26, 16) };
            this.label_VDValue = new Label() { Name = "label_VDValue", Bounds = new Rectangle(148, 128, 90, 16), TextAlign = ContentAlignment.MiddleRight };
            this.listView_Result = new BaseListView() { Name = "listView_Result", Bounds = new Rectangle(2, 146, 236, 44) };
            this.panel_Top.Controls.AddRange(new Control[]
            {
                this.label_StakeoutPt, this.comboBox_StakeoutPt, this.button_List, this.button_Map, this.roadCadControl,
                this.label_HD, this.label_HDValue, this.label_VD, this.label_VDValue, this.listView_Result,
            });
            this.CadDraw = new CadDraw(this.roadCadControl);
            this.ButtonOKType = ButtonOKType.Next;
        }

        /// <param name="data">the stakeout's data: the job and its station</param>
        /// <param name="showMap">whether the map is shown; without it the list takes its place</param>
        public BaseStakeoutResultForm(BaseStakeoutData data, bool showMap)
            : this()
        {
            m_Data = data;
            if (!showMap)
            {
                this.roadCadControl.Visible = false;
                this.listView_Result.Bounds = new Rectangle(2, 28, 236, 162);
            }
        }

        /// <summary>
        /// How the map is zoomed when drawn: to the station and the point chosen (and its
        /// measurement), or to every point drawn.
        /// </summary>
        public enum ZoomType
        {
            FirstPointOnly,
            AllStakeoutPoint,
        }

        /// <summary>Draws on the page's map.</summary>
        public CadDraw CadDraw { get; private set; }

        /// <summary>The icon of the last sighted point on the map; null when none is drawn.</summary>
        public CadIconEntity IconIC { get; set; }

        /// <summary>True when the point was just chosen on the map, so that the next drawing keeps the view.</summary>
        public bool MapSel { get; set; }

        /// <summary>
        /// A point chosen on the map: the point of the list that it draws becomes the one chosen.
        /// </summary>
        public void CadPointEntitySelected(List<BaseStakeoutInfo> infoList, CadControl.SelectEntityEventArgs e)
        {
            if (infoList == null || e == null || e.EntityList == null)
                return;
            foreach (CadEntity entity in e.EntityList)
            {
                CadPointEntity point = entity as CadPointEntity;
                if (point == null)
                    continue;
                foreach (BaseStakeoutInfo info in infoList)
                {
                    if (info.StakeoutCoordinate.PointName != point.Name)
                        continue;
                    int index = this.comboBox_StakeoutPt.Items.IndexOf(point.Name);
                    if (index >= 0)
                    {
                        this.MapSel = true;
                        this.comboBox_StakeoutPt.SelectedIndex = index;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Shows the horizontal distance from the station to the point, and the vertical one from
        /// the instrument's height (station Z plus instrument height) to it; "-" where not known.
        /// </summary>
        public void CalcHDVD_SetLabel(BaseStakeoutInfo info)
        {
            Distance hd = Distance.DataEmpty;
            Distance vd = Distance.DataEmpty;
            Station station = this.Station;
            if (info != null && station != null && station.InstrumentCoordinate.IsExist2D() && info.StakeoutCoordinate.IsExist2D())
            {
                Coordinate s = station.InstrumentCoordinate;
                Coordinate t = info.StakeoutCoordinate.Coordinate;
                double dN = t.N - s.N;
                double dE = t.E - s.E;
                hd = Math.Sqrt(dN * dN + dE * dE);
                if (s.Z.HasValue && t.Z.HasValue)
                    vd = t.Z - s.Z - (station.InstrumentHeight.HasValue ? (double)station.InstrumentHeight : 0.0);
            }
            this.label_HDValue.Text = hd.HasValue ? AppResources.ToString(hd) : "-";
            this.label_VDValue.Text = vd.HasValue ? AppResources.ToString(vd) : "-";
        }

        /// <summary>
        /// Redraws the mark of the point's last sighting, without zooming: the old mark goes, and
        /// a point measured gets a mark where it was measured.
        /// </summary>
        public void DrawNormal(BaseStakeoutInfo info)
        {
            if (this.IconIC != null)
            {
                this.CadDraw.DeleteIcon(this.IconIC);
                this.IconIC = null;
            }
            if (info != null && info.TsRawData != null && info.MeasureCoordinate.IsExist2D())
                this.IconIC = this.CadDraw.DrawIcon(IconType.CommonSightPoint, info.MeasureCoordinate);
        }

        /// <summary>
        /// Zooms the map: to the points of the list (FirstPointOnly), or to everything drawn
        /// (AllStakeoutPoint).
        /// </summary>
        public void DrawZoomWindow(CadDraw cadDraw, ZoomType zoomType, List<SurveyCoordinate> list)
        {
            if (zoomType == ZoomType.AllStakeoutPoint || list == null || list.Count == 0)
                this.roadCadControl.ZoomExtent();
            else
                cadDraw.ZoomWindow(list);
        }

        /// <summary>
        /// Lists the values of a point from job coordinates: its name and N, E, Z.
        /// </summary>
        public void SetListViewResultsDB2D(BaseStakeoutInfo info)
        {
            this.PrepareResultList();
            if (info == null)
                return;
            this.listView_Result.AddList("Pt", info.StakeoutCoordinate.PointName);
            this.listView_Result.AddListVertical3D(info.StakeoutCoordinate);
            this.AddMeasurementRows(info);
        }

        /// <summary>
        /// Lists the values of a point from measured coordinates: its name, the horizontal angle
        /// to turn the instrument to, the horizontal distance, and N, E.
        /// </summary>
        public void SetListViewResultsSV2D(BaseStakeoutInfo info)
        {
            this.PrepareResultList();
            if (info == null)
                return;
            this.listView_Result.AddList("Pt", info.StakeoutCoordinate.PointName);
            Station station = this.Station;
            if (station != null && station.InstrumentCoordinate.IsExist2D() && station.BackSightAngle.HasValue && info.StakeoutCoordinate.IsExist2D())
            {
                Angle azimuth = StakeoutDifference.Azimuth(station.InstrumentCoordinate, info.StakeoutCoordinate.Coordinate);
                this.listView_Result.AddList("HA", ((Angle)(azimuth - station.BackSightAngle)).Normalization());
            }
            this.listView_Result.AddListVertical2D(info.StakeoutCoordinate);
            this.AddMeasurementRows(info);
        }

        /// <summary>
        /// Shows the map's view as it was when the page was left; the whole map the first time.
        /// </summary>
        public void ZoomWindowByViewPort()
        {
            CadDrawTool.ZoomWindowByViewPort(this.roadCadControl, m_ViewPort);
        }

        protected override void OnDeactivate()
        {
            m_ViewPort = this.roadCadControl.GetCurrentViewport();
            base.OnDeactivate();
        }

        private Station Station
        {
            get { return m_Data == null ? null : m_Data.Station; }
        }

        private void PrepareResultList()
        {
            this.listView_Result.Items.Clear();
            if (this.listView_Result.Columns.Count == 0)
            {
                this.listView_Result.AddColumns("", 60);
                this.listView_Result.AddColumns("", Math.Max(this.listView_Result.ColumnsWidthMax, 80), HorizontalAlignment.Right);
            }
        }

        private void AddMeasurementRows(BaseStakeoutInfo info)
        {
            if (info.Difference == null)
                return;
            this.listView_Result.AddList("State", info.IsStakeoutFinished() ? (info.Record ? "Recorded" : "Staked out") : "Out of tolerance");
            this.listView_Result.AddList("Turn", StakeoutMeasureForm.FormatTurn(info.Difference.TurnAngle));
            this.listView_Result.AddList("F/B", StakeoutMeasureForm.FormatMove(info.Difference.ForwardBack, "Fwd", "Back"));
            this.listView_Result.AddList("R/L", StakeoutMeasureForm.FormatMove(info.Difference.LeftRight, "R", "L"));
            this.listView_Result.AddList("F/C", StakeoutMeasureForm.FormatMove(info.Difference.CutFill, "Fill", "Cut"));
        }
    }
}
