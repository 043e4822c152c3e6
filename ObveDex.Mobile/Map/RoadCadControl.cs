using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ObveDex.Cad.CadControl;
using ObveDex.Mobile.AppCmn.RoadManager.LandXML;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The map of a job: its points, the instrument's station, and the job's road (its centre
    /// line, the IP points and the intermediate points of the centre line, and its cross
    /// sections, read from the job's LandXML road file), each on a layer of its own that the page shows or hides. The page's user menu
    /// items (a context menu on the map, added by AddUserMenuItems_Coordinate and
    /// AddUserMenuItems_XSection) let the user turn the points and the cross sections on and off;
    /// a page that hides the layers when it is left shows them again as the menu says with
    /// Enabled..._FromUserMenuItems.
    /// </summary>
    public class RoadCadControl : CadControl
    {
        private const string LayerCoordinate = RoadLayerNames.Coordinate;
        private const string LayerStation = RoadLayerNames.Station;
        private const string LayerCenterLine = RoadLayerNames.CenterLine;
        private const string LayerXSection = RoadLayerNames.XSection;
        private const string LayerCoordinateIP = RoadLayerNames.CoordinateIP;
        private const string LayerCoordinateMid = RoadLayerNames.CoordinateMid;

        /// <summary>The spacing of the intermediate points along the centre line, in metres.</summary>
        internal const double MidPointInterval = 20.0;

        /// <summary>How far a cross section reaches to each side of the centre line, in metres.</summary>
        internal const double XSectionHalfWidth = 10.0;

        /// <summary>The longest chord an arc is drawn with, in metres.</summary>
        private const double ArcChord = 1.0;

        private readonly CadDraw m_Draw;

        private bool m_VisibleCoordinate = true;
        private bool m_VisibleStation = true;
        private bool m_VisibleCenterLine = true;
        private bool m_VisibleXSection = true;
        private bool m_VisibleCoordinateIP = true;
        private bool m_VisibleCoordinateMid = true;

        private MenuItem m_MenuItemXSection;
        private MenuItem m_MenuItemCoordinate;

        public RoadCadControl()
        {
            m_Draw = new CadDraw(this);
            this.DistanceUnit = DistanceUnit.Meter;
        }

        /// <summary>
        /// The job shown; the Draw methods set it.
        /// </summary>
        public DataCenter DataCenter { get; set; }

        /// <summary>
        /// The unit the chainages of the intermediate points are labelled in.
        /// </summary>
        public DistanceUnit DistanceUnit { get; set; }

        #region Layers shown

        /// <summary>
        /// Whether the job's points, and the station, are shown.
        /// </summary>
        public bool VisibleCoorinateLayer
        {
            get { return m_VisibleCoordinate; }
            set
            {
                m_VisibleCoordinate = value;
                m_VisibleStation = value;
                this.SetLayerVisible(LayerCoordinate, value);
                this.SetLayerVisible(LayerStation, value);
            }
        }

        /// <summary>
        /// Whether the road's centre line is shown.
        /// </summary>
        public bool VisibleCenterLine
        {
            get { return m_VisibleCenterLine; }
            set
            {
                m_VisibleCenterLine = value;
                this.SetLayerVisible(LayerCenterLine, value);
            }
        }

        /// <summary>
        /// Whether the road's cross sections are shown.
        /// </summary>
        public bool VisibleXSectionAll
        {
            get { return m_VisibleXSection; }
            set
            {
                m_VisibleXSection = value;
                this.SetLayerVisible(LayerXSection, value);
            }
        }

        /// <summary>
        /// Whether the IP points of the road's centre line are shown.
        /// </summary>
        public bool VisibleCoordinateIP
        {
            get { return m_VisibleCoordinateIP; }
            set
            {
                m_VisibleCoordinateIP = value;
                this.SetLayerVisible(LayerCoordinateIP, value);
            }
        }

        /// <summary>
        /// Whether the intermediate points of the road's centre line are shown.
        /// </summary>
        public bool VisibleCoordinateMid
        {
            get { return m_VisibleCoordinateMid; }
            set
            {
                m_VisibleCoordinateMid = value;
                this.SetLayerVisible(LayerCoordinateMid, value);
            }
        }

        /// <summary>
        /// Shows or hides everything of the road: the centre line, its IP and intermediate points
        /// and the cross sections. Reading it tells whether any of them is shown.
        /// </summary>
        public bool VisibleRoadLayer
        {
            get { return m_VisibleCenterLine || m_VisibleXSection || m_VisibleCoordinateIP || m_VisibleCoordinateMid; }
            set
            {
                this.VisibleCenterLine = value;
                this.VisibleXSectionAll = value;
                this.VisibleCoordinateIP = value;
                this.VisibleCoordinateMid = value;
            }
        }

        #endregion

        #region User menu items

        /// <summary>
        /// Adds the menu item that shows or hides the road's cross sections, checked (and the
        /// cross sections shown) as <paramref name="visible"/> says.
        /// </summary>
        public void AddUserMenuItems_XSection(bool visible)
        {
            m_MenuItemXSection = this.AddUserMenuItem(m_MenuItemXSection, "Cross sections", visible,
                (sender, e) => this.EnabledXSectionLayer_FromUserMenuItems());
            this.VisibleXSectionAll = visible;
        }

        /// <summary>
        /// Adds the menu item that shows or hides the job's points, checked (and the points
        /// shown) as <paramref name="visible"/> says.
        /// </summary>
        public void AddUserMenuItems_Coordinate(bool visible)
        {
            m_MenuItemCoordinate = this.AddUserMenuItem(m_MenuItemCoordinate, "Points", visible,
                (sender, e) => this.EnabledCoordinateLayer_FromUserMenuItems());
            this.VisibleCoorinateLayer = visible;
        }

        /// <summary>
        /// Shows or hides the cross sections as their menu item is checked; nothing when the item
        /// was not added.
        /// </summary>
        public void EnabledXSectionLayer_FromUserMenuItems()
        {
            if (m_MenuItemXSection != null)
            {
                this.VisibleXSectionAll = m_MenuItemXSection.Checked;
            }
        }

        /// <summary>
        /// Shows or hides the job's points as their menu item is checked; nothing when the item
        /// was not added.
        /// </summary>
        public void EnabledCoordinateLayer_FromUserMenuItems()
        {
            if (m_MenuItemCoordinate != null)
            {
                this.VisibleCoorinateLayer = m_MenuItemCoordinate.Checked;
            }
        }

        /// <summary>
        /// The menu item of that name on the map's context menu, made once; clicking it turns its
        /// check over and then runs <paramref name="apply"/>.
        /// </summary>
        private MenuItem AddUserMenuItem(MenuItem item, string text, bool check, EventHandler apply)
        {
            if (this.ContextMenu == null)
            {
                this.ContextMenu = new ContextMenu();
            }

            if (item == null)
            {
                item = new MenuItem(text);
                item.Click += (sender, e) =>
                {
                    ((MenuItem)sender).Checked = !((MenuItem)sender).Checked;
                    apply(sender, e);
                };
                this.ContextMenu.MenuItems.Add(item);
            }

            item.Checked = check;
            return item;
        }

        #endregion

        #region The job's points and the station

        /// <summary>
        /// Draws the job's points, each where it lies in plan with its name, on the points layer
        /// (drawn anew). Points with no plan position are left out.
        /// </summary>
        public void DrawCoordinate(DataCenter dataCenter)
        {
            this.DataCenter = dataCenter;
            m_Draw.DeleteLayer(LayerCoordinate);
            m_Draw.CreateLayer(LayerCoordinate, m_VisibleCoordinate);
            if (dataCenter == null)
            {
                return;
            }

            foreach (SurveyCoordinate point in dataCenter.Points)
            {
                if (point.IsExist2D())
                {
                    m_Draw.DrawPoint(point.PointName, point.Coordinate);
                }
            }
        }

        /// <summary>
        /// Draws the instrument's station, when it is set up on a known position: the
        /// instrument's icon and its point in red, with its name.
        /// </summary>
        public void DrawStation(DataCenter dataCenter)
        {
            this.DataCenter = dataCenter;
            this.UnDrawStation();
            if (dataCenter == null)
            {
                return;
            }

            Communications.Station station = dataCenter.CurrentStation;
            if (station == null || !station.SetupDone || station.InstrumentCoordinate == null
                || !station.InstrumentCoordinate.IsExist2D())
            {
                return;
            }

            m_Draw.CreateLayer(LayerStation, m_VisibleStation);
            m_Draw.DrawIcon(IconType.Instrument, station.InstrumentCoordinate);
            CadPointEntity point = m_Draw.DrawPoint(station.InstrumentName, station.InstrumentCoordinate);
            point.ColorNumber = (int)CadDraw.CadDrawColor.Red;
        }

        /// <summary>
        /// Takes the station off the map.
        /// </summary>
        public void UnDrawStation()
        {
            m_Draw.DeleteLayer(LayerStation);
        }

        #endregion

        #region The road

        /// <summary>
        /// Draws the job's road: its centre line, the IP points of its curves and the
        /// intermediate points of the centre line (every 20 m of chainage, labelled with it, and
        /// at the ends of its elements). Nothing is drawn when the job holds no road that can be
        /// read.
        /// </summary>
        public void DrawCenterLine(DataCenter dataCenter)
        {
            this.DataCenter = dataCenter;
            this.DrawRoad(ReadRoad(dataCenter), false);
        }

        /// <summary>
        /// Draws the job's whole road: as DrawCenterLine, and the cross sections, square to the
        /// centre line at each intermediate point, 10 m to each side.
        /// </summary>
        public void DrawXSectionAll(DataCenter dataCenter)
        {
            this.DataCenter = dataCenter;
            this.DrawRoad(ReadRoad(dataCenter), true);
        }

        /// <summary>
        /// The job's road; null when there is none or it cannot be read.
        /// </summary>
        private static CenterLine ReadRoad(DataCenter dataCenter)
        {
            if (dataCenter == null || !File.Exists(dataCenter.GetPath(DataCenter.RoadFile)))
            {
                return null;
            }

            CenterLine centerLine;
            string error;
            return CenterLine.TryRead(dataCenter, out centerLine, out error) ? centerLine : null;
        }

        private void DrawRoad(CenterLine road, bool withXSections)
        {
            m_Draw.DeleteLayer(LayerCenterLine);
            m_Draw.DeleteLayer(LayerCoordinateIP);
            m_Draw.DeleteLayer(LayerCoordinateMid);
            if (withXSections)
            {
                m_Draw.DeleteLayer(LayerXSection);
            }

            if (road == null || road.Elements.Count == 0)
            {
                return;
            }

            m_Draw.CreateLayer(LayerCenterLine, m_VisibleCenterLine);
            foreach (CenterLineElement element in road.Elements)
            {
                int steps = element.IsArc ? Math.Max(1, (int)Math.Ceiling(element.Length / ArcChord)) : 1;
                Coordinate previous = element.Start;
                for (int i = 1; i <= steps; i++)
                {
                    Coordinate next = i == steps
                        ? element.End
                        : road.PointAt(element.StartStation + element.Length * i / steps, 0.0);
                    m_Draw.DrawLine(previous, next, CadDraw.CadDrawColor.Green);
                    previous = next;
                }
            }

            m_Draw.CreateLayer(LayerCoordinateIP, m_VisibleCoordinateIP);
            int ipNumber = 1;
            foreach (CenterLineElement element in road.Elements)
            {
                Coordinate ip = IntersectionPoint(element);
                if (ip != null)
                {
                    CadPointEntity entity = m_Draw.DrawPoint("IP" + ipNumber.ToString(CultureInfo.InvariantCulture), ip);
                    entity.ColorNumber = (int)CadDraw.CadDrawColor.Green;
                    ipNumber++;
                }
            }

            List<double> stations = Stations(road, MidPointInterval);
            m_Draw.CreateLayer(LayerCoordinateMid, m_VisibleCoordinateMid);
            foreach (double station in stations)
            {
                CadPointEntity entity = m_Draw.DrawPoint(this.ChainageText(station), road.PointAt(station, 0.0));
                entity.ColorNumber = (int)CadDraw.CadDrawColor.Green;
            }

            if (withXSections)
            {
                m_Draw.CreateLayer(LayerXSection, m_VisibleXSection);
                foreach (double station in stations)
                {
                    m_Draw.DrawLine(road.PointAt(station, -XSectionHalfWidth), road.PointAt(station, XSectionHalfWidth),
                        CadDraw.CadDrawColor.Graphic, CadEntity.LineStyle.Dot);
                }
            }
        }

        /// <summary>
        /// The stations of the road's start and end, of the ends of its elements, and of every
        /// whole multiple of the interval between, in order.
        /// </summary>
        internal static List<double> Stations(CenterLine road, double interval)
        {
            SortedSet<double> result = new SortedSet<double>();
            result.Add(road.StartStation);
            result.Add(road.EndStation);
            foreach (CenterLineElement element in road.Elements)
            {
                result.Add(Math.Min(element.EndStation, road.EndStation));
            }

            for (double station = Math.Ceiling(road.StartStation / interval) * interval; station < road.EndStation; station += interval)
            {
                result.Add(station);
            }
            return new List<double>(result);
        }

        /// <summary>
        /// The IP point of an arc: where the tangents at its ends meet; null for a line, and for
        /// an arc of half a turn or more, whose tangents do not meet ahead of it.
        /// </summary>
        internal static Coordinate IntersectionPoint(CenterLineElement element)
        {
            if (!element.IsArc || element.Radius <= 0.0)
            {
                return null;
            }

            double sweep = element.Length / element.Radius;
            if (sweep >= Math.PI - 1.0E-6)
            {
                return null;
            }

            // The tangent at the start is square to the radius, turned towards the end.
            double rn = element.Start.N - element.Center.N;
            double re = element.Start.E - element.Center.E;
            double tn = element.Clockwise ? -re : re;
            double te = element.Clockwise ? rn : -rn;
            double scale = element.Radius * Math.Tan(sweep / 2.0) / Math.Sqrt(tn * tn + te * te);
            return new Coordinate(element.Start.N + tn * scale, element.Start.E + te * scale, Distance.DataEmpty);
        }

        private string ChainageText(double metres)
        {
            double value = metres;
            switch (this.DistanceUnit)
            {
                case DistanceUnit.Foot:
                    value = metres / 0.3048;
                    break;
                case DistanceUnit.USFoot:
                    value = metres * 3937.0 / 1200.0;
                    break;
            }
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
