/*
 * Lets the user pick a reference point and computes where it lies against a road alignment that
 * runs between a start point and an end point. The point can come from the combo box, from list or
 * map selection dialogs, or from picking a point on the CAD view. Each of these paths stores the
 * point in m_Data.CoordRef, and all but one then call Calc_AddList. Calc_AddList validates the
 * point, computes a RoadPosition and refreshes the result list, the map layer, the detail label
 * and the Record button. The Record button opens a memo page, and that page's Recorded event
 * writes the result to the log. Programmatic combo changes are guarded by m_CalcBlock, and
 * LogCompare tracks whether a start/end header block is open in the log.
 */
using ObveDex.Cad;
using ObveDex.Cad.CadControl;
using ObveDex.DBManager;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resources = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Shows results on two tabs, a list and a map, that share m_Data; the base page navigation
    /// supplies the OK, Cancel and page events that this form overrides or handles.
    /// </summary>
    sealed class CogoRoadWayForm : BaseFormNextPrev
    {
        /// <summary>
        /// Alias of the base form's OK button; it is enabled only while m_RoadPosition holds a
        /// computed result.
        /// </summary>
        BaseButtonLap button_Record;
        /// <summary>
        /// Pixel size given to each tab button created in CreateTabButton.
        /// </summary>
        Size m_CogoRoadTabSize = new Size(45, 45);
        TabButton m_TabButton;
        /// <summary>
        /// Index of the active tab, where 0 is the list and 1 is the map. The constructor
        /// overwrites it from the registry, and Event_ButtonCancel_Click writes it back.
        /// </summary>
        int CurrentTab = 1;
        /// <summary>
        /// Last combo index seen by SelectEntity_Point; it is compared there to decide who runs the
        /// calculation.
        /// </summary>
        int m_SelectedIndexOld = -1;
        CogoRoadData m_Data;
        /// <summary>
        /// Created once, in the first InitializeCad call, and reused afterwards; it draws into the
        /// Cogo layer of roadCadControl.
        /// </summary>
        CadDraw m_CadDraw;
        CoordSelectModule m_CoordSelect;
        /// <summary>
        /// Icons for the start and end points, recreated by every InitializeCad call.
        /// </summary>
        CadIconEntity m_IconEntityBP;
        CadIconEntity m_IconEntityEP;

        /// <summary>
        /// Must run before the constructor disables button_Record, because the field is null until
        /// this assignment.
        /// </summary>
        private void SetButtonInstance()
        {
            button_Record = ButtonOK;
        }

        #region TabButton
        /// <summary>
        /// The order of the Add calls fixes the tab indexes: the list tab is 0 and the map tab is
        /// 1, matching the values kept in CurrentTab.
        /// </summary>
        private void CreateTabButton()
        {
            m_TabButton = new TabButton(panel_Button);
            m_TabButton.Size = m_CogoRoadTabSize;
            m_TabButton.Location = NewLocation(0, 0);
            {
                TabButtonItem tabButtonItem = new TabButtonItem();
                tabButtonItem.Icon = AppResources.LoadIcon(IconType.Cogo_ListTab);
                tabButtonItem.Text = TabButton.TabList;
                tabButtonItem.ButtonClick += tabButton_List_Click;
                m_TabButton.Add(tabButtonItem);
            }
            {
                TabButtonItem tabButtonItem = new TabButtonItem();
                tabButtonItem.Icon = AppResources.LoadIcon(IconType.Cogo_MapTab);
                tabButtonItem.Text = TabButton.TabMap;
                tabButtonItem.ButtonClick += tabButton_Map_Click;
                m_TabButton.Add(tabButtonItem);
            }
        }

        /// <summary>
        /// Runs on every activation, so returning to this page reselects the last tab the user
        /// chose.
        /// </summary>
        private void InitializeTabPage()
        {
            m_TabButton.SelectedIndex = CurrentTab;
            m_TabButton.InitialzePage();
        }

        /// <summary>
        /// The list tab hides panel_Bottom, which holds the map, the CAD buttons and the detail
        /// label.
        /// </summary>
        private void tabButton_List_Click(object sender, EventArgs e)
        {
            try
            {
                CurrentTab = 0;
                panel_Bottom.Visible = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// The map tab shows panel_Bottom and brings it in front of its sibling controls.
        /// </summary>
        private void tabButton_Map_Click(object sender, EventArgs e)
        {
            try
            {
                CurrentTab = 1;
                panel_Bottom.Visible = true;
                panel_Bottom.BringToFront();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent must come first because every later step touches designer controls.
        /// AddList(null) lays out the result rows with blank values, and Record stays disabled
        /// until a calculation succeeds. The tab read from the registry only takes effect when
        /// OnActivated calls InitializeTabPage.
        /// </summary>
        public CogoRoadWayForm(CogoRoadData data)
        {
            try
            {
                m_Data = data;
                InitializeComponent();
                this.SetButtonInstance();
                this.InitializeSelectCoord();
                CreateTabButton();
                roadCadControl.AddUserMenuItems_XSection(false);
                roadCadControl.AddUserMenuItems_Coordinate(true);
                InitListView();
                AddList(null);
                SetIconButton();
                SetComboBoxItems();
                button_Record.Enabled = false;
                CurrentTab = m_Data.ReadReg_DefaultTab();
                m_Data.OpenAsFirst = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Binds the selection module to comboBox_Ref. Its OK event delivers points chosen in the
        /// list or map dialogs; the Second callback gates measurement behind station setup; the
        /// FirstCompleted callback draws the chosen point.
        /// </summary>
        private void InitializeSelectCoord()
        {
            m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelect.ButtonOKClick += coordSelect_ButtonOK_Click;
            m_CoordSelect.ComboBox = comboBox_Ref;
            m_CoordSelect.SelectedIndexChangedSecond += coordSelect_SelectedIndexChangedSecond;
            m_CoordSelect.SelectedIndexChangedFirstCompleted += coordSelect_SelectedIndexChangedFirstCompleted;
        }

        /// <summary>
        /// Both the stack restore and the reset to index -1 run with m_CalcBlock set. This stops
        /// Event_ComboBoxRef_SelectedIndexChanged from calculating, so the form opens with no point
        /// selected.
        /// </summary>
        private void SetComboBoxItems()
        {
            System.Collections.Generic.List<string> coordRef = Cogo.GetComoboBoxList();
            comboBox_Ref.SetAddString(coordRef);
            m_CalcBlock = true;
            this.comboBox_Ref.ReadStack(Cogo.StackCoordRef, string.Empty);
            this.comboBox_Ref.SelectedIndex = -1;
            m_CalcBlock = false;
        }

        private void SetIconButton()
        {
            //List
            button_List.Icon = AppResources.LoadIcon(IconType.Cogo_ListTab);
        }

        /// <summary>
        /// The first column is 95 wide and holds the row captions; the second takes the remaining
        /// width and right-aligns the values.
        /// </summary>
        private void InitListView()
        {
            listView.AddColumns(Resources.ListView_Column_Column, 95);
            listView.AddColumns(Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right);
        }

        #region リストボタン・マップボタン・リストビュー
        private void button_List_Click(object sender, EventArgs e)
        {
            Event_ButtonList_Click(sender, e);
        }

        /// <summary>
        /// Opens list selection around the current reference point; the chosen point comes back
        /// through coordSelect_ButtonOK_Click.
        /// </summary>
        private void Event_ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.InputPt;
                m_CoordSelect.SelectListCoord(this, m_Data.CoordRef);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void button_Map_Click(object sender, EventArgs e)
        {
            Event_ButtonMap_Click(sender, e);
        }
        /// <summary>
        /// Same flow as the list button, but the point is searched on the map.
        /// </summary>
        private void Event_ButtonMap_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.MapPt;
                m_CoordSelect.SelectMapCoord(this, m_Data.CoordRef);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Stores the point chosen in a dialog, shows it in the combo box and recalculates.
        /// </summary>
        private void coordSelect_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordRef = m_CoordSelect.SurveyCoordinate;
                m_CoordSelect.SetComboBoxItems(m_Data.CoordRef);
                Calc_AddList();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Only draws the chosen point and does not calculate. It returns true even when drawing
        /// threw, after the exception has been shown.
        /// </summary>
        private bool coordSelect_SelectedIndexChangedFirstCompleted(ref SurveyCoordinate coord)
        {
            try
            {
                m_CadDraw.DrawPoint(coord);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return true;
        }

        void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }
        /// <summary>
        /// Only the first point entity in the selection is used; null entries and other entity
        /// types are skipped.
        /// </summary>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                foreach (CadEntity ce in e.EntityList)
                {
                    if (ce != null && ce.Type == CadEntity.EntityType.Point)
                    {
                        CadPointEntity pt = (CadPointEntity)ce;
                        SelectEntity_Point(pt);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Maps a picked CAD point back to a survey coordinate, with a pick sound on success and a
        /// fail sound when none is found. If the combo index moved, nothing is calculated here and
        /// the combo box's own change handler is left to do it; only the new index is stored. If
        /// the index stayed the same, for example the same point picked again at index 3, no change
        /// event is relied on, so Calc_AddList is called directly.
        /// </summary>
        private void SelectEntity_Point(CadPointEntity pt)
        {
            FindSurveyCoordinate findCoordinate = new FindSurveyCoordinate(m_Data.DataCenter);
            SurveyCoordinate coordinate = findCoordinate.Find(pt);
            if (coordinate != null)
            {
                m_Data.CoordRef = coordinate;
                this.comboBox_Ref.SetComboBoxItems(m_Data.CoordRef.PointName, m_Data.CoordRef.CoordID);
                Sound_Pic();
                if (comboBox_Ref.SelectedIndex != m_SelectedIndexOld)
                {
                    m_SelectedIndexOld = comboBox_Ref.SelectedIndex;
                }
                else
                {
                    Calc_AddList();
                }
            }
            else
            {
                Sound_Fail();
            }
        }

        private void Sound_Pic()
        {
            Sound sound = new Sound(Sound.CommonSound.Pic);
            sound.Play();
        }

        private void Sound_Fail()
        {
            Sound sound = new Sound(Sound.CommonSound.Fail);
            sound.Play();
        }

        /// <summary>
        /// Reset by OnPageLoad so the default zoom is applied once per page load.
        /// </summary>
        bool m_DefaultZoomDone = false;
        void roadCadControl_Paint(object sender, PaintEventArgs e)
        {
            Event_RoadCadControl_Paint(sender, e);
        }
        /// <summary>
        /// Only the first paint after a page load zooms to the default window; later paints keep
        /// the user's pan and zoom.
        /// </summary>
        private void Event_RoadCadControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (!m_DefaultZoomDone)
                {
                    MapSelectForm.ZoomDefaultWindow(roadCadControl);
                    m_DefaultZoomDone = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance of this form. It is set around programmatic
        /// combo changes so the change handler skips calculation.
        /// </summary>
        static bool m_CalcBlock = false;

        //値変更イベント発行時にm_CoordRef変更
        void comboBox_Ref_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxRef_SelectedIndexChanged(sender, e);
        }
        /// <summary>
        /// Does nothing while either block flag is set. SetupDone is read before and after
        /// m_CoordSelect.SelectedIndexChanged because that call can run station setup; when setup
        /// becomes done the CAD view is rebuilt so the station appears. A selection is pushed onto
        /// the combo's stack only if it produced a result, and that push is made under m_CalcBlock
        /// so it does not re-enter this handler.
        /// </summary>
        private void Event_ComboBoxRef_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!CoordSelectModule.SelectedIndexChangeBlock && !m_CalcBlock)
                {
                    bool stationSetup = m_Data.DataCenter.CurrentStation.SetupDone;
                    m_Data.CoordRef = m_CoordSelect.SelectedIndexChanged();
                    bool newStationSetup = m_Data.DataCenter.CurrentStation.SetupDone;
                    if (!stationSetup)
                    {
                        // Only the change from not set up to set up triggers a redraw; a station
                        // that was already set up needs none.
                        if (newStationSetup) InitializeCad();
                    }
                    if (Calc_AddList() != null)
                    {
                        m_CalcBlock = true;
                        comboBox_Ref.WriteStack();
                        m_CalcBlock = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void button_Section_Click(object sender, EventArgs e)
        {
            Event_ButtonSection_Click(sender, e);
        }
        /// <summary>
        /// The Cogo layer is hidden while the as-built page is open. Afterwards the result is
        /// recalculated, since the dialog received m_Data, and OnActivated is called to rebuild the
        /// CAD view before the layer is shown again.
        /// </summary>
        private void Event_ButtonSection_Click(object sender, EventArgs e)
        {
            try
            {
                m_CadDraw.VisibleLayer(Cogo.LayerName, false);
                using (CalcAsBuildPageManage calcAsBuildPageManage = new CalcAsBuildPageManage(m_Data))
                {
                    calcAsBuildPageManage.ShowDialog();
                    Calc_AddList();
                    OnActivated();
                }
                m_CadDraw.VisibleLayer(Cogo.LayerName, true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }
        /// <summary>
        /// Station setup is handled entirely by m_Data.StationSetup; no recalculation follows here.
        /// </summary>
        private void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Created on the first OK press, added once as a page and reused for later records.
        /// </summary>
        LogMemoInputForm m_LogMemoInputForm;

        void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        /// <summary>
        /// Navigates to the memo page, creating it and hooking Recorded only the first time.
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_LogMemoInputForm == null)
                {
                    m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter, memoForm_OnPageLoad);
                    m_LogMemoInputForm.Recorded += memoForm_Recorded;
                    Add(m_LogMemoInputForm);
                }
                MoveToThePage(m_LogMemoInputForm);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Fills the memo page's list from this form's listView, so the memo page shows the current
        /// result.
        /// </summary>
        private void memoForm_OnPageLoad(object sender, EventArgs e)
        {
            try
            {
                m_LogMemoInputForm.InitListView(listView);
                m_LogMemoInputForm.AddList(listView);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// The log entry must be written before m_RoadPosition is cleared below. LogRefPt reads pos
        /// without a null check, which relies on Record being enabled only while a result exists.
        /// The reset clears the combo selection without calculating, empties the list entirely
        /// rather than restoring the blank rows, disables Record and clears the drawing layer.
        /// </summary>
        void memoForm_Recorded(object sender, EventArgs e)
        {
            try
            {
                LogRefPt(m_RoadPosition);
                MesBoxTimerForm.ShowRecordedMessage();
                m_CalcBlock = true;
                comboBox_Ref.SelectedIndex = -1;
                m_CalcBlock = false;
                listView.Items.Clear();
                button_Record.Enabled = false;

                m_RoadPosition = null;
                m_CadDraw.DeleteLayer(Cogo.LayerName);
                m_CadDraw.CreateLayer(Cogo.LayerName, true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Saves the active tab for the next opening, lets pending UI messages run, then closes
        /// through CloseAll so any open log block is ended.
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.WriteReg_DefaultTab(CurrentTab);
                Application.DoEvents();
                CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        #endregion

        /// <summary>
        /// The &amp;&amp; short-circuits, so the measurement form opens only after the station
        /// setup check passes; otherwise the result is false.
        /// </summary>
        private bool coordSelect_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelect.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        void roadCadControl_MouseUp(object sender, MouseEventArgs e)
        {
            Event_roadCadControl_MouseUp(sender, e);
        }
        /// <summary>
        /// Each mouse release restarts the one-second timer that hides the detail label.
        /// </summary>
        private void Event_roadCadControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                timer.Enabled = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        void timer_Tick(object sender, EventArgs e)
        {
            Event_timer_Tick(sender, e);
        }
        /// <summary>
        /// The timer is disabled first, so each start gives exactly one tick. The disposed check
        /// covers a tick that arrives while the form is closing.
        /// </summary>
        private void Event_timer_Tick(object sender, EventArgs e)
        {
            try
            {
                timer.Enabled = false;
                if (label_Detail.IsDisposed)
                {
                    return;
                }
                if (label_Detail.Visible)
                {
                    label_Detail.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Closes only when the user answers Yes to the end-survey question.
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// InitializeCad runs here, so m_OnActivatedBlock makes the OnActivated that follows skip a
        /// second redraw. Clearing m_DefaultZoomDone makes the next paint apply the default zoom.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                InitializeCad();
                m_OnActivatedBlock = true;
                m_DefaultZoomDone = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Draws cross sections, which are hidden, plus coordinates and the station from
        /// DataCenter, then resets the Cogo layer. Both icon fields are nulled first, so DrawIcon
        /// always creates fresh icons here and never takes its move branch.
        /// </summary>
        void InitializeCad()
        {
            roadCadControl.DrawXSectionAll(m_Data.DataCenter);
            roadCadControl.DrawCoordinate(m_Data.DataCenter);
            roadCadControl.DrawStation(m_Data.DataCenter);
            roadCadControl.VisibleXSectionAll = false;
            if (m_CadDraw == null)
            {
                m_CadDraw = new CadDraw(roadCadControl);
            }
            m_CadDraw.DeleteLayer(Cogo.LayerName);
            m_CadDraw.CreateLayer(Cogo.LayerName, true);
            m_IconEntityBP = m_IconEntityEP = null;
            m_IconEntityBP = DrawIcon(m_Data.CoordBP, m_IconEntityBP);
            m_IconEntityEP = DrawIcon(m_Data.CoordEP, m_IconEntityEP);
        }

        /// <summary>
        /// With a null entity, a new center-point icon is drawn at coord. Otherwise the existing
        /// entity is moved to coord.Coordinate and redrawn through EditEntity.
        /// </summary>
        CadIconEntity DrawIcon(SurveyCoordinate coord, CadIconEntity entity)
        {
            if (entity == null)
            {
                entity = m_CadDraw.DrawIcon(IconType.MapSelect_CenterPoint, coord);
            }
            else
            {
                entity.Location = coord.Coordinate;
                m_CadDraw.EditEntity(entity);
            }
            return entity;
        }

        /// <summary>
        /// True from OnPageLoad until the next OnActivated consumes it.
        /// </summary>
        bool m_OnActivatedBlock;
        /// <summary>
        /// Latest calculation result, or null when there is none; recording, redrawing and Record's
        /// enabled state depend on it.
        /// </summary>
        RoadPosition m_RoadPosition;
        /// <summary>
        /// Rebuilds the CAD view and redraws the current result on every activation except the
        /// first after a page load, then reapplies the saved tab.
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                if (!m_OnActivatedBlock)
                {
                    InitializeCad();
                    DrawMap(m_RoadPosition);
                }
                m_OnActivatedBlock = false;
                InitializeTabPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Central recalculation used by all selection paths. The result drives the list, map,
        /// label and Record button in that order. It is returned so callers can tell success, which
        /// is a non-null value, from failure.
        /// </summary>
        private RoadPosition Calc_AddList()
        {
            // A refused point leaves no result to show or record.
            m_RoadPosition = CheckInputData() ? CalcRoadPosition(true) : null;
            AddList(m_RoadPosition);
            DrawMap(m_RoadPosition);
            DrawLabel(m_RoadPosition);
            button_Record.Enabled = m_RoadPosition != null;
            return m_RoadPosition;
        }

        /// <summary>
        /// Shows the blank template when there is no result or when CoordRef has no 2D position;
        /// the short-circuit means CoordRef is not read for a null result. Coordinate rows in the
        /// template are filled with Distance.DataEmpty.
        /// </summary>
        private void AddList(RoadPosition roadPosition)
        {
            listView.Items.Clear();
            if (roadPosition == null || !m_Data.CoordRef.IsExist2D())
            {
                listView.AddList(Resources.View_PointName, "");
                listView.AddList(Resources.View_Width, "");
                listView.AddList(Resources.View_CumulativeDist, "");
                listView.AddList(Resources.View_Height, "");
                listView.AddList(string.Empty);
                listView.AddList(Resources.View_Point, "");
                listView.AddListVertical3D(new SurveyCoordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty));
                listView.AddList(string.Empty);
                listView.AddList(Resources.View_CoordCenger);
                listView.AddListVertical3D(new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty));
                return;
            }

            listView.AddList(Resources.View_PointName, roadPosition.Name);
            {
                // For example, an OffsetDist of 2.5 is listed as -2.5 when IsStructureTypeRiver is
                // true and as 2.5 otherwise; the label from DrawLabel always shows the unflipped
                // value.
                Distance d = (Distance)(IsStructureTypeRiver ? -1.0 : 1.0);
                listView.AddList(Resources.View_Width, d * roadPosition.OffsetDist);
            }
            listView.AddList(Resources.View_CumulativeDist, roadPosition.CumulativeDist);
            listView.AddList(Resources.View_Height, roadPosition.OffsetCoord.Z);
            listView.AddList(string.Empty);

            // A missing center height switches both the reference point and the center point to 2D
            // rows, so the two blocks always use the same format.
            if (roadPosition.CenterCoord.Z != Distance.DataEmpty)
            {
                listView.AddList(Resources.View_Point, m_Data.CoordRef.PointName);
                listView.AddListVertical3D(m_Data.CoordRef);
                listView.AddList(string.Empty);
                listView.AddList(Resources.View_CoordCenger);
                listView.AddListVertical3D(roadPosition.CenterCoord);
            }
            else
            {
                listView.AddList(Resources.View_Point, m_Data.CoordRef.PointName);
                listView.AddListVertical2D(m_Data.CoordRef);
                listView.AddList(string.Empty);
                listView.AddList(Resources.View_CoordCenger);
                listView.AddListVertical2D(roadPosition.CenterCoord);
            }
        }

        /// <summary>
        /// True only for the Replacement and ReplacementProcessing structure types.
        /// </summary>
        private bool IsStructureTypeRiver
        {
            get
            {
                if (m_Data.DataCenter.JobInfo.StructureType == DBManager.StructureType.Replacement ||
                    m_Data.DataCenter.JobInfo.StructureType == DBManager.StructureType.ReplacementProcessing)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Always rebuilds the layer with the start and end icons. With a result, it also draws a
        /// line from the center point to the offset point, with an icon at each end. It needs
        /// m_CadDraw, which exists only after InitializeCad has run.
        /// </summary>
        private void DrawMap(RoadPosition roadPosition)
        {
            m_CadDraw.DeleteLayer(Cogo.LayerName);
            m_CadDraw.CreateLayer(Cogo.LayerName, true);
            m_CadDraw.DrawIcon(IconType.MapSelect_CenterPoint, m_Data.CoordBP);
            m_CadDraw.DrawIcon(IconType.MapSelect_CenterPoint, m_Data.CoordEP);
            if (roadPosition != null)
            {
                m_CadDraw.DrawLine(roadPosition.CenterCoord, roadPosition.OffsetCoord);
                //センター用にアイコン描画
                m_CadDraw.DrawIcon(IconType.Cogo_AsBuilt, roadPosition.CenterCoord);
                m_CadDraw.DrawIcon(IconType.Cogo_MapResult, roadPosition.OffsetCoord);
            }
        }

        /// <summary>
        /// Builds two lines joined by CR LF: the width caption with the formatted OffsetDist, then
        /// the distance caption with roadPosition.Name. With no result, the label is emptied and
        /// hidden.
        /// </summary>
        private void DrawLabel(RoadPosition roadPosition)
        {
            if (roadPosition == null)
            {
                label_Detail.Text = string.Empty;
                label_Detail.Visible = false;
                return;
            }
            string text = string.Empty;
            text += Resources.View_WidthColon;
            text += AppResources.ToString(roadPosition.OffsetDist);
            text += "\r\n";
            text += Resources.View_DistColon;
            text += roadPosition.Name;
            label_Detail.Text = text;
            label_Detail.Visible = true;
        }

        /// <summary>
        /// On failure, focus moves to the combo box so the user can pick another point.
        /// </summary>
        private bool CheckInputData()
        {
            if (!BaseCalcAsBuildModule.CheckSelectCoord(m_Data.CoordRef, true))
            {
                comboBox_Ref.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// showMessage is passed through to RoadCalc unchanged. The result is null when the point cannot
        /// be placed on the alignment between the start and end chainages.
        /// </summary>
        private RoadPosition CalcRoadPosition(bool showMessage)
        {
            // Calc_AddList passes true, so RoadCalc may show its own message when it returns null.
            return RoadCalc.CalcAsBuilt(m_Data.DataCenter, m_Data.CoordRef.Coordinate, m_Data.CumulativeBP, m_Data.CumulativeEP, showMessage);
        }

        /// <summary>
        /// Created on the first record with the log writer and the station that are current at that
        /// moment, then reused.
        /// </summary>
        Log.LogRecord m_Log;
        LogCompare m_LogCompare = new LogCompare();
        /// <summary>
        /// Writes a start/end header when needed, then a child entry with the point, the road
        /// position values and the memo text.
        /// </summary>
        private void LogRefPt(RoadPosition pos)
        {
            if (m_Log == null) { m_Log = new Log.LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation); }
            // A fresh start/end header is logged when none is open yet or when the start or end
            // point differs from the last one written.
            if (!m_LogCompare.BPEPWrite || !m_LogCompare.CompareData(m_Data))
            {
                LogCogoRoadCalc(m_Log);
            }
            m_Log.LogChildCalRefPt(m_Data.CoordRef, pos.Name, pos.CenterCoord, pos.OffsetDist, pos.OffsetCoord.Z, pos.CumulativeDist, m_LogMemoInputForm.Memo);
        }

        /// <summary>
        /// Any open block is ended before the new one starts, and the start and end IDs are
        /// remembered for later comparisons. Each point writes its name, N and E; Z is written only
        /// when it is not Distance.DataEmpty.
        /// </summary>
        private void LogCogoRoadCalc(Log.LogRecord log)
        {
            if (m_LogCompare.BPEPWrite) log.LogEnd();
            m_LogCompare.SetData(this.m_Data);
            m_LogCompare.BPEPWrite = true;
            log.LogStart(ObveDex.Mobile.Log.TagNo.P7);
            log.LogOutValue(ObveDex.Mobile.Log.AtrNo.bp_name, m_Data.CoordBP.PointName);
            log.LogOutValue(ObveDex.Mobile.Log.AtrNo.bp1, m_Data.CoordBP.Coordinate.N);
            log.LogOutValue(ObveDex.Mobile.Log.AtrNo.bp2, m_Data.CoordBP.Coordinate.E);
            if (m_Data.CoordBP.Coordinate.Z != Distance.DataEmpty)
            {
                log.LogOutValue(ObveDex.Mobile.Log.AtrNo.bp3, m_Data.CoordBP.Coordinate.Z);
            }
            log.LogOutValue(ObveDex.Mobile.Log.AtrNo.tp_name, m_Data.CoordEP.PointName);
            log.LogOutValue(ObveDex.Mobile.Log.AtrNo.tp1, m_Data.CoordEP.Coordinate.N);
            log.LogOutValue(ObveDex.Mobile.Log.AtrNo.tp2, m_Data.CoordEP.Coordinate.E);
            if (m_Data.CoordEP.Coordinate.Z != Distance.DataEmpty)
            {
                log.LogOutValue(ObveDex.Mobile.Log.AtrNo.tp3, m_Data.CoordEP.Coordinate.Z);
            }
        }

        /// <summary>
        /// Removes the Cogo layer, hides the coordinate and road layers and ends any open log block
        /// before the base close.
        /// </summary>
        public void CloseAll(bool mode)
        {
            m_CadDraw.DeleteLayer(Cogo.LayerName);
            roadCadControl.VisibleCoorinateLayer = false;
            roadCadControl.VisibleRoadLayer = false;
            LogEnd();
            base.CloseAll(mode);
        }

        /// <summary>
        /// Idempotent: once BPEPWrite is cleared, further calls do nothing, so CloseAll and later
        /// calls cannot end the same block twice.
        /// </summary>
        public void LogEnd()
        {
            if (m_LogCompare.BPEPWrite)
            {
                if (m_Log != null)
                {
                    m_Log.LogEnd();
                }
                m_LogCompare.BPEPWrite = false;
            }
        }

        /// <summary>
        /// Disposes the designer component container, which owns the combo box, list view and timer
        /// created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private RoadCadControl roadCadControl;
        private BaseListView listView;
        private ComboBoxString comboBox_Ref;
        private System.Windows.Forms.Label label_Ref;
        private BaseButton button_List;
        private BaseButton button_End;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;
        private CadButtonControl cadButtonControl;
        private System.Windows.Forms.Label label_Detail;
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Besides layout, this wires the events. button_First opens the section page, button_End
        /// goes to the map selection handler, the CAD control reports paint, selection and
        /// mouse-up, and the 1000 ms timer hides the detail label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoRoadWayForm));
            this.roadCadControl = new RoadCadControl();
            this.label_Ref = new System.Windows.Forms.Label();
            this.comboBox_Ref = new ComboBoxString(this.components);
            this.listView = new BaseListView(this.components);
            this.button_List = new BaseButton();
            this.button_End = new BaseButton();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.cadButtonControl = new CadButtonControl();
            this.label_Detail = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // button_First
            //
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Section_Click);
            //
            // button_Second
            //
            resources.ApplyResources(this.button_Second, "button_Second");
            //
            // button_Third
            //
            resources.ApplyResources(this.button_Third, "button_Third");
            //
            // button_Fourth
            //
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            //
            // panel_Top
            //
            this.panel_Top.Controls.Add(this.button_End);
            this.panel_Top.Controls.Add(this.button_List);
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.comboBox_Ref);
            this.panel_Top.Controls.Add(this.label_Ref);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            //
            // panel_Bottom
            //
            this.panel_Bottom.Controls.Add(this.label_Detail);
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            //
            // BaseFormMenu
            //
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            //
            // roadCadControl
            //
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            this.roadCadControl.DistanceUnit = DistanceUnit.Meter;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.roadCadControl_Paint);
            this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            this.roadCadControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.roadCadControl_MouseUp);
            //
            // label_Ref
            //
            resources.ApplyResources(this.label_Ref, "label_Ref");
            this.label_Ref.Name = "label_Ref";
            //
            // comboBox_Ref
            //
            this.comboBox_Ref.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Ref.JobDepend = true;
            resources.ApplyResources(this.comboBox_Ref, "comboBox_Ref");
            this.comboBox_Ref.Name = "comboBox_Ref";
            this.comboBox_Ref.TwoByte = StringType.NotAllow;
            this.comboBox_Ref.Type = ComboBoxStringType.Coordinate;
            this.comboBox_Ref.SelectedIndexChanged += new System.EventHandler(this.comboBox_Ref_SelectedIndexChanged);
            //
            // listView
            //
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            //
            // button_List
            //
            this.button_List.ButtonType = ButtonType.Normal;
            this.button_List.Icon_Disable = null;
            this.button_List.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_List, "button_List");
            this.button_List.Name = "button_List";
            this.button_List.Click += new System.EventHandler(this.button_List_Click);
            //
            // button_End
            //
            this.button_End.ButtonType = ButtonType.Normal;
            this.button_End.Icon_Disable = null;
            this.button_End.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_End, "button_End");
            this.button_End.Name = "button_End";
            this.button_End.Click += new System.EventHandler(this.button_Map_Click);
            //
            // menuItem_StationSetup
            //
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            //
            // cadButtonControl
            //
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Select;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
            //
            // label_Detail
            //
            this.label_Detail.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Detail, "label_Detail");
            this.label_Detail.Name = "label_Detail";
            //
            // timer
            //
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            //
            // CogoRoadWayForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Close;
            this.ButtonOKType = ButtonOKType.Record;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_roadrefpt";
            this.MenuItemEndVisible = true;
            this.Name = "CogoRoadWayForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Log比較
        /// <summary>
        /// Remembers whether a start/end header block is open in the log and which start and end
        /// CoordIDs it was written for.
        /// </summary>
        class LogCompare
        {
            private bool m_BPEPWrite = false;//BP・EP書き込み済み

            int m_BpID;
            int m_EpID;

            public bool BPEPWrite
            {
                get { return m_BPEPWrite; }
                set { m_BPEPWrite = value; }
            }
            /// <summary>
            /// Called before each new header is written, so CompareData checks against the points
            /// of the last header.
            /// </summary>
            public void SetData(CogoRoadData data)
            {
                m_BpID = data.CoordBP.CoordID;
                m_EpID = data.CoordEP.CoordID;
            }
            /// <summary>
            /// Compares only CoordID values, so points with the same IDs count as unchanged even if
            /// their coordinates differ.
            /// </summary>
            public bool CompareData(CogoRoadData data)
            {
                if (m_BpID != data.CoordBP.CoordID) return false;
                if (m_EpID != data.CoordEP.CoordID) return false;
                return true;
            }
        }
        #endregion
    }
}
