/*
 * The first page of the slope survey: it draws the station and measured points in a CAD view and
 * sends the user to measurement, editing, calculation (the slope map) and setup. It shares one
 * SlopeData with the other pages, registers itself in it and clears it on construction. The
 * measurement and map pages are created on first use, added to the page chain and afterwards only
 * moved to. The CAD viewport and rotation live in static fields: the calculate button saves them
 * before leaving, and page load and page return restore them after redrawing. Every close path
 * hides this module's layers before the base close runs.
 */
using System;
using System.Windows.Forms;
using Common = ObveDex.Mobile.Common;
using CommDev = ObveDex.Mobile.Communications;
using Cad = ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed partial class SlopeWayForm : BaseFormNextPrev
    {
        /// <summary>
        /// Shared with SlopeMapForm, SlopeMeasureForm and SlopeEditForm, so points recorded or
        /// edited there appear here.
        /// </summary>
        private SlopeData m_Data;
        private CadDraw m_CadDraw;
        private SlopeMapForm m_SlopeMap;
        /// <summary>
        /// Set once the user has either completed station setup or declined it; from then on Survey
        /// clicks skip the station check for the rest of this form's life, since nothing here
        /// resets it.
        /// </summary>
        private bool m_StnCheckBlock = false;
        /// <summary>
        /// Created on the first Survey click and reused on later clicks.
        /// </summary>
        private SlopeMeasureForm m_Msr = null;

        /// <summary>
        /// Static so the saved view outlives this instance; it stays unset until SetDefaultArea
        /// runs.
        /// </summary>
        private static Common.Coordinate[] m_ViewPort;
        private static Cad.CadControl.Rotation m_Rotation;

        /// <summary>編集ボタン</summary>
        private BaseButton button_Edit;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SlopeWayForm()
        {
            // Runs only the designer setup, leaving m_Data and m_CadDraw null, so the event
            // handlers would throw on an instance made this way.
            InitializeComponent();            
        }

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="data"></param>
        public SlopeWayForm(SlopeData data)
        {
            try
            {
                m_Data = data;
                m_Data.SlopeWayForm = this;
                // Clearing here forces the station coordinate check again and drops points left
                // from an earlier run of the module.
                m_Data.Clear();                
                InitializeComponent();                    
                SetButtonInstance();                
                // Must follow InitializeComponent, which creates roadCadControl.
                m_CadDraw = new CadDraw(roadCadControl);
            }
            catch (Exception ex)
            {
                // The exception is shown but not rethrown, so the caller still gets a form that
                // may be only partly initialised.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタンインスタンスの割当
        /// </summary>
        private void SetButtonInstance()
        {
            // button_Edit is only another name for button_Third, which the designer wires to
            // button_Edit_Click; InitView toggles its Enabled state.
            button_Edit = button_Third;
        }


        #region EventHandle

        /// <summary>
        /// Each designer-wired handler forwards to the matching Event_ method, which holds the
        /// logic and its exception handling.
        /// </summary>
        private void button_Calc_Click(object sender, EventArgs e)
        {
            Event_ButtonCalc_Click(sender, e);
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        private void button_Survey_Click(object sender, EventArgs e)
        {
            Event_ButtonSurvey_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }

        private void menuItem_DataEdit_Click(object sender, EventArgs e)
        {
            Event_MenuItemDataEdit_Click(sender, e);
        }

        private void menuItem_Setup_Click(object sender, EventArgs e)
        {
            Event_MenuItemSetup_Click(sender, e);
        }

        /// <summary>
        /// 編集ボタンClickイベント
        /// </summary>
        /// <param name="sender">イベント発生者を表すオブジェクト</param>
        /// <param name="e">イベント情報を保有しているArgsクラスのインスタンス</param>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {                
                using (SlopeEditForm edit = new SlopeEditForm(m_Data))
                {
                    // Only an OK result redraws, because only then may the edit form have changed
                    // the shared point list.
                    if (edit.ShowDialog() == DialogResult.OK)
                    {
                        InitView();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 計算ボタンClickイベント
        /// </summary>
        /// <param name="sender">イベント発生者を表すオブジェクト</param>
        /// <param name="e">イベント情報を保有しているArgsクラスのインスタンス</param>
        private void Event_ButtonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                //既定パラメータ読み込み
                SlopeMeasurePrmIO prmIO = new SlopeMeasurePrmIO();
                // The calculation way is read from the stored parameters on every calculate click,
                // so changes made in the settings dialog take effect here.
                prmIO.Read();
                //計算方式取得
                m_Data.MeasureWay = prmIO.MsrWay;
                //表示範囲設定
                SetDefaultArea();
                //勾配図ページへ移動
                MoveToThe_MapPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 勾配図画面に切替。
        /// </summary>
        private void MoveToThe_MapPage()
        {
            // 未作成の場合インスタンス作成
            if (m_SlopeMap == null)
            {
                m_SlopeMap = new SlopeMapForm(m_Data);
                // Added to the page chain once; later calculate clicks reuse the same map page and
                // its shared data.
                Add(m_SlopeMap);
            }
            MoveToThePage(m_SlopeMap);
        }

        /// <summary>
        /// デフォルト表示範囲を設定する
        /// </summary>
        private void SetDefaultArea()
        {            
            // Saved before switching pages so OnPageDecrement can restore this exact view when the
            // user comes back from the map.
            ViewPort = roadCadControl.GetCurrentViewport();
            Rotation = roadCadControl.CurrentRotation;
        }


        /// <summary>
        /// 測定ボタンClickイベント
        /// </summary>
        /// <param name="sender">イベント発生者を表すオブジェクト</param>
        /// <param name="e">イベント情報を保有しているArgsクラスのインスタンス</param>
        private void Event_ButtonSurvey_Click(object sender, EventArgs e)
        {
            try
            {
                // Navigation happens only when the check returns true; it returns false when setup
                // was attempted and failed or the dialog closed with neither Yes nor No.
                if (CheckStationSetup())
                {
                    MoveToThe_MsrPage();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 器械設置チェックまたは器械設置実施（オーバーライド用）
        /// </summary>
        private bool CheckStationSetup()
        {
            // ブロック中はなにもしない
            if (m_StnCheckBlock)
            {
                // Once blocked, the station is not checked again.
                return true;
            }

            // 器械設置実施済みか
            if (m_Data.DataCenter.CurrentStation.SetupDone)
            {
                // 器械点が3次元かどうか
                if (m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z != Common.Distance.DataEmpty)
                {
                    // A set-up station with a 3D instrument point defers to StationSetup's own
                    // check; when Z is DataEmpty the user is warned that a 3D setup is needed, and
                    // an unset station gets the plain setup warning.
                    return m_Data.StationSetup.CheckStationSetup();
                }
                        
                // 器械点が2次元の場合
                return CheckStationSetup(Properties.Resources.WarMes_StationSetup3D);
            }

            // 器械設置未実施の場合
            return CheckStationSetup(Properties.Resources.WarMes_StationSetup);
        }

        /// <summary>
        /// 器械設置ダイアログ表示
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool CheckStationSetup(string message)
        {
            // Yes runs station setup: success marks the station set up, blocks further checks and
            // returns true, failure returns false. No continues without setup but also blocks
            // further checks. Any other result returns false.
            DialogResult result = MesBox.Show(message, AppResources.GetCaptionConfirm(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                if (m_Data.StationSetup.StationSetupModule())
                {
                    // 設置済み状態にする
                    m_Data.DataCenter.CurrentStation.SetSetupDone(true);
                    // Without the block the user would be asked again on every Survey click.
                    m_StnCheckBlock = true;
                    return true;
                }

                return false;
            }
            else if (result == DialogResult.No)
            {
                m_StnCheckBlock = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 測定ページに切替。
        /// </summary>
        private void MoveToThe_MsrPage()
        {
            // 未作成の場合インスタンス作成
            if (m_Msr == null)
            {
                m_Msr = new SlopeMeasureForm(m_Data);
                // Subscribed only once, because the measurement page is created only once; each
                // record then refreshes this page's drawing and Edit button.
                m_Msr.RecordClick += new EventHandler(msrForm_Record_Click);
                Add(m_Msr);
            }
            MoveToThePage(m_Msr);
        }


        /// <summary>
        /// ESCボタンClickイベント
        /// </summary>
        /// <param name="sender">イベント発生者を表すオブジェクト</param>
        /// <param name="e">イベント情報を保有しているArgsクラスのインスタンス</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                //測定モジュールを終了するかどうかの確認
                if (AskEndModule())
                {
                    // Passes false, whereas the End menu path passes true.
                    CloseAll(false);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 測定モジュールを終了するかどうかの確認を行う
        /// </summary>
        /// <returns>確認結果</returns>
        private bool AskEndModule()
        {
            // The user is asked only when unsaved data could be lost; otherwise the module ends
            // without a question.
            if (IsMessage())
            {
                if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// メッセージの有無
        /// </summary>
        /// <returns>メッセージの有無</returns>
        private bool IsMessage()
        {
            //高低変動測量条件ファイル読み込み
            SlopeMeasurePrmIO prmIO = new SlopeMeasurePrmIO();
            // Parameters are re-read each time, so the current SaveCoordinate setting is used.
            prmIO.Read();

            //器械点・交点の設置済みかどうか
            if (m_Data.DataCenter.CurrentStation.SetupDone)
            {
                //器械点・交点の座標をセーブしない設定かつ、測定データが存在するかどうか
                return (!prmIO.SaveCoordinate && IsExsitData());
            }

            //測定データが存在するかどうか
            return IsExsitData();

        }

        /// <summary>
        /// 測定データの存在確認
        /// </summary>
        /// <returns>データ無しまたは0件の場合 false</returns>
        private bool IsExsitData()
        {
            // Count is 0 right after Clear, so a fresh module ends without a prompt.
            if (m_Data.ListPoint.Count > 0) return true;
            return false;
        }


        /// <summary>
        /// 器械設置メニューボタンClickイベント
        /// </summary>
        /// <param name="sender">イベント発生者を表すオブジェクト</param>
        /// <param name="e">イベント情報を保有しているArgsクラスのインスタンス</param>
        private void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The warning appears only when measured points exist; answering No leaves both
                // the station and the points unchanged.
                if (m_Data.ListPoint.Count > 0)
                {
                    if (MesBox.Show(Properties.Resources.WarMes_StationSetupClearSurveyData,
                        MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                //器械設置処理
                if (m_Data.StationSetup.StationSetupModule())
                {
                    // Points are cleared only after a successful setup, since they were measured
                    // from the previous station; a failed setup keeps them.
                    m_Data.Clear();
                    InitView();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// データ編集メニューボタンClickイベント
        /// </summary>
        /// <param name="sender">イベント発生者を表すオブジェクト</param>
        /// <param name="e">イベント情報を保有しているArgsクラスのインスタンス</param>
        private void Event_MenuItemDataEdit_Click(object sender, EventArgs e)
        {
            try
            {
                JobManagerTool jb = new JobManagerTool(m_Data.DataCenter);
                // Data editing opens only when a job is selected.
                if (jb.CheckSelected_JobInfo())
                {
                    DataEdit.SurveyCollection(m_Data.DataCenter);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 設定ボタンClickイベント
        /// </summary>
        /// <param name="sender">イベント発生者を表すオブジェクト</param>
        /// <param name="e">イベント情報を保有しているArgsクラスのインスタンス</param>
        private void Event_MenuItemSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog result is ignored; new settings reach this form because calculate and
                // cancel read the parameters again.
                using (SlopeSettingForm sframe = new SlopeSettingForm())
                {
                    //条件設定画面呼出
                    sframe.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void msrForm_Record_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs after a point is recorded on the measurement page, redrawing the points and
                // enabling Edit once the list is non-empty.
                InitView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// Cad拡大表示
        /// </summary>
        internal static Common.Coordinate[] ViewPort
        {
            // Assigned only by SetDefaultArea and read on page load and page return.
            set { m_ViewPort = value; }
            get { return m_ViewPort; }
        }

        /// <summary>
        /// 回転角度
        /// </summary>
        internal static ObveDex.Mobile.Cad.CadControl.Rotation Rotation
        {
            set { m_Rotation = value; }
            get { return m_Rotation; }
        }

        #endregion プロパティ
        #region オーバーライド

        /// <summary>
        /// 終了メニュー押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Unlike the Esc path, the End menu always asks for confirmation, whether or not
                // data exists.
                if (SurveySlope.AskEndModule())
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
        /// 画面ロード時
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // InitView ends with ZoomExtent, so the saved viewport and rotation are applied
                // afterwards to override that extent.
                InitView();
                CadDrawTool.ZoomWindowByViewPort(roadCadControl, ViewPort);
                roadCadControl.SetRotation(Rotation);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページ戻る
        /// </summary>
        protected override void OnPageDecrement()
        {
            try
            {
                base.OnPageDecrement();
                InitView();
                // Same order as on load: redraw first, then restore the view saved before the map
                // page was opened.
                CadDrawTool.ZoomWindowByViewPort(roadCadControl, ViewPort, false);
                roadCadControl.SetRotation(Rotation);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #region ステータスバー

        /// <summary>
        /// ステータスバー器械設置ボタンクリック
        /// </summary>
        protected override void OnButtonTSClicked()
        {
            try
            {
                //測量データ有りの場合確認
                CheckStationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 器械設置モジュール実行
        /// </summary>
        private void CheckStationSetupModule()
        {
            // Same flow as the station setup menu item, but the status bar path runs
            // StationSetup.CheckStationSetupModule instead of StationSetupModule.
            if (m_Data.ListPoint.Count > 0)
            {
                if (MesBox.Show(Properties.Resources.
                    WarMes_StationSetupClearSurveyData, MessageBoxIcon.Question) ==
                    DialogResult.No)
                {
                    return;
                }
            }

            if (m_Data.StationSetup.CheckStationSetupModule())
            {
                // Clearing resets the coordinate check and empties the list; InitView then redraws
                // and disables Edit.
                m_Data.Clear();
                InitView();
            }
        }
        #endregion ステータスバー
        #endregion オーバーライド
        #region プライベートメソッド

        /// <summary>
        /// 画面の初期化
        /// </summary>
        private void InitView()
        {
            this.DrawCadData();

            // Edit is enabled exactly when at least one point exists.
            if (m_Data.ListPoint.Count > 0)
            {
                button_Edit.Enabled = true;
            }
            else
            {
                button_Edit.Enabled = false;
            }
        }

        /// <summary>
        /// CADデータの描画
        /// </summary>
        private void DrawCadData()
        {
            // Mode false means that with an unset station and no points the coordinate axes and
            // centre line are not drawn.
            DrawCadData(roadCadControl, m_CadDraw, SurveySlope.LayerNameSv, m_Data, false);
        }


        /// <summary>
        /// CADデータの描画
        /// </summary>
        internal static void DrawCadData(RoadCadControl roadCadControl, CadDraw cadDraw, string layerName,
            SlopeData data, bool mode)
        {
            // The margin is set before drawing so the ZoomExtent at the end leaves room around the
            // outermost objects.
            roadCadControl.SetExtentMargin(30); // ズーム用余白設定
            bool drawInstrumentPoint = false; // 器械点描画フラグ

            // A set-up station draws axes, centre line and station; an unset one removes the
            // station symbol, then draws nothing extra with no points (or axes and centre line in
            // mode true) and only the instrument icon when points exist.
            if (data.DataCenter.CurrentStation.SetupDone)
            {
                // 座標設定済の場合は座標軸、道路センター線、器械点
                roadCadControl.DrawCoordinate(data.DataCenter);
                roadCadControl.DrawCenterLine(data.DataCenter);
                roadCadControl.DrawStation(data.DataCenter);
                
            }
            else
            {
                //器械点描画解除
                roadCadControl.UnDrawStation();

                if (data.ListPoint.Count == 0)
                {
                    // 表示モードの場合は座標軸、センタラインを表示
                    if (mode)
                    {
                        roadCadControl.DrawCoordinate(data.DataCenter);
                        roadCadControl.DrawCenterLine(data.DataCenter);
                    }
                }
                else
                {
                    // 器械点のみ描画
                    drawInstrumentPoint = true;
                }
            }

            // 測点を描画する
            cadDraw.DeleteLayer(layerName);
            // Deleting and recreating the layer makes each call redraw every point from scratch
            // instead of stacking copies.
            cadDraw.CreateLayer(layerName, true);
            if (drawInstrumentPoint)
            {
                // For a pure, not-set-up station this is the origin, so the icon sits at the point
                // the targets were measured from.
                Common.Coordinate coord = data.InstrumentCoordinate;
                cadDraw.DrawIcon(IconType.SlopePointStation, coord);
            }

            // 目標点データ描画
            foreach (PointData pointData in data.ListPoint)
            {
                // Each point's entity reference is replaced by the one just drawn, because the old
                // layer was deleted above.
                pointData.CadPointEntity = cadDraw.DrawPoint(pointData.SurveyCoordinate);
            }

            // Fits the view to everything drawn, using the margin set at the start.
            roadCadControl.ZoomExtent();
        }


        /// <summary>
        /// モジュール遷移の為の呼出し専用メソッド。
        /// オーバーライド禁止、またはbase.Close()は最後で行う事。
        /// </summary>
        public void Close()
        {
            // The layer must be hidden before base.Close, while roadCadControl is still usable.
            UnVisibleLayer();
            base.Close();
        }

        /// <summary>
        /// レイヤを非表示にする
        /// </summary>
        private void UnVisibleLayer()
        {
            //レイヤ削除
            m_CadDraw.DeleteLayer(SurveySlope.LayerNameSv);

            //座標軸　非表示
            roadCadControl.VisibleCoorinateLayer = false;
            roadCadControl.VisibleCenterLine = false;
            // Does nothing until the measurement page has been created.
            this.ClearMsrPointName();
        }

        public void CloseOK()
        {
            // Same cleanup as Close before the base OK close.
            UnVisibleLayer();
            base.CloseOK();
        }

        public void CloseAll(bool mode)
        {
            // Same cleanup before closing the whole page chain; mode is passed through unchanged.
            UnVisibleLayer();
            base.CloseAll(mode);
        }

        #endregion プライベートメソッド

        /// <summary>
        /// 「目標No.表示/非表示」
        /// </summary>
        internal void ClearMsrPointName()
        {
            if (m_Msr != null)
            {
                // Forwards to the measurement page, which handles its own point names.
                m_Msr.ClearMsrPointName();
            }
        }
    }
}
