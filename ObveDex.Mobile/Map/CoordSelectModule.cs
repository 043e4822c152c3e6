using System;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.TSMeasure;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Gives a page one point of the job to work with, chosen in one of four ways:
    /// <list type="bullet">
    /// <item>in the page's point combo box (<see cref="ComboBox"/>), whose first items are
    /// "New point" (the user types a name and coordinates, and the point is recorded in the job;
    /// the name of a job point alone gives that point) and "Measure" (the point is measured, see
    /// <see cref="SelectedIndexChangedSecond"/>), followed by the names chosen before; the page
    /// calls <see cref="SelectedIndexChanged"/> when the selection changes;</item>
    /// <item>from the list of the job's points (<see cref="SelectListCoord"/>);</item>
    /// <item>on the map (<see cref="SelectMapCoord"/>);</item>
    /// <item>by measuring it (<see cref="MsrForm(Station, ref SurveyCoordinate)"/>).</item>
    /// </list>
    /// A point chosen from the list or the map is told by <see cref="ButtonOKClick"/>; the page
    /// then reads <see cref="SurveyCoordinate"/> and shows it in the combo box with
    /// <see cref="SetComboBoxItems"/>.
    /// </summary>
    public class CoordSelectModule
    {
        /// <summary>
        /// Where a point may be chosen from once the list or the map is open: the list page
        /// offers the map too, and the map page the list, only for <see cref="All"/>.
        /// </summary>
        public enum Type
        {
            /// <summary>From the list or the map, either leading to the other.</summary>
            All,

            /// <summary>From the list only.</summary>
            InputPt,

            /// <summary>On the map only.</summary>
            MapPt,
        }

        /// <summary>
        /// Asked when "Measure" is chosen: measures the point into coord; false when it was not
        /// measured.
        /// </summary>
        public delegate bool SelectedIndexChangedSecondDelegete(ref SurveyCoordinate coord);

        /// <summary>
        /// Asked when a point has been typed as a new point: false refuses it.
        /// </summary>
        public delegate bool SelectedIndexChangedFirstCompletedDelegete(ref SurveyCoordinate coord);

        /// <summary>
        /// Gives the station to measure from, setting the instrument up first where needed; null
        /// when there is none.
        /// </summary>
        public delegate Station StationSetupDelegete();

        private readonly DataCenter m_DataCenter;
        private SurveyCoordinate m_SurveyCoordinate = new SurveyCoordinate();
        private ComboBoxString m_ComboBox;
        private int m_SelectedIndex = -1;

        public CoordSelectModule(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
            this.SearchPointType = Type.All;
        }

        /// <summary>
        /// Raised when a point has been chosen from the list or on the map.
        /// </summary>
        public event EventHandler ButtonOKClick;

        /// <summary>
        /// Asked to measure the point when "Measure" is chosen in the combo box. With no handler
        /// the point is measured from the station that <see cref="StationSetup"/> gives.
        /// </summary>
        public event SelectedIndexChangedSecondDelegete SelectedIndexChangedSecond;

        /// <summary>
        /// Asked when a new point has been typed, before it is recorded.
        /// </summary>
        public event SelectedIndexChangedFirstCompletedDelegete SelectedIndexChangedFirstCompleted;

        /// <summary>
        /// Asked for the station before a measurement that no SelectedIndexChangedSecond handler
        /// makes.
        /// </summary>
        public event StationSetupDelegete StationSetup;

        /// <summary>
        /// Raised when the map page opens, for the page to draw its help on it.
        /// </summary>
        public event MapSelectForm.OnFormActivatedEventHandler MapSelectForm_Activated;

        /// <summary>
        /// Raised when a point is tapped on the map page.
        /// </summary>
        public event MapSelectForm.OnCadControlSelectEntityEventHandler MapSelectForm_CadDraw_SelectEntity;

        /// <summary>
        /// True while a module changes its combo box itself: the page's SelectedIndexChanged
        /// handler should then not act, and <see cref="SelectedIndexChanged"/> gives the point
        /// already chosen.
        /// </summary>
        public static bool SelectedIndexChangeBlock { get; private set; }

        /// <summary>
        /// The page's point combo box; null when the page has none.
        /// </summary>
        public ComboBoxString ComboBox
        {
            get { return m_ComboBox; }
            set
            {
                m_ComboBox = value;
                m_SelectedIndex = value == null ? -1 : value.SelectedIndex;
            }
        }

        /// <summary>
        /// Where a point may be chosen from once the list or the map is open.
        /// </summary>
        public Type SearchPointType { get; set; }

        /// <summary>
        /// The point chosen (a copy); an empty point when none is.
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            get { return new SurveyCoordinate(m_SurveyCoordinate); }
        }

        #region The combo box

        /// <summary>
        /// Works out the point the combo box's selection names: for "New point", asks for it
        /// (recording it in the job); for "Measure", measures it; for a name, the job point of
        /// that name (an empty point when the job has none). When the user gives up, the combo box
        /// goes back to the point chosen before, which is given.
        /// </summary>
        public SurveyCoordinate SelectedIndexChanged()
        {
            if (SelectedIndexChangeBlock || m_ComboBox == null)
            {
                return this.SurveyCoordinate;
            }

            string text = m_ComboBox.SelectedIndex >= 0 ? m_ComboBox.SelectedItem.ToString() : m_ComboBox.Text;
            if (text == AppResources.ComboBox_NewPoint)
            {
                SurveyCoordinate typed;
                if (this.InputNewPoint(m_ComboBox.FindForm(), out typed))
                {
                    this.Choose(typed);
                    this.SetComboBoxItems(typed);
                }
                else
                {
                    this.RestoreSelection();
                }
            }
            else if (text == AppResources.ComboBox_Measure)
            {
                SurveyCoordinate measured = new SurveyCoordinate();
                if (this.Measure(ref measured))
                {
                    this.Choose(measured);
                    m_SelectedIndex = m_ComboBox.SelectedIndex;
                }
                else
                {
                    this.RestoreSelection();
                }
            }
            else if (text.Length == 0)
            {
                this.Choose(new SurveyCoordinate());
                m_SelectedIndex = m_ComboBox.SelectedIndex;
            }
            else
            {
                SurveyCoordinate point = m_DataCenter == null ? null : m_DataCenter.FindPoint(text);
                this.Choose(point ?? new SurveyCoordinate() { PointName = text });
                m_ComboBox.CoordID = point == null ? 0 : point.CoordID;
                m_SelectedIndex = m_ComboBox.SelectedIndex;
            }

            return this.SurveyCoordinate;
        }

        /// <summary>
        /// Shows the point in the combo box: its name on top of the names chosen before, selected
        /// (without the page acting on the change). A point with no name leaves the combo box as
        /// it is; with no combo box nothing is done.
        /// </summary>
        public void SetComboBoxItems(SurveyCoordinate coord)
        {
            if (m_ComboBox == null || coord == null || coord.PointName.Length == 0)
            {
                return;
            }

            bool block = SelectedIndexChangeBlock;
            SelectedIndexChangeBlock = true;
            try
            {
                m_ComboBox.SetComboBoxItems(coord.PointName, coord.CoordID);
                m_SelectedIndex = m_ComboBox.SelectedIndex;
            }
            finally
            {
                SelectedIndexChangeBlock = block;
            }
        }

        private void Choose(SurveyCoordinate point)
        {
            m_SurveyCoordinate = new SurveyCoordinate(point);
        }

        /// <summary>
        /// Selects again what was selected before the user gave up.
        /// </summary>
        private void RestoreSelection()
        {
            bool block = SelectedIndexChangeBlock;
            SelectedIndexChangeBlock = true;
            try
            {
                m_ComboBox.SelectedIndex = m_SelectedIndex < m_ComboBox.Items.Count ? m_SelectedIndex : -1;
            }
            finally
            {
                SelectedIndexChangeBlock = block;
            }
        }

        /// <summary>
        /// Asks for a new point and records it in the job; a job point's name alone gives that
        /// point. False when the user gives up or the page refuses the point.
        /// </summary>
        private bool InputNewPoint(IWin32Window owner, out SurveyCoordinate point)
        {
            point = null;
            using (CoordinateInputForm form = new CoordinateInputForm(m_DataCenter))
            {
                form.NameRequired = true;
                form.AllowJobPoint = true;
                form.Message = "Type a new point, or the name of a job point.";
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                point = form.Result;
                if (form.ResultIsJobPoint)
                {
                    return true;
                }
            }

            SelectedIndexChangedFirstCompletedDelegete handler = this.SelectedIndexChangedFirstCompleted;
            if (handler != null && !handler(ref point))
            {
                return false;
            }

            point.DataSource = SurveyCoordinate.DataSourceT.None;
            CoordinateControl.AddToDB_Coordinate(m_DataCenter, point);
            return true;
        }

        /// <summary>
        /// Measures the point as "Measure" in the combo box asks.
        /// </summary>
        private bool Measure(ref SurveyCoordinate coord)
        {
            SelectedIndexChangedSecondDelegete handler = this.SelectedIndexChangedSecond;
            if (handler != null)
            {
                return handler(ref coord);
            }

            if (this.StationSetup != null)
            {
                return this.MsrForm(this.StationSetup, ref coord);
            }

            Station station = m_DataCenter == null ? null : m_DataCenter.CurrentStation;
            if (station == null || !station.SetupDone)
            {
                MesBox.Show("Set the station up first.", MessageBoxIcon.Warning);
                return false;
            }
            return this.MsrForm(station, ref coord);
        }

        #endregion

        #region The list and the map

        /// <summary>
        /// Shows the list of the job's points, <paramref name="coord"/> selected when it is one;
        /// when the user chooses a point, it becomes <see cref="SurveyCoordinate"/> and
        /// <see cref="ButtonOKClick"/> is raised.
        /// </summary>
        public void SelectListCoord(Form owner, SurveyCoordinate coord)
        {
            SurveyCoordinate chosen;
            DialogResult result = this.ShowList(owner, coord, out chosen);
            if (result == DialogResult.Retry)
            {
                result = this.ShowMap(owner, coord, out chosen);
            }
            this.Chosen(result, chosen);
        }

        /// <summary>
        /// Shows the map of the job, <paramref name="coord"/> marked when it is a job point; when
        /// the user chooses a point, it becomes <see cref="SurveyCoordinate"/> and
        /// <see cref="ButtonOKClick"/> is raised.
        /// </summary>
        public void SelectMapCoord(Form owner, SurveyCoordinate coord)
        {
            SurveyCoordinate chosen;
            DialogResult result = this.ShowMap(owner, coord, out chosen);
            if (result == DialogResult.Retry)
            {
                result = this.ShowList(owner, coord, out chosen);
            }
            this.Chosen(result, chosen);
        }

        private DialogResult ShowList(Form owner, SurveyCoordinate coord, out SurveyCoordinate chosen)
        {
            chosen = null;
            using (ListViewCoordinate form = new ListViewCoordinate(m_DataCenter))
            {
                form.SelectMode = true;
                form.MapButtonVisible = this.SearchPointType == Type.All;
                form.SelectPoint(coord);
                DialogResult result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    chosen = form.SurveyCoordinate;
                }
                return result;
            }
        }

        private DialogResult ShowMap(Form owner, SurveyCoordinate coord, out SurveyCoordinate chosen)
        {
            chosen = null;
            using (MapSelectForm form = new MapSelectForm(m_DataCenter, coord))
            {
                form.ListButtonVisible = this.SearchPointType == Type.All;
                form.FormActivated += e =>
                {
                    MapSelectForm.OnFormActivatedEventHandler handler = this.MapSelectForm_Activated;
                    if (handler != null)
                    {
                        handler(e);
                    }
                };
                form.CadControlSelectEntity += e =>
                {
                    MapSelectForm.OnCadControlSelectEntityEventHandler handler = this.MapSelectForm_CadDraw_SelectEntity;
                    if (handler != null)
                    {
                        handler(e);
                    }
                };
                DialogResult result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    chosen = form.SurveyCoordinate;
                }
                return result;
            }
        }

        private void Chosen(DialogResult result, SurveyCoordinate chosen)
        {
            if (result != DialogResult.OK || chosen == null)
            {
                return;
            }

            this.Choose(chosen);
            EventHandler handler = this.ButtonOKClick;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Measuring

        /// <summary>
        /// Measures a point from the station: the measuring page is shown, and its observation
        /// gives the point's position (and its name, when one was typed there).
        /// </summary>
        /// <returns>false when the user gave up, or there is no station</returns>
        public bool MsrForm(Station station, ref SurveyCoordinate coord)
        {
            if (station == null)
            {
                return false;
            }

            TSRawData rawData = new TSRawData();
            rawData.PointName = coord == null ? string.Empty : coord.PointName;
            using (MeasureForm form = new MeasureForm(m_DataCenter, rawData))
            {
                form.Station = station;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }

            SurveyCoordinate measured = new SurveyCoordinate(station.GetTargetCoordinate(rawData));
            measured.PointName = rawData.PointName ?? string.Empty;
            coord = measured;
            return true;
        }

        /// <summary>
        /// Measures a point from the station that the delegate gives (it may set the instrument
        /// up first); false when it gives none, or the user gave up.
        /// </summary>
        public bool MsrForm(StationSetupDelegete stationSetup, ref SurveyCoordinate coord)
        {
            Station station = stationSetup == null ? null : stationSetup();
            return station != null && this.MsrForm(station, ref coord);
        }

        #endregion

        /// <summary>
        /// Tells the user, in a message that closes itself, the point that is about to be
        /// recorded: its name and position.
        /// </summary>
        public static void RealTimeMessage(SurveyCoordinate coord, Form owner)
        {
            if (coord == null)
            {
                return;
            }

            string text = coord.PointName + Environment.NewLine
                + "N " + AppResources.ToString(coord.Coordinate.N) + "  E " + AppResources.ToString(coord.Coordinate.E);
            if (coord.Coordinate.Z.HasValue)
            {
                text += "  Z " + AppResources.ToString(coord.Coordinate.Z);
            }

            using (MesBoxTimerForm form = new MesBoxTimerForm(text))
            {
                form.ShowDialog(owner);
            }
        }
    }
}
