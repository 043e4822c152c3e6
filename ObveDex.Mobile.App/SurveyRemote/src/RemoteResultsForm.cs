/*
 * Shows the results of remote distance measurement between total-station observations and keeps a
 * CAD drawing, a result list and the button states in step with them. Points observed on the
 * measuring page arrive through the shared RemoteData: the measuring page sets MeasureOK, and the
 * next OnActivated calls CalcResults to append the new point. UpdataAllData then rebuilds the
 * connecting lines, either as radiation from a reference point or as a chain of consecutive
 * points. It picks the line that matches the current start/end pair, and CalcMain computes its
 * result for display. Taps on the drawing choose a line or a reference point in New mode, or
 * toggle points for deletion in Edit mode. Record writes the last computed result with a memo to
 * the work log and remembers the pair so that it is not recorded twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    // 結果・水平リモコン
    internal sealed class RemoteResultsForm : BaseFormNextPrev
    {
        // プロパティ
        private RemoteData m_Data;
        /// <summary>
        /// Drawing helper bound to roadCadControl. Every point, line and icon this form draws goes
        /// on the SurveyRemote.LayerName layer, which DrawInit deletes and recreates.
        /// </summary>
        private CadDraw m_CadDraw;
        /// <summary>
        /// Index into m_Data.ListPoint of the reference point that radiation lines start from. A
        /// value of -1 means the lines start at the instrument station. InitStartCoordinate and
        /// SetStartPoint fall back to 0 when the index is out of range.
        /// </summary>
        private int m_RefNo;
        /// <summary>
        /// Station icon drawn by DrawInit at the instrument coordinate. SelectEntity_Icon compares
        /// it by reference, so it must be the icon from the latest DrawInit.
        /// </summary>
        private CadIconEntity m_TS;
        /// <summary>
        /// New mode lets taps choose lines or the reference point. Edit mode lets taps mark points
        /// for deletion, and SetViewData disables most buttons while it is active.
        /// </summary>
        private EditMode m_EditMode;
        /// <summary>
        /// Set once the log header block with the remote type has been written. Prev resets it, so
        /// the next session writes the header again.
        /// </summary>
        private bool m_LogFlag;
        /// <summary>
        /// Last line that CalcMain computed successfully. Together with m_RdmResultLog it is what
        /// Record writes to the log and what the memo page shows.
        /// </summary>
        private ConnectionData m_ConnectionDataLog;
        private RdmResult m_RdmResultLog = new RdmResult();
        /// <summary>
        /// Viewport saved when a reference is chosen by tapping. Redraws zoom back to it instead of
        /// fitting all points, and Prev clears it.
        /// </summary>
        private Coordinate[] m_ViewPort;
        /// <summary>
        /// Points marked for deletion in Edit mode. Each entry is a new PointData that shares the
        /// marked point's CadPointEntity (used for identity matching) and holds the delete icon
        /// drawn over that point.
        /// </summary>
        private List<PointData> m_ListDelete = new List<PointData>();
        /// <summary>
        /// When true, the next OnActivated draws the center line, recreates the layer and resets
        /// the start coordinate. It starts true and Prev sets it again; OnActivated clears it after
        /// one use.
        /// </summary>
        private bool m_UpdateAllViewFlag = true;
        // 子ページ
        private RemoteMeasureForm m_Msr;
        /// <summary>
        /// Set once a reference point has been chosen by tapping, which stops CalcResults from
        /// making the first observed point the start. Init_AfterDeleteData clears it when at most
        /// one point remains.
        /// </summary>
        private bool m_MapSelectFlag = false;
        /// <summary>
        /// Memo input page, created on the first Record and reused on later ones.
        /// </summary>
        private LogMemoInputForm m_LogMemoInputForm;



        // --------------------------------------------------
        // 生成
        // --------------------------------------------------

        // コンストラクタ
        private RemoteResultsForm()
        {
            // Builds only the designer controls; none of the fields the handlers use are set here.
            InitializeComponent();
        }

        // コンストラクタ
        public RemoteResultsForm(RemoteData data)
        {
            // Any exception during setup is shown with ExceptionMessage.Show rather than passed to
            // the caller.
            try
            {
                m_Data = data;

                InitializeComponent();
                // Must follow InitializeComponent, because it copies the base form's button
                // instances into the fields that SetViewData uses.
                SetButtonInstance();
                // The drawing helper must exist before any layer or entity work in the later
                // calls.
                m_CadDraw = new CadDraw(roadCadControl);
                InitListView(listView);
                // Applies the button states for the current edit mode and point count before the
                // first activation.
                SetViewData();

                // 器械高ComboBoxを初期化する
                comboBox_HT.ReadStack_Height(0);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // リストビューを初期化する
        private void InitListView(BaseListView listView)
        {
            // The first column is fixed at 90 wide and the second takes the remaining width. The
            // memo page's list view reuses this layout through memoForm_OnPageLoad.
            listView.AddColumns(Resources.ListView_Column_Column, 90);
            listView.AddColumns(Resources.ListView_Column_Results, listView.ColumnsWidthMax);
        }

        // リモコン測量をクリアする
        public void Clear()
        {
            // Removes the drawing layer and empties points, lines and pending deletions. The
            // record lists in m_Data are left as they are.
            m_CadDraw.DeleteLayer(SurveyRemote.LayerName);
            m_Data.ListData.Clear();
            m_ListDelete.Clear();
            m_Data.ListPoint.Clear();
            m_Data.MeasureOK = false;
        }



        // --------------------------------------------------
        // イベント
        // --------------------------------------------------

        // [観測]
        private void Event_ButtonSurvey_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves the instrument height to its history and as the current target height
                // before switching pages, so the measurement uses the value shown.
                comboBox_HT.WriteStack();
                TargetSetReg.WriteCurrent(comboBox_HT.Data);
                // Hands this form to the shared data before the measuring page takes over.
                m_Data.ResultsForm = this;
                MoveToThe_MsrPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 遷移
        private void MoveToThe_MsrPage()
        {
            // The measuring page is created and added as a child once, then reused on every later
            // observation.
            if (m_Msr == null)
            {
                m_Msr = new RemoteMeasureForm(m_Data);
                Add(m_Msr);
            }
            // Recomputed on each visit so that the next observation gets the lowest free numeric
            // name.
            m_Msr.PointName = GetPointName();
            MoveToThePage(m_Msr);
        }

        // [戻る]
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Forces a full redraw and a new log header the next time the page opens. It also
                // discards pending delete marks, whose icons go away with the deleted layer, and
                // drops the saved viewport.
                m_UpdateAllViewFlag = true;
                m_LogFlag = false;
                m_CadDraw.DeleteLayer(SurveyRemote.LayerName);
                if (m_EditMode == EditMode.Edit)
                {
                    m_EditMode = EditMode.New;
                    m_ListDelete.Clear();
                }
                m_ViewPort = null;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // CADコントロール 図面選択
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Taps select lines and the reference in New mode; in Edit mode they toggle delete
                // marks.
                if (m_EditMode == EditMode.New)
                {
                    roadCadControl_SelectEntity_New(sender, e);
                }
                else
                {
                    roadCadControl_SelectEntity_Edit(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void roadCadControl_SelectEntity_New(object sender, CadControl.SelectEntityEventArgs e)
        {
            // The first point or icon in the tap list ends the loop and counts as success, even in
            // continuance mode, where the tap changes nothing. A line branch does not end the
            // loop, so isOK holds the result of the last line checked unless a later point or icon
            // ends the loop.
            bool isOK = false;
            foreach (CadEntity obj in e.EntityList)
            {
                if (obj == null) continue;
                if (obj.Type == CadEntity.EntityType.Point)
                {
                    CadPointEntity pt = new CadPointEntity(new Coordinate(), "");
                    pt = (CadPointEntity)obj;
                    if (m_Data.RemoteWay == RemoteWay.Radiation)
                    {
                        SelectEntity_Point(pt);
                    }
                    isOK = true;
                    break;
                }
                if (obj.Type == CadEntity.EntityType.Line)
                {
                    CadLineEntity lt = new CadLineEntity(new Coordinate(), new Coordinate());
                    lt = (CadLineEntity)obj;
                    isOK = SelectEntity_Line(lt);
                }
                if (obj.Type == CadEntity.EntityType.Icon)
                {
                    CadIconEntity it = new CadIconEntity(AppResources.LoadIcon(IconType.TS));
                    it = (CadIconEntity)obj;
                    if (m_Data.RemoteWay == RemoteWay.Radiation)
                    {
                        SelectEntity_Icon(it);
                    }
                    isOK = true;
                    break;
                }
            }
            if (isOK)
            {
                // A short beep confirms a usable tap; the fail sound means nothing in the tap list
                // matched.
                Sound_Pic();
            }
            else
            {
                Sound_Fail();
            }
        }

        // 図面選択 ピッ
        private void Sound_Pic()
        {
            Sound sound = new Sound(Sound.CommonSound.Pic);
            sound.Play();
        }

        // 図面選択 選択不能
        private void Sound_Fail()
        {
            Sound sound = new Sound(Sound.CommonSound.Fail);
            sound.Play();
        }

        // 図面選択 放射点
        private void SelectEntity_Point(CadPointEntity pt)
        {
            // The early return applies only when m_RefNo is above 0, so with the reference at
            // index 0 a tap on that point still runs the full redraw. A match makes the tapped
            // point the reference, saves the current zoom and calls OnActivated to rebuild the
            // radiation lines from it.
            if (m_RefNo > 0 && m_Data.ListPoint[m_RefNo].CadPointEntity == pt) return;
            for (int i = 0; i < m_Data.ListPoint.Count; i++)
            {
                PointData data = m_Data.ListPoint[i];
                if (data.CadPointEntity == pt)
                {
                    m_RefNo = i;
                    m_MapSelectFlag = true;
                    InitStartCoordinate();
                    // Saved before OnActivated so that the redraw keeps the user's current zoom
                    // instead of fitting all points.
                    m_ViewPort = roadCadControl.GetCurrentViewport();
                    OnActivated();
                }
            }
        }

        // 図面選択 測線
        private bool SelectEntity_Line(CadLineEntity lt)
        {
            // Finds the drawn line by reference identity, highlights it and makes its endpoints
            // the current pair. It then clears the other highlights and computes the result.
            // Returns false when the tapped line is not one of this form's connections.
            bool isOK = false;
            for (int i = 0; i < m_Data.ListData.Count; i++)
            {
                ConnectionData data = null;
                data = m_Data.ListData[i];
                if (data.CadLineEntity == lt)
                {
                    SelectLine(data);
                    // The pair must be set before CalcMain, because SetViewData then compares it
                    // with the record lists to decide whether Record is allowed.
                    m_Data.StartCoordinate = data.SurveyCoordinateStart;
                    m_Data.EndCoordinate = data.SurveyCoordinateEnd;
                    UnSelectLine(i);
                    CalcMain(data);
                    isOK = true;
                    break;
                }
            }
            return isOK;
        }

        // 指定した項目以外の測線の選択を解除する
        private void UnSelectLine(int index)
        {
            // Turns every selected line except the one at index back to the unselected color, so
            // at most one line stays red.
            ConnectionData data = null;
            for (int i = 0; i < m_Data.ListData.Count; i++)
            {
                if (i != index)
                {
                    data = m_Data.ListData[i];
                    if (data.SelectFlag)
                    {
                        UnSelectLine(data);
                    }
                }
            }
        }

        // 測線を選択する
        private void SelectLine(ConnectionData data)
        {
            // Red marks the selected line and green marks the others. EditEntity pushes the color
            // change to the drawing.
            data.SelectFlag = true;
            data.CadLineEntity.ColorNumber = (int)CadDraw.CadDrawColor.Red;
            m_CadDraw.EditEntity(data.CadLineEntity);
        }

        // 測線の選択を解除する
        private void UnSelectLine(ConnectionData data)
        {
            data.SelectFlag = false;
            data.CadLineEntity.ColorNumber = (int)CadDraw.CadDrawColor.Green;
            m_CadDraw.EditEntity(data.CadLineEntity);
        }

        // 図面選択 TS
        private void SelectEntity_Icon(CadIconEntity it)
        {
            // Only the station icon counts. It is ignored when there are no points, because
            // m_RefNo = -1 then makes radiation lines start from the instrument station.
            if (it == m_TS)
            {
                if (m_Data.ListPoint.Count == 0) return;
                m_RefNo = -1;
                InitStartCoordinate();
                m_ViewPort = roadCadControl.GetCurrentViewport();
                OnActivated();
            }
        }

        private void roadCadControl_SelectEntity_Edit(object sender, CadControl.SelectEntityEventArgs e)
        {
            // In Edit mode only point entities matter. The first one that belongs to ListPoint
            // toggles its delete mark and ends the loop.
            bool isOK = false;
            foreach (CadEntity obj in e.EntityList)
            {
                if (obj == null) continue;
                if (obj.Type == CadEntity.EntityType.Point)
                {
                    CadPointEntity pt = new CadPointEntity(new Coordinate(), "");
                    pt = (CadPointEntity)obj;
                    if (SelectEntity_DeletePoint(pt))
                    {
                        isOK = true;
                        break;
                    }
                }
            }
            if (isOK)
            {
                Sound_Pic();
            }
            else
            {
                Sound_Fail();
            }
        }

        private bool SelectEntity_DeletePoint(CadPointEntity pt)
        {
            // Toggles the delete mark on a point: an already marked point is unmarked, otherwise
            // it is marked. Points that are not observed points return false.
            PointData input;
            input = FindPointData(pt);
            if (input != null)
            {
                if (FindDeleteData(pt))
                {
                    RemoveAtFromDeleteData(pt);
                }
                else
                {
                    AddToDeleteData(input);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches by entity reference, so it only works with the entities from the most recent
        /// redraw.
        /// </summary>
        private PointData FindPointData(CadPointEntity pt)
        {
            foreach (PointData input in m_Data.ListPoint)
            {
                if (input.CadPointEntity == pt)
                {
                    return input;
                }
            }
            return null;
        }

        private bool FindDeleteData(CadPointEntity pt)
        {
            foreach (PointData input in m_ListDelete)
            {
                if (pt == input.CadPointEntity)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes only the first matching entry and also erases its delete icon from the drawing.
        /// </summary>
        private void RemoveAtFromDeleteData(CadPointEntity pt)
        {
            for (int i = 0; i < m_ListDelete.Count; i++)
            {
                PointData data = m_ListDelete[i];
                if (data.CadPointEntity == pt)
                {
                    m_CadDraw.DeleteIcon(data.CadIconEntity);
                    m_ListDelete.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// The new entry keeps the coordinate and point entity for later matching, plus the delete
        /// icon drawn at that coordinate so the icon can be removed on unmark or cancel.
        /// </summary>
        private void AddToDeleteData(PointData input)
        {
            PointData pointData = new PointData();

            pointData.SurveyCoordinate = input.SurveyCoordinate;
            pointData.CadPointEntity = input.CadPointEntity;
            pointData.CadIconEntity = m_CadDraw.DrawIcon(IconType.Delete, input.SurveyCoordinate);
            m_ListDelete.Add(pointData);
        }

        // [編集]
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // 編集モードに応じて削除方法を切り替える
                if (m_EditMode == EditMode.New)
                {
                    Delete_ContextMenu();
                }
                else
                {
                    // In Edit mode the same button, which SetViewData labels as Delete, applies
                    // the pending deletions.
                    Delete_SelectedData();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // [各項目で削除]
        private void Delete_SelectedData()
        {
            // With nothing marked, the user gets a warning and no data changes.
            if (m_ListDelete.Count == 0)
            {
                MesBox.Show(Resources.WarMes_SelectDeleteData, MessageBoxIcon.Warning);
                return;
            }

            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteSelectedData, MessageBoxIcon.Question))
            {
                // Removes from ListPoint each point that shares a marked entity.
                for (int i = 0; i < m_ListDelete.Count; i++)
                {
                    DeleteData(m_ListDelete[i]);
                }

                // Drops recorded pairs that touch a deleted point, so UpdateRecordButton stops
                // treating those pairs as already recorded.
                RemoveRecordList(m_ListDelete);
                m_ListDelete.Clear();

                // The current pair survives only if both its start and end names are still among
                // the remaining point names. A pair that starts at the station is therefore reset,
                // unless the station name equals some point name.
                if (m_Data.ListPoint.Count > 0)
                {
                    bool startKept = false;
                    bool endKept = false;
                    foreach (PointData data in m_Data.ListPoint)
                    {
                        if (m_Data.StartCoordinate.PointName == data.SurveyCoordinate.PointName)
                        {
                            startKept = true;
                            break;
                        }
                    }

                    foreach (PointData data in m_Data.ListPoint)
                    {
                        if (m_Data.EndCoordinate.PointName == data.SurveyCoordinate.PointName)
                        {
                            endKept = true;
                            break;
                        }
                    }

                    bool resetPair = true;
                    if (startKept)
                    {
                        if (endKept)
                        {
                            resetPair = false;
                        }
                    }

                    // Example: points 1, 2 and 3 with pair 1→3, and 3 is deleted. The end is gone,
                    // so the reference becomes index 0 and the pair becomes 1→2. With only one
                    // point left, the pair becomes station→point 0 and the reference becomes the
                    // station (-1).
                    if (resetPair)
                    {
                        if (m_Data.ListPoint.Count > 1)
                        {
                            m_RefNo = 0;
                            ConnectionData tempData = new ConnectionData();
                            SetStartPoint(tempData);
                            m_Data.StartCoordinate = m_Data.ListPoint[0].SurveyCoordinate;
                            m_Data.EndCoordinate = m_Data.ListPoint[1].SurveyCoordinate;
                        }
                        else
                        {
                            m_RefNo = -1;
                            ConnectionData tempData = new ConnectionData();
                            SetStartPoint(tempData);
                            m_Data.StartCoordinate.Coordinate = m_Data.Station.InstrumentCoordinate;
                            m_Data.StartCoordinate.PointName = m_Data.Station.InstrumentName;
                            m_Data.EndCoordinate = m_Data.ListPoint[0].SurveyCoordinate;
                        }
                    }
                }
                else
                {
                    // No points remain, so the start returns to the station and the end is
                    // cleared. UpdataAllData then empties the result list.
                    m_Data.StartCoordinate.Coordinate = m_Data.Station.InstrumentCoordinate;
                    m_Data.StartCoordinate.PointName = m_Data.Station.InstrumentName;
                    m_Data.EndCoordinate.Empty();
                }
                // Redraws the remaining points and lines and recomputes the selected pair.
                UpdataAllData();
            }
        }

        /// <summary>
        /// Matches collected first and removed afterward, because removing from a list while a
        /// foreach walks it would throw. Because &amp;&amp; binds tighter than ||, a record matches
        /// when either endpoint has the same name and Equals the deleted point's coordinate.
        /// </summary>
        private void RemoveRecordList(List<PointData> deleteList)
        {
            List<ConnectionData> radiationRecordList = new List<ConnectionData>();
            List<ConnectionData> continueRecordList = new List<ConnectionData>();

            foreach (PointData input in m_ListDelete)
            {
                foreach (ConnectionData data in m_Data.RadiationRecordList)
                {
                    if (input.SurveyCoordinate.PointName == data.SurveyCoordinateStart.PointName &&
                        input.SurveyCoordinate.Equals(data.SurveyCoordinateStart) ||
                        input.SurveyCoordinate.PointName == data.SurveyCoordinateEnd.PointName &&
                        input.SurveyCoordinate.Equals(data.SurveyCoordinateEnd))
                    {
                        radiationRecordList.Add(data);
                    }
                }

                foreach (ConnectionData data in m_Data.ContinueRecordList)
                {
                    if (input.SurveyCoordinate.PointName == data.SurveyCoordinateStart.PointName &&
                        input.SurveyCoordinate.Equals(data.SurveyCoordinateStart) ||
                        input.SurveyCoordinate.PointName == data.SurveyCoordinateEnd.PointName &&
                        input.SurveyCoordinate.Equals(data.SurveyCoordinateEnd))
                    {
                        continueRecordList.Add(data);
                    }
                }
            }

            foreach (ConnectionData data in radiationRecordList)
            {
                m_Data.RadiationRecordList.Remove(data);
            }

            foreach (ConnectionData data in continueRecordList)
            {
                m_Data.ContinueRecordList.Remove(data);
            }
        }

        /// <summary>
        /// Removes every ListPoint entry that shares the marked point's entity.
        /// </summary>
        private void DeleteData(PointData input)
        {
            for (int i = 0; i < m_Data.ListPoint.Count; i++)
            {
                if (m_Data.ListPoint[i].CadPointEntity == input.CadPointEntity)
                {
                    m_Data.ListPoint.RemoveAt(i);
                }
            }
        }

        // [記録]
        private void Event_ButtonRecord_Click(object sender, EventArgs e)
        {
            try
            {
                Record_LogAndMemoData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // ログ記録とメモ入力を行う
        private void Record_LogAndMemoData()
        {
            // The page and its Recorded handler are set up only once, so each Record fires the
            // handler a single time. memoForm_OnPageLoad is handed over to fill the page's list
            // view.
            if (m_LogMemoInputForm == null)
            {
                m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter, memoForm_OnPageLoad);
                m_LogMemoInputForm.Recorded += new EventHandler(memoForm_Recorded);
                Add(m_LogMemoInputForm);
            }
            MoveToThePage(m_LogMemoInputForm);
        }

        // メモ入力ページの初期化内部処理
        private void memoForm_OnPageLoad(object sender, EventArgs e)
        {
            try
            {
                // Sender is the memo page's list view. It gets the same columns and the last
                // computed result, so the user sees what will be logged.
                BaseListView listView = (BaseListView)sender;
                InitListView(listView);
                SetListViewItem(listView, m_ConnectionDataLog, m_RdmResultLog);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 記録の内部処理
        private void memoForm_Recorded(object sender, EventArgs e)
        {
            try
            {
                LogMemoInputForm memoForm = (LogMemoInputForm)sender;
                // Writes the log entry with the typed memo, then shows the recorded notice.
                RemoteObserveLog(m_ConnectionDataLog, m_RdmResultLog, memoForm.Memo);   // 後視方向からの放射観測記録
                MesBoxTimerFormEx.ShowRecordedMessage();

                // Stores the current pair in the record list for the current method, which
                // disables recording the same pair again.
                ConnectionData input = new ConnectionData();
                input.SurveyCoordinateStart = new SurveyCoordinate(m_Data.StartCoordinate);
                input.SurveyCoordinateEnd = new SurveyCoordinate(m_Data.EndCoordinate);
                if (m_Data.RemoteWay == RemoteWay.Radiation)
                {
                    m_Data.RadiationRecordList.Add(input);
                }
                else
                {
                    m_Data.ContinueRecordList.Add(input);
                }
                // Re-evaluates Record, which now finds the pair just stored and disables itself.
                UpdateRecordButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void UpdateRecordButton()
        {
            // Record is enabled only when points exist, a line is selected, and the current pair
            // is not yet in the record list for the current method.
            if (m_Data.ListPoint.Count == 0)
            {
                button_Record.Enabled = false;
                return;
            }

            bool lineSelected = false;
            foreach (ConnectionData data in m_Data.ListData)
            {
                if (data.SelectFlag == true)
                {
                    lineSelected = true;
                    break;
                }
            }

            if (lineSelected == false)
            {
                button_Record.Enabled = false;
                return;
            }

            bool isOK = true;
            if (m_Data.RemoteWay == RemoteWay.Radiation)
            {
                foreach (ConnectionData data in m_Data.RadiationRecordList)
                {
                    // A stored pair blocks recording only if both ends match by name and by
                    // Equals. Example: a stored pair 1→2 with the current pair 1→2 at the same
                    // coordinates disables Record; the pair 1→3 does not.
                    if (data.SurveyCoordinateStart.PointName == m_Data.StartCoordinate.PointName &&
                        data.SurveyCoordinateStart.Equals(m_Data.StartCoordinate) &&
                        data.SurveyCoordinateEnd.PointName == m_Data.EndCoordinate.PointName &&
                        data.SurveyCoordinateEnd.Equals(m_Data.EndCoordinate))
                    {
                        isOK = false;
                    }
                }
            }
            else
            {
                foreach (ConnectionData data in m_Data.ContinueRecordList)
                {
                    if (data.SurveyCoordinateStart.PointName == m_Data.StartCoordinate.PointName &&
                        data.SurveyCoordinateStart.Equals(m_Data.StartCoordinate) &&
                        data.SurveyCoordinateEnd.PointName == m_Data.EndCoordinate.PointName &&
                        data.SurveyCoordinateEnd.Equals(m_Data.EndCoordinate))
                    {
                        isOK = false;
                    }
                }
            }
            button_Record.Enabled = isOK;
        }

        // [取消]
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves Edit mode without deleting anything. It erases the delete icons, clears
                // the marks and restores the New-mode buttons.
                m_EditMode = EditMode.New;
                foreach (PointData data in m_ListDelete)
                {
                    m_CadDraw.DeleteIcon(data.CadIconEntity);
                }
                m_ListDelete.Clear();
                SetViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // [全観測データを削除]
        private void Event_MenuItemDeleteAllData_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteAllData, MessageBoxIcon.Question))
                {
                    // The flag is consumed by the OnActivated that Init_AfterDeleteData calls, and
                    // that activation clears m_Data and the list view.
                    m_Data.ClearObservedCoord = true;
                    m_Data.RadiationRecordList.Clear();
                    m_Data.ContinueRecordList.Clear();

                    Init_AfterDeleteData();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Init_AfterDeleteData()
        {
            // On Delete all this runs twice: once directly and once from OnActivated after
            // m_Data.Clear(). OnActivated clears ClearObservedCoord first, so the nested call does
            // not loop.
            if (m_Data.ListPoint.Count <= 1)
            {
                m_MapSelectFlag = false;
            }
            m_RefNo = 0;
            m_EditMode = EditMode.New;
            m_ListDelete.Clear();
            m_Data.MeasureOK = false;
            // Drops the last computed line so that nothing stale can be logged.
            m_ConnectionDataLog = null;
            OnActivated();
        }

        // [削除]
        private void Event_MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Enters Edit mode, where taps mark points and the Edit button applies the
                // deletion.
                m_EditMode = EditMode.Edit;
                SetViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 終了
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The module closes only after the user confirms. Clear runs first so no drawing
                // or point data is left behind.
                if (SurveyRemote.AskEndModule())
                {
                    Clear();
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // --------------------------------------------------
        // 開始処理
        // --------------------------------------------------
        protected override void OnActivated()
        {
            try
            {
                // Runs on every return to this page, whether after measuring, after the memo page,
                // or after a tap-driven change. In Edit mode only the height box is refreshed, so
                // marks and icons stay in place.
                base.OnActivated();
                comboBox_HT.ReadStack_Height(0);
                if (m_EditMode == EditMode.Edit) return;

                // Path for Delete all: empties the shared data and the result list, then resets
                // this form's state.
                if (m_Data.ClearObservedCoord)
                {
                    m_Data.ClearObservedCoord = false;
                    m_Data.Clear();

                    listView.Items.Clear();
                    Init_AfterDeleteData();
                }

                // Runs on the first activation and after Prev. It draws the center line, recreates
                // the layer and resets the start coordinate.
                if (m_UpdateAllViewFlag)
                {
                    m_UpdateAllViewFlag = false;
                    DrawCenterLine();
                    DrawInit();
                    InitStartCoordinate();
                }

                // A new observation from the measuring page is consumed once and appended as a
                // point.
                if (m_Data.MeasureOK)
                {
                    m_Data.MeasureOK = false;
                    CalcResults();
                }

                // Always rebuilds the lines and recomputes the selected pair, so the drawing
                // matches ListPoint.
                UpdataAllData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 全データの更新
        private void UpdataAllData()
        {
            // Rebuilds ListData and the drawing for the current method. When both ends of the pair
            // are set, it highlights and computes the matching line. Otherwise it empties the
            // result list and refreshes the buttons.
            if (m_Data.RemoteWay == RemoteWay.Radiation)
            {
                ReDrawRadiationData();
            }
            else
            {
                ReDrawContinuanceData();
            }

            if (!m_Data.StartCoordinate.IsEmpty() &&
                !m_Data.EndCoordinate.IsEmpty())
            {
                ConnectionData data = FindSelectedConnectionData();
                if (data != null)
                {
                    CalcMain(data);
                }
            }
            else
            {
                listView.Items.Clear();
                SetViewData();
            }
        }

        private ConnectionData FindSelectedConnectionData()
        {
            // With a single line, that line is selected whatever the pair is. Otherwise the first
            // line whose ends equal the pair in 2D is chosen, and null is returned when none does.
            if (m_Data.ListData.Count == 1)
            {
                return EditSelectedConnectionData(m_Data.ListData[0]);
            }
            else
            {
                foreach (ConnectionData data in m_Data.ListData)
                {
                    if (m_Data.StartCoordinate.Equals2D(data.SurveyCoordinateStart) &&
                        m_Data.EndCoordinate.Equals2D(data.SurveyCoordinateEnd))
                    {
                        return EditSelectedConnectionData(data);
                    }
                }
            }
            return null;
        }

        private ConnectionData EditSelectedConnectionData(ConnectionData data)
        {
            // All lines were freshly drawn green, so this leaves exactly one red, selected line.
            data.CadLineEntity.ColorNumber = (int)CadDraw.CadDrawColor.Red;
            roadCadControl.EditEntity(data.CadLineEntity);
            data.SelectFlag = true;
            return data;
        }

        // 各種計算処理
        private void CalcMain(ConnectionData input)
        {
            RdmResult rdmResult;
            // Only a Normally status updates what Record will log. On any other status the result
            // list is emptied, and m_ConnectionDataLog keeps its previous value.
            BasicCalc2D.Status status = CalcRdm(input, out rdmResult);
            if (status == BasicCalc2D.Status.Normally)
            {
                m_ConnectionDataLog = input;
                m_RdmResultLog = rdmResult;
                SetListViewItem(listView, m_ConnectionDataLog, m_RdmResultLog);
            }
            else
            {
                listView.Items.Clear();
            }
            // Refreshes the buttons last, so Record reflects the newly selected pair.
            SetViewData();
        }

        // リストビューの各項目をセットする
        private void SetListViewItem(BaseListView listView, ConnectionData data, RdmResult rdmResult)
        {
            listView.Items.Clear();

            // When the instrument has a height (Z is not DataEmpty), the full set of six values is
            // shown. Without a height, only SD, HD and HA are listed.
            Coordinate instopCo = m_Data.Station.InstrumentCoordinate;
            if (instopCo.Z != Distance.DataEmpty)
            {
                listView.AddList(Resources.Items_rSD, rdmResult.rSd);
                listView.AddList(Resources.Items_rVD, rdmResult.rVd);
                listView.AddList(Resources.Items_rHD, rdmResult.rHd);
                listView.AddList(Resources.Items_rHA, rdmResult.rHa);
                listView.AddList(Resources.Items_rVP, AppResources.ToString_rVp(rdmResult.rVp));
                listView.AddList(Resources.Items_rGD, AppResources.ToString_rGd(rdmResult.rGd));
            }
            else
            {
                listView.AddList(Resources.Items_rSD, rdmResult.rSd);
                listView.AddList(Resources.Items_rHD, rdmResult.rHd);
                listView.AddList(Resources.Items_rHA, rdmResult.rHa);
            }

            // The start and end point names always close the list, in both cases.
            listView.AddList(Resources.View_StartPoint, data.SurveyCoordinateStart.PointName);
            listView.AddList(Resources.View_EndPoint, data.SurveyCoordinateEnd.PointName);
        }

        // ボタン・コントロールの表示を編集モードで切り替える
        private void SetViewData()
        {
            if (m_EditMode == EditMode.New)
            {
                // ボタン
                button_OK.Enabled = true;
                button_Prev.Enabled = true;
                button_Edit.Text = Resources.View_Button_Edit;
                // With no points there is nothing to edit or record.
                if (m_Data.ListPoint.Count == 0)
                {
                    button_Edit.Enabled = false;
                    button_Record.Enabled = false;
                }
                else
                {
                    button_Edit.Enabled = true;
                    // Points exist, so Record also needs a selected pair that has not been
                    // recorded yet.
                    UpdateRecordButton();
                }
                // パネル
                button_Cancel.Visible = false;
            }
            else
            {
                // ボタン
                button_OK.Enabled = false;
                // Edit mode disables paging and recording, relabels Edit as Delete and shows
                // Cancel.
                button_Prev.Enabled = false;
                button_Edit.Text = Resources.View_Button_Delete;
                button_Record.Enabled = false;
                // パネル
                button_Cancel.Visible = true;
            }
        }

        private void ReDrawRadiationData()
        {
            // Rebuilds from scratch: ListData is cleared and the layer recreated before anything
            // is drawn.
            m_Data.ListData.Clear();

            DrawInit();

            foreach (PointData data in m_Data.ListPoint)
            {
                // The new point entities replace the old ones, and taps are matched against these.
                data.CadPointEntity = m_CadDraw.DrawPoint(data.SurveyCoordinate);
            }

            // The reference icon is drawn only for a valid index; -1 means the station and no
            // icon.
            if (m_RefNo != -1 && m_Data.ListPoint.Count > m_RefNo)
            {
                m_CadDraw.DrawIcon(IconType.ReferencePoint, m_Data.ListPoint[m_RefNo].SurveyCoordinate);
            }

            // New lines are drawn green as unselected. The default is set back to red afterwards.
            m_CadDraw.LineColorNumber = CadDraw.CadDrawColor.Green;

            // A single point gives one line from the station. With more points, lines run from the
            // start (the reference, or the station when m_RefNo is -1) to every other point.
            // Example: three points with m_RefNo 1 give point1→point0 and point1→point2.
            if (m_Data.ListPoint.Count == 1)
            {
                ConnectionData input = new ConnectionData();
                SetInstrumentPoint(input);
                input.SurveyCoordinateEnd = m_Data.ListPoint[0].SurveyCoordinate;
                input.CadLineEntity = m_CadDraw.DrawLine(input.SurveyCoordinateStart, input.SurveyCoordinateEnd);
                m_Data.ListData.Add(input);
            }
            else
            {
                for (int i = 0; i < m_Data.ListPoint.Count; i++)
                {
                    if (i != m_RefNo)
                    {
                        ConnectionData input = new ConnectionData();
                        SetStartPoint(input);
                        input.SurveyCoordinateEnd = m_Data.ListPoint[i].SurveyCoordinate;
                        input.CadLineEntity = m_CadDraw.DrawLine(input.SurveyCoordinateStart, input.SurveyCoordinateEnd);
                        m_Data.ListData.Add(input);
                    }
                }
            }

            m_CadDraw.LineColorNumber = CadDraw.CadDrawColor.Red;
            // Keeps the viewport saved by a reference tap; otherwise fits the station and all
            // points.
            if (m_ViewPort != null)
            {
                roadCadControl.ZoomWindow(m_ViewPort);
            }
            else
            {
                ZoomWindow();
            }
        }

        private void ReDrawContinuanceData()
        {
            m_Data.ListData.Clear();

            DrawInit();

            for (int i = 0; i < m_Data.ListPoint.Count; i++)
            {
                PointData data = m_Data.ListPoint[i];
                data.CadPointEntity = m_CadDraw.DrawPoint(data.SurveyCoordinate);
            }

            m_CadDraw.LineColorNumber = CadDraw.CadDrawColor.Green;
            // Chains the lines station→p0→p1…, so N points give N lines. Example: three points
            // give station→p0, p0→p1 and p1→p2.
            for (int i = 0; i < m_Data.ListPoint.Count; i++)
            {
                ConnectionData input = new ConnectionData();
                if (i == 0)
                {
                    SetInstrumentPoint(input);
                }
                else
                {
                    input.SurveyCoordinateStart = m_Data.ListPoint[i - 1].SurveyCoordinate;
                }
                input.SurveyCoordinateEnd = m_Data.ListPoint[i].SurveyCoordinate;
                input.CadLineEntity = m_CadDraw.DrawLine(input.SurveyCoordinateStart, input.SurveyCoordinateEnd);
                m_Data.ListData.Add(input);
            }

            // Resets the default line color to red once the green lines are drawn.
            m_CadDraw.LineColorNumber = CadDraw.CadDrawColor.Red;
            if (m_ViewPort != null)
            {
                roadCadControl.ZoomWindow(m_ViewPort);
            }
            else
            {
                ZoomWindow();
            }
        }

        // ズームウィンドウ
        private void ZoomWindow()
        {
            if (m_Data.ListPoint.Count == 1)  //「ズームウィンドウ」の仕様が少しくせあり、頂点の近すぎる座標情報を入力すると、指定の領域を表示できない。
            {
                roadCadControl.ZoomExtent();
            }

            // The fit to the station and every point runs in all cases, including after
            // ZoomExtent.
            List<Coordinate> coordList = new List<Coordinate>();
            coordList.Add(m_Data.Station.InstrumentCoordinate);
            foreach (PointData input in m_Data.ListPoint)
            {
                coordList.Add(input.SurveyCoordinate.Coordinate);
            }

            m_CadDraw.ZoomWindow(coordList);
        }

        // 中心線＆事前区画線
        private void DrawCenterLine()
        {
            // The center line is drawn only after station setup. The control's own station marker
            // is hidden because this form draws its own station icon.
            if (m_Data.DataCenter.CurrentStation.SetupDone)
            {
                roadCadControl.DrawCenterLine(m_Data.DataCenter);
                roadCadControl.UnDrawStation();     // 図面上器械位置を非表示にする
            }
        }

        // CAD初期化
        private void DrawInit()
        {
            // Recreating the layer replaces m_TS, so only the new icon matches in
            // SelectEntity_Icon.
            m_CadDraw.DeleteLayer(SurveyRemote.LayerName);
            m_CadDraw.CreateLayer(SurveyRemote.LayerName, true);
            m_TS = m_CadDraw.DrawIcon(IconType.TS, m_Data.Station.InstrumentCoordinate);
        }

        // 開始情報
        private void InitStartCoordinate()
        {
            // Sets where the next line starts and always clears the end. In radiation mode: with
            // no points, the station; with a valid m_RefNo, that point; with -1, the station; with
            // any other index, point 0, and m_RefNo is reset to 0. In continuance mode: the
            // station, or the last point so that the next observation chains from it.
            int count = m_Data.ListPoint.Count;
            if (m_Data.RemoteWay == RemoteWay.Radiation)
            {
                // --- 放射
                if (count == 0)
                {
                    m_Data.StartCoordinate.Coordinate = m_Data.Station.InstrumentCoordinate;
                    m_Data.StartCoordinate.PointName = m_Data.Station.InstrumentName;
                }
                else
                {
                    if (0 <= m_RefNo && m_RefNo < count)
                    {
                        m_Data.StartCoordinate = m_Data.ListPoint[m_RefNo].SurveyCoordinate;
                    }
                    else if (m_RefNo == -1)
                    {
                        m_Data.StartCoordinate.Coordinate = m_Data.Station.InstrumentCoordinate;
                        m_Data.StartCoordinate.PointName = m_Data.Station.InstrumentName;
                    }
                    else
                    {
                        m_Data.StartCoordinate = m_Data.ListPoint[0].SurveyCoordinate;
                        m_RefNo = 0;
                    }
                }
            }
            else
            {
                // --- 連続
                if (count == 0)
                {
                    m_Data.StartCoordinate.Coordinate = m_Data.Station.InstrumentCoordinate;
                    m_Data.StartCoordinate.PointName = m_Data.Station.InstrumentName;
                }
                else
                {
                    m_Data.StartCoordinate = m_Data.ListPoint[count - 1].SurveyCoordinate;
                }
            }
            // 共通
            m_Data.EndCoordinate.Empty();
        }

        // 観測結果の計算
        private void CalcResults()
        {
            TSRawData tsRawData = m_Data.TSRawData;

            // 追加
            SurveyCoordinate pointSurveyCoordinate = new SurveyCoordinate();
            // The target coordinate comes from the station setup and the raw angles and distance,
            // and the name is the lowest free number.
            pointSurveyCoordinate.Coordinate = m_Data.Station.GetTargetCoordinate(tsRawData);
            pointSurveyCoordinate.PointName = GetPointName();

            PointData pointData = new PointData();
            pointData.SurveyCoordinate = pointSurveyCoordinate;
            pointData.TsRawData.Copy(tsRawData);

            m_Data.ListPoint.Add(pointData);

            // 各種計算
            ConnectionData data = GetConnectionData();
            m_Data.ListData.Add(data);

            RdmResult rdmResult = new RdmResult();
            BasicCalc2D.Status status = CalcRdm(data, out rdmResult);
            if (status == BasicCalc2D.Status.Normally)
            {
                m_Data.StartCoordinate = data.SurveyCoordinateStart;
                m_Data.EndCoordinate = data.SurveyCoordinateEnd;
                // For the first point with no tapped reference, the start becomes that point and
                // m_RefNo becomes 0, so later radiation lines start from it.
                // FindSelectedConnectionData still picks the one drawn line because it is the only
                // one.
                if (m_Data.ListPoint.Count == 1 && !m_MapSelectFlag)
                {
                    m_Data.StartCoordinate = m_Data.ListPoint[0].SurveyCoordinate;
                    m_RefNo = 0;
                }
            }
            else
            {
                // On a failed computation the appended point and line are removed again, so both
                // lists stay in step.
                if (m_Data.ListPoint.Count != 0)
                {
                    m_Data.ListPoint.RemoveAt(m_Data.ListPoint.Count - 1);
                }
                if (m_Data.ListData.Count != 0)
                {
                    m_Data.ListData.RemoveAt(m_Data.ListData.Count - 1);
                }
            }
        }

        // 測線情報
        private ConnectionData GetConnectionData()
        {
            // Builds the line that ends at the newest point. The first point always starts at the
            // station. In radiation mode later points start at the reference, and in continuance
            // mode they start at the previous point.
            int count = m_Data.ListPoint.Count;
            ConnectionData data = new ConnectionData();
            if (count == 1)
            {
                // --- 最初の1回目
                SetInstrumentPoint(data);
                data.SurveyCoordinateEnd = m_Data.ListPoint[0].SurveyCoordinate;
            }
            else
            {
                // --- 2回目以降
                if (m_Data.RemoteWay == RemoteWay.Radiation)
                {
                    SetStartPoint(data);
                    data.SurveyCoordinateEnd = m_Data.ListPoint[count - 1].SurveyCoordinate;
                }
                else
                {
                    data.SurveyCoordinateStart = m_Data.ListPoint[count - 2].SurveyCoordinate;
                    data.SurveyCoordinateEnd = m_Data.ListPoint[count - 1].SurveyCoordinate;
                }
            }
            return data;
        }

        // 始点に器械点をセットする
        private void SetInstrumentPoint(ConnectionData data)
        {
            // Sets the start coordinate through CoordinateStart and the name on
            // SurveyCoordinateStart.
            data.CoordinateStart = m_Data.Station.InstrumentCoordinate;
            data.SurveyCoordinateStart.PointName = m_Data.Station.InstrumentName;
        }

        // 始点に基準点をセットする
        private void SetStartPoint(ConnectionData data)
        {
            // -1 means the station. An invalid index falls back to 0 and retries; with an empty
            // ListPoint the retry also fails and the start is left unset.
            if (m_RefNo == -1)
            {
                SetInstrumentPoint(data);
                return;
            }

            if (!SetStartPoint(data, m_RefNo))
            {
                m_RefNo = 0;
                SetStartPoint(data, m_RefNo);
            }
        }

        // 指定した点名で始点をセットする
        private bool SetStartPoint(ConnectionData data, int index)
        {
            // Returns false for out-of-range indexes, so the caller can choose its fallback.
            if (0 <= index && index < m_Data.ListPoint.Count)
            {
                data.SurveyCoordinateStart = m_Data.ListPoint[index].SurveyCoordinate;
                return true;
            }
            return false;
        }

        // 点名を自動採番する
        private string GetPointName()
        {
            string pointName;
            // Returns the smallest positive integer not already used as a point name. Example:
            // with names "1", "2" and "4", this gives "3".
            int n = 1;

            pointName = n.ToString();
            while (true)
            {
                if (!ComparePointName(pointName)) break;
                pointName = (++n).ToString();
            }
            return pointName;
        }

        // 点名を比較する
        private bool ComparePointName(string input)
        {
            // Exact, case-sensitive string comparison against every observed point name.
            bool hit = false;
            foreach (var data in m_Data.ListPoint)
            {
                if (data.SurveyCoordinate.PointName == input)
                {
                    hit = true;
                    break;
                }
            }
            return hit;
        }

        internal BasicCalc2D.Status CalcRdm(ConnectionData data, out RdmResult rdmResult)
        {
            BasicCalc2D.Status status = BasicCalc2D.Status.Normally;
            // Computes the 2D result between the two coordinates. The status is passed back
            // unchanged, and the horizontal angle is converted by TurnHAngle afterwards.
            status = BasicCalc2D.CalcRdmMain(data.CoordinateStart, data.CoordinateEnd, out rdmResult);
            rdmResult.rHa = BasicCalc2D.TurnHAngle(rdmResult.rHa);
            return status;
        }

        // 作業ログに後視方向からの放射観測記録
        private void RemoteObserveLog(ConnectionData data, RdmResult rdmResult, string memo)
        {
            LogRecord log = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
            // The header with the remote method as an integer is written once per session.
            if (!m_LogFlag)
            {
                log.LogStart(TagNo.LogStart);
                log.LogOutAtrb(AtrNo.RemoteType, (int)m_Data.RemoteWay);  // リモコン測量方法
                log.LogEnd();
                m_LogFlag = true;
            }

            TSRawData tsRawData = new TSRawData();  // 水平、鉛直、斜距離
            // The raw data of the end point is found by name. If no point matches, an empty
            // TSRawData is logged.
            foreach (PointData pointData in m_Data.ListPoint)
            {
                if (pointData.SurveyCoordinate.PointName == data.SurveyCoordinateEnd.PointName)
                {
                    tsRawData.Copy(pointData.TsRawData);
                    break;
                }
            }
            log.LogChildObsRDM(tsRawData, data.SurveyCoordinateStart.PointName, data.SurveyCoordinateEnd.PointName, rdmResult, memo);
        }



        // --------------------------------------------------
        // デザイナ作成① フィールド
        // --------------------------------------------------

        // フィールド
        private System.ComponentModel.IContainer components = null;
        private BaseListView listView;
        private RoadCadControl roadCadControl;
        private ComboBoxDistance comboBox_HT;
        private System.Windows.Forms.Label label_HT;
        private System.Windows.Forms.ContextMenu contextMenu_Edit;
        private System.Windows.Forms.MenuItem menuItem_DeleteAllData;
        private System.Windows.Forms.MenuItem menuItem_Delete;
        private CadButtonControl cadButtonControl;
        private BaseButton button_Edit;
        private BaseButton button_Record;
        private BaseButton button_Cancel;
        /// <summary>
        /// Set to the base form's OK and Cancel buttons by SetButtonInstance.
        /// </summary>
        public BaseButtonLap button_OK;
        public BaseButtonLap button_Prev;

        // --------------------------------------------------
        // デザイナ作成② 後処理
        // --------------------------------------------------

        // 後処理
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then hands off to the base
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // --------------------------------------------------
        // デザイナ作成③ 生成
        // --------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteResultsForm));
            this.listView = new ObveDex.Mobile.UIParts.BaseListView(this.components);
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.label_HT = new System.Windows.Forms.Label();
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.contextMenu_Edit = new System.Windows.Forms.ContextMenu();
            this.menuItem_DeleteAllData = new System.Windows.Forms.MenuItem();
            this.menuItem_Delete = new System.Windows.Forms.MenuItem();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Record_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.label_HT);
            this.panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99;
            this.comboBox_HT.Min = -9.99;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Height;
            // 
            // contextMenu_Edit
            // 
            this.contextMenu_Edit.MenuItems.Add(this.menuItem_DeleteAllData);
            this.contextMenu_Edit.MenuItems.Add(this.menuItem_Delete);
            // 
            // menuItem_DeleteAllData
            // 
            resources.ApplyResources(this.menuItem_DeleteAllData, "menuItem_DeleteAllData");
            this.menuItem_DeleteAllData.Click += new System.EventHandler(this.menuItem_DeleteAllData_Click);
            // 
            // menuItem_Delete
            // 
            resources.ApplyResources(this.menuItem_Delete, "menuItem_Delete");
            this.menuItem_Delete.Click += new System.EventHandler(this.menuItem_Delete_Click);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.NoSeparatePoint;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            // 
            // RemoteResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OfRemote;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_remote_rdm";
            this.MenuItemEndVisible = true;
            this.Name = "RemoteResultsForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Survey_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // デザイナフィールドセット
        private void SetButtonInstance()
        {
            // Maps the base form's generic buttons to roles: first is Record, second is Edit,
            // third is Cancel. InitializeComponent wires their clicks to the matching handlers.
            button_Record = button_First;
            button_Edit = button_Second;
            button_Cancel = button_Third;
            button_OK = ButtonOK;
            button_Prev = ButtonCancel;
        }

        // コンテキストメニュー 表示
        private void Delete_ContextMenu()
        {
            Point point = new Point();
            point = panel_Button.Location;
            // The menu's right edge is placed at HardButtonPanelWidth plus the scaled 296, and its
            // top just under the Edit button within panel_Button.
            int menuWidth = this.CalcContextMenuWidth(contextMenu_Edit);
            point.X = BaseForm.HardButtonPanelWidth + FormLocation.ChangeLocationX(296) - menuWidth;
            point.Y = point.Y + button_Edit.Location.Y;
            point.Y = point.Y + button_Edit.Size.Height;
            ShowContextMenu(contextMenu_Edit, point);
        }

        // --------------------------------------------------
        // ラッパ
        // --------------------------------------------------

        // [観測]
        private void button_Survey_Click(object sender, EventArgs e)
        {
            // The designer wiring points at these thin handlers. They forward to the Event_
            // methods, which hold the exception handling.
            Event_ButtonSurvey_Click(sender, e);
        }

        // [戻る]
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        // CADコントロール 図面選択
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }

        // [編集]
        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        // [記録]
        private void button_Record_Click(object sender, EventArgs e)
        {
            Event_ButtonRecord_Click(sender, e);
        }

        // [取消]
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        // [全観測データを削除]
        private void menuItem_DeleteAllData_Click(object sender, EventArgs e)
        {
            Event_MenuItemDeleteAllData_Click(sender, e);
        }

        // [削除]
        private void menuItem_Delete_Click(object sender, EventArgs e)
        {
            Event_MenuItemDelete_Click(sender, e);
        }
    }
}
