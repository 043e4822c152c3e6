using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.DBManager;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// What a page that lets the user choose on the map tells the page that opened it: the point
    /// concerned (the point chosen so far, or the one just tapped) and a CadDraw on the map, on
    /// which the page may draw what helps the user choose (on layers of its own).
    /// </summary>
    public class MapSelectFormEventArgs : EventArgs
    {
        private readonly SurveyCoordinate m_SvyCoord;
        private readonly CadDraw m_CadDraw;

        public MapSelectFormEventArgs(SurveyCoordinate svyCoord, CadDraw cadDraw)
        {
            m_SvyCoord = svyCoord ?? new SurveyCoordinate();
            m_CadDraw = cadDraw;
        }

        /// <summary>
        /// The point concerned; an empty point when there is none.
        /// </summary>
        public SurveyCoordinate svyCoord
        {
            get { return m_SvyCoord; }
        }

        public CadDraw cadDraw
        {
            get { return m_CadDraw; }
        }
    }

    /// <summary>
    /// Chooses a job point on the map: the job's points, the station and the road are drawn; a
    /// tap on a point chooses it (it is marked, and its name and position are shown), and OK
    /// closes the page with it. The page that opened it hears when it is shown
    /// (<see cref="FormActivated"/>) and when a point is tapped (<see cref="CadControlSelectEntity"/>),
    /// and may draw its own help on the map then. With <see cref="ListButtonVisible"/> a List
    /// button closes the page with <see cref="DialogResult.Retry"/>, for the opener to show the
    /// list instead.
    /// </summary>
    public class MapSelectForm : BaseFormNextPrev
    {
        /// <summary>The layer the chosen point is marked on.</summary>
        private const string SelectedLayer = "MapSelect.Selected";

        private readonly DataCenter m_DataCenter;
        private readonly RoadCadControl roadCadControl;
        private readonly CadButtonControl cadButtonControl;
        private readonly CadDraw m_CadDraw;
        private readonly Label label_Selected;
        private SurveyCoordinate m_Selected;

        /// <summary>
        /// Raised when the page is shown: e.svyCoord is the point chosen so far.
        /// </summary>
        public delegate void OnFormActivatedEventHandler(MapSelectFormEventArgs e);

        /// <summary>
        /// Raised when a job point is tapped: e.svyCoord is that point.
        /// </summary>
        public delegate void OnCadControlSelectEntityEventHandler(MapSelectFormEventArgs e);

        /// <param name="dataCenter">the job whose points are chosen from</param>
        /// <param name="current">the point chosen so far (marked when it is a job point), or null</param>
        internal MapSelectForm(DataCenter dataCenter, SurveyCoordinate current)
        {
            m_DataCenter = dataCenter;
            m_Selected = current != null && current.IsExist2D() ? new SurveyCoordinate(current) : null;

            this.Text = "Choose on map";
            this.PanelButton = false;
            this.ButtonOKType = ButtonOKType.OK;
            this.ButtonCancelType = ButtonCancelType.Cancel;

            this.roadCadControl = new RoadCadControl();
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.BorderStyle = BorderStyle.Fixed3D;
            this.roadCadControl.Dock = DockStyle.Fill;
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += this.roadCadControl_SelectEntity;

            this.cadButtonControl = new CadButtonControl();
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Select;
            this.cadButtonControl.Dock = DockStyle.Right;
            this.cadButtonControl.Width = 28;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;

            this.panel_Top.Controls.Add(this.roadCadControl);
            this.panel_Top.Controls.Add(this.cadButtonControl);

            this.label_Selected = new Label() { Name = "label_Selected", Dock = DockStyle.Fill };
            this.panel_Bottom.Controls.Add(this.label_Selected);

            this.button_List = new BaseButtonLap() { Name = "button_List", Text = "List", Size = new Size(76, 24), Location = new Point(82, 2), Visible = false };
            this.button_List.Click += (sender, e) =>
            {
                this.DialogResult = DialogResult.Retry;
                this.Close();
            };
            this.panel_OKCancel.Controls.Add(this.button_List);

            m_CadDraw = new CadDraw(this.roadCadControl);
            this.ButtonOKClick += this.Event_ButtonOK_Click;
        }

        private readonly BaseButtonLap button_List;

        /// <summary>
        /// Raised when the page is shown.
        /// </summary>
        internal event OnFormActivatedEventHandler FormActivated;

        /// <summary>
        /// Raised when a job point is tapped.
        /// </summary>
        internal event OnCadControlSelectEntityEventHandler CadControlSelectEntity;

        /// <summary>
        /// The point chosen; null until one is.
        /// </summary>
        internal SurveyCoordinate SurveyCoordinate
        {
            get { return m_Selected == null ? null : new SurveyCoordinate(m_Selected); }
        }

        /// <summary>
        /// Whether the page offers to choose from the list instead.
        /// </summary>
        internal bool ListButtonVisible
        {
            get { return this.button_List.Visible; }
            set { this.button_List.Visible = value; }
        }

        /// <summary>
        /// The map of the page.
        /// </summary>
        internal RoadCadControl MapControl
        {
            get { return this.roadCadControl; }
        }

        /// <summary>
        /// Shows a map page's default view: everything that it shows.
        /// </summary>
        public static void ZoomDefaultWindow(CadControl cadControl)
        {
            if (cadControl != null)
            {
                cadControl.ZoomExtent();
            }
        }

        /// <summary>
        /// Chooses the job point that a map entity stands for, as a tap on it does.
        /// </summary>
        /// <returns>false when the entity stands for no job point</returns>
        internal bool SelectPoint(CadPointEntity entity)
        {
            SurveyCoordinate point = new FindSurveyCoordinate(m_DataCenter).Find(entity);
            if (point == null)
            {
                return false;
            }

            m_Selected = new SurveyCoordinate(point);
            this.ShowSelected();
            OnCadControlSelectEntityEventHandler handler = this.CadControlSelectEntity;
            if (handler != null)
            {
                handler(new MapSelectFormEventArgs(new SurveyCoordinate(point), m_CadDraw));
            }
            return true;
        }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            this.roadCadControl.DrawCenterLine(m_DataCenter);
            this.roadCadControl.DrawCoordinate(m_DataCenter);
            this.roadCadControl.DrawStation(m_DataCenter);
            ZoomDefaultWindow(this.roadCadControl);
            this.ShowSelected();
        }

        protected override void OnActivated()
        {
            base.OnActivated();
            try
            {
                OnFormActivatedEventHandler handler = this.FormActivated;
                if (handler != null)
                {
                    handler(new MapSelectFormEventArgs(this.SurveyCoordinate, m_CadDraw));
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Marks the chosen point and shows its name and position.
        /// </summary>
        private void ShowSelected()
        {
            m_CadDraw.DeleteLayer(SelectedLayer);
            if (m_Selected == null)
            {
                this.label_Selected.Text = "Tap a point.";
                this.ButtonOK.Enabled = false;
                return;
            }

            m_CadDraw.CreateLayer(SelectedLayer, true);
            // A red ring of about 6 pixels at the present scale, and a red cross.
            double radius = 6.0 / Math.Max(1.0E-9, this.roadCadControl.PixelsPerMetre);
            m_CadDraw.DrawCircle(m_Selected.Coordinate, radius).ColorNumber = (int)CadDraw.CadDrawColor.Red;
            m_CadDraw.DrawPoint(m_Selected.Coordinate).ColorNumber = (int)CadDraw.CadDrawColor.Red;
            this.label_Selected.Text = m_Selected.PointName + Environment.NewLine
                + "N " + AppResources.ToString(m_Selected.Coordinate.N) + "  E " + AppResources.ToString(m_Selected.Coordinate.E);
            this.ButtonOK.Enabled = true;
        }

        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                foreach (CadEntity entity in e.EntityList)
                {
                    CadPointEntity point = entity as CadPointEntity;
                    if (point != null && this.SelectPoint(point))
                    {
                        new Sound(Sound.CommonSound.Pic).Play();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            if (m_Selected != null)
            {
                this.CloseOK();
            }
        }
    }
}
