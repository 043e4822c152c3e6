using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Chooses one of several points, from a list or on a map: the points offered are
    /// <see cref="ListCoord"/> (such as the results of a computation), or the job's points when
    /// that is empty. The list shows their names and positions; the map shows them in red over
    /// the job's points, the station and the road, in the <see cref="ViewPort"/> given (else all
    /// of it). Selecting a point in the list marks it on the map, and tapping one on the map
    /// selects it in the list. OK raises <see cref="ButtonOK_Click"/> with the point in
    /// <see cref="SurveyCoordinate"/>; then the page goes back to the page under it, unless
    /// <see cref="BlockClose_AfterRecorded"/> is set.
    /// </summary>
    public class ListMapSelectForm : BaseFormNextPrev
    {
        private const string OfferedLayer = "ListMapSelect.Offered";
        private const string SelectedLayer = "ListMapSelect.Selected";

        private readonly DataCenter m_DataCenter;
        private readonly List<SurveyCoordinate> m_ListCoord = new List<SurveyCoordinate>();
        private readonly List<SurveyCoordinate> m_Offered = new List<SurveyCoordinate>();
        private readonly BaseListView listView;
        private readonly RoadCadControl roadCadControl;
        private readonly CadButtonControl cadButtonControl;
        private readonly CadDraw m_CadDraw;
        private SurveyCoordinate m_Selected;

        public ListMapSelectForm(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
            this.Text = "Choose a point";
            this.PanelButton = false;
            this.PanelBottom = false;
            this.ButtonOKType = ButtonOKType.OK;
            this.ButtonCancelType = ButtonCancelType.Prev;

            this.listView = new BaseListView() { Name = "listView", Dock = DockStyle.Top, Height = 78, HideSelection = false, MultiSelect = false };
            this.listView.AddColumns("Name", 72);
            this.listView.AddColumns("N", 76, HorizontalAlignment.Right);
            this.listView.AddColumns("E", 76, HorizontalAlignment.Right);
            this.listView.SelectedIndexChanged += (sender, e) => this.OnListSelectionChanged();

            this.roadCadControl = new RoadCadControl() { Name = "roadCadControl", BorderStyle = BorderStyle.Fixed3D, Dock = DockStyle.Fill };
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += this.roadCadControl_SelectEntity;

            this.cadButtonControl = new CadButtonControl() { Name = "cadButtonControl", Dock = DockStyle.Right, Width = 28 };
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Select;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;

            // Docked controls are laid out last added first: the list on top, the buttons on the
            // right, the map in what is left.
            this.panel_Top.Controls.Add(this.roadCadControl);
            this.panel_Top.Controls.Add(this.cadButtonControl);
            this.panel_Top.Controls.Add(this.listView);

            m_CadDraw = new CadDraw(this.roadCadControl);
            this.ButtonOKClick += (sender, e) => this.Event_ButtonOK_Click();
        }

        /// <summary>
        /// Raised by OK; the sender is the page.
        /// </summary>
        public event EventHandler ButtonOK_Click;

        /// <summary>
        /// The points offered; when empty, the job's points are.
        /// </summary>
        public List<SurveyCoordinate> ListCoord
        {
            get { return m_ListCoord; }
        }

        /// <summary>
        /// The part of the map to show (see <see cref="CadControl.GetCurrentViewport"/>); null
        /// shows everything.
        /// </summary>
        public Coordinate[] ViewPort { get; set; }

        /// <summary>
        /// Whether the page stays after OK, for the handler to move on.
        /// </summary>
        public bool BlockClose_AfterRecorded { get; set; }

        /// <summary>
        /// The point chosen (a copy); null when none is.
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            get { return m_Selected == null ? null : new SurveyCoordinate(m_Selected); }
        }

        /// <summary>
        /// Selects the offered point of that index, in the list and on the map.
        /// </summary>
        internal void SelectIndex(int index)
        {
            this.listView.SelectedIndices.Clear();
            if (index >= 0 && index < this.listView.Items.Count)
            {
                this.listView.Items[index].Selected = true;
                this.listView.Items[index].Focused = true;
            }
            this.OnListSelectionChanged();
        }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();

            m_Offered.Clear();
            if (m_ListCoord.Count > 0)
            {
                m_Offered.AddRange(m_ListCoord);
            }
            else if (m_DataCenter != null)
            {
                m_Offered.AddRange(m_DataCenter.Points);
            }

            this.listView.BeginUpdate();
            this.listView.Items.Clear();
            foreach (SurveyCoordinate point in m_Offered)
            {
                this.listView.Items.Add(new ListViewItem(new string[] { point.PointName, Format(point.Coordinate.N), Format(point.Coordinate.E) }));
            }
            this.listView.EndUpdate();

            this.roadCadControl.DrawCenterLine(m_DataCenter);
            this.roadCadControl.DrawCoordinate(m_DataCenter);
            this.roadCadControl.DrawStation(m_DataCenter);
            m_CadDraw.DeleteLayer(OfferedLayer);
            if (m_ListCoord.Count > 0)
            {
                m_CadDraw.CreateLayer(OfferedLayer, true);
                foreach (SurveyCoordinate point in m_ListCoord)
                {
                    if (point.IsExist2D())
                    {
                        m_CadDraw.DrawPoint(point.PointName, point.Coordinate).ColorNumber = (int)CadDraw.CadDrawColor.Red;
                    }
                }
            }

            CadDrawTool.ZoomWindowByViewPort(this.roadCadControl, this.ViewPort);
            this.SelectIndex(-1);
        }

        private static string Format(Distance value)
        {
            return value.HasValue ? ((double)value).ToString("0.000", CultureInfo.InvariantCulture) : string.Empty;
        }

        private void OnListSelectionChanged()
        {
            int index = this.listView.SelectedIndices.Count == 0 ? -1 : this.listView.SelectedIndices[0];
            m_Selected = index < 0 ? null : m_Offered[index];
            this.ButtonOK.Enabled = m_Selected != null;

            m_CadDraw.DeleteLayer(SelectedLayer);
            if (m_Selected != null && m_Selected.IsExist2D())
            {
                m_CadDraw.CreateLayer(SelectedLayer, true);
                double radius = 6.0 / Math.Max(1.0E-9, this.roadCadControl.PixelsPerMetre);
                m_CadDraw.DrawCircle(m_Selected.Coordinate, radius).ColorNumber = (int)CadDraw.CadDrawColor.Red;
            }
        }

        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                foreach (CadEntity entity in e.EntityList)
                {
                    CadPointEntity point = entity as CadPointEntity;
                    if (point == null || point.Location == null)
                    {
                        continue;
                    }

                    for (int i = m_Offered.Count - 1; i >= 0; i--)
                    {
                        if (m_Offered[i].PointName == point.Name && m_Offered[i].IsExist2D()
                            && m_Offered[i].Coordinate.Equals2D(point.Location))
                        {
                            this.SelectIndex(i);
                            this.listView.EnsureVisible(i);
                            new Sound(Sound.CommonSound.Pic).Play();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonOK_Click()
        {
            try
            {
                if (m_Selected == null)
                {
                    return;
                }

                EventHandler handler = this.ButtonOK_Click;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }

                if (!this.BlockClose_AfterRecorded)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
