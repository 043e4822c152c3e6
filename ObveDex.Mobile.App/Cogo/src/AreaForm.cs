/*
 * Lets the user build a closed boundary of up to 100 points, computes its enclosed area and
 * perimeter, and records them to the log with an optional memo. The form has two pages held in
 * m_Page. On page 0, points come from CAD picks, manual entry, measurement or a coordinate list
 * and go into the ordered m_ListSurroundData. On page 1, the area and length from the calculate
 * button are shown, and the OK button records them through a memo form, after which the boundary
 * is cleared and page 0 returns. Most changes redraw in the same order: rebuild the layer with
 * DrawCadData, then the icons, then the outline, then SetBitmapAndMsg for the text and buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Plain result holder whose angle and distance fields each start as DataEmpty until assigned.
    /// </summary>
    class AngleDistResult_Ha
    {
        public Angle Ha = Angle.DataEmpty;
        public Distance HdP1ToP2 = Distance.DataEmpty;
        public Distance VdP1ToP2 = Distance.DataEmpty;
        public Angle XSectionSlopeRatio = Angle.DataEmpty;
        public Angle XSectionSlope = Angle.DataEmpty;
        public Distance SdP1ToP2 = Distance.DataEmpty;
    }
    /// <summary>
    /// Plain result holder like the one above, with every field starting as DataEmpty.
    /// </summary>
    class AngleDistResult_dHa
    {
        public Angle dHa = Angle.DataEmpty;
        public Distance HdP1ToP2 = Distance.DataEmpty;
        public Distance HdP1ToP3 = Distance.DataEmpty;
    }

    /// AreaForm の概要の説明です。
    internal sealed class AreaForm : BaseFormNextPrev
    {
        #region  定数、変数定義
        /// <summary>
        /// Upper bound on boundary points. At 100 points the New, List and Measure buttons are
        /// disabled, and AddRemoveSurroundArray refuses a further CAD pick with a warning.
        /// </summary>
        private const int MaxmamPntNum = 100; // 座標値入力の上限値
        private BaseButton button_AllDelete;
        private BaseButton button_List;
        private BaseButton button_New;
        private BaseButton button_Msr;
        private BaseButtonLap button_OK;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox_Mes;
        private RoadCadControl roadCadControl;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItem_AllDelete;
        private CadButtonControl cadButtonControl;
        /// <summary>
        /// Supplies the DataCenter used for drawing, logging and coordinate input, and the station
        /// setup used before measuring.
        /// </summary>
        private CogoData m_Data;
        /// <summary>
        /// Current page: 0 while points are being chosen, 1 while the computed area and length are
        /// shown. The calculate and previous buttons both branch on it, and CAD picks are ignored
        /// on page 1.
        /// </summary>
        private int m_Page;
        private CadDraw m_CadDraw;
        private CoordSelectModule m_CoordSelect;
        /// <summary>
        /// Ordered boundary vertices. The list order is the drawing order of the outline and the
        /// vertex order given to the crossing, area and length calculations, with the last point
        /// joined back to the first. Each entry also keeps its drawn icon so that icon can be
        /// removed when the point is deselected.
        /// </summary>
        private List<SurroundData> m_ListSurroundData = new List<SurroundData>();
        /// <summary>
        /// Results of the last successful calculation. They stay DataEmpty until the calculate
        /// button succeeds, and only a later success overwrites them.
        /// </summary>
        private Distance m_Areas = Distance.DataEmpty;
        private Distance m_Length = Distance.DataEmpty;
        /// <summary>
        /// Points obtained by manual entry or measurement. DrawCadData redraws them each time the
        /// layer is rebuilt. Resetting or recording the boundary does not clear this list, so such
        /// points stay visible.
        /// </summary>
        private List<SurveyCoordinate> m_MsrPntList = new List<SurveyCoordinate>();

        #endregion 定数、変数定義

        /// デフォルトコンストラクタを作りません
        private AreaForm()
        {
            // This path leaves m_Data, m_CadDraw and m_CoordSelect null, so the drawing and input
            // handlers need the public constructor.
            InitializeComponent();
        }

        /// 関数を処理する。
        public AreaForm(CogoData data)
        {
            try
            {
                // Order matters here. m_Data must be set before InitializeSelectCoord reads its
                // DataCenter. The button aliases must exist before SetBitmapAndMsg sets their
                // state. m_CadDraw must wrap roadCadControl before anything draws.
                m_Data = data;

                // デザイナ サポートに必要です。
                InitializeComponent();

                // ボタンの変数を設定する。
                SetButtonInstance();

                // CadDrawを生成する
                m_CadDraw = new CadDraw(roadCadControl);
                
                // Cadの表示などを処理する。
                InitializeSelectCoord();
                
                // 画面の表示を処理する。
                SetBitmapAndMsg();

                // メニューアイテムの追加
                roadCadControl.AddUserMenuItems_XSection(false);
                roadCadControl.AddUserMenuItems_Coordinate(true);
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// ボタンの変数を設定する。
        private void SetButtonInstance()
        {
            // Gives the base form's four generic buttons their meaning on this screen. The
            // designer wiring sends button_First to delete-all, Second to list selection, Third to
            // manual entry and Fourth to measurement.
            button_AllDelete = button_First;
            button_List = button_Second;
            button_New = button_Third;
            button_Msr = button_Fourth;
            button_OK = ButtonOK;
        }

        #region イベントの振り分け

        /// <summary>
        /// The handlers in this region only forward to the matching Event_ methods, which hold the
        /// logic and each catch their own exceptions.
        /// </summary>
        private void button_Calc_Click(object sender, EventArgs e)
        {
            Event_ButtonCalc_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void button_AllDelete_Click(object sender, EventArgs e)
        {
            Event_ButtonAllDelete_Click(sender, e);
        }

        private void menuItem_AllDelete_Click(object sender, EventArgs e)
        {
            Event_MenuItemAllDelete_Click(sender, e);
        }

        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }

        private void button_List_Click(object sender, EventArgs e)
        {
            Event_ButtonList_Click(sender, e);
        }

        private void button_New_Click(object sender, EventArgs e)
        {
            Event_ButtonNew_Click(sender, e);
        }

        private void button_Msr_Click(object sender, EventArgs e)
        {
            Event_ButtonMsr_Click(sender, e);
        }

        #endregion イベントの振り分け

        #region Windows フォーム デザイナで生成されたコード

        /// 使用中のリソースをすべてクリーンアップする。
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only when disposing from code, then lets the base
            // form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// デザイナ サポートに必要なメソッドです。
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaForm));
            this.textBox_Mes = new System.Windows.Forms.TextBox();
            this.roadCadControl = new RoadCadControl();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem_AllDelete = new System.Windows.Forms.MenuItem();
            this.cadButtonControl = new CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_AllDelete_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_List_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Msr_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.textBox_Mes);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            this.textBox_Mes.Name = "textBox_Mes";
            this.textBox_Mes.ReadOnly = true;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.Add(this.menuItem_AllDelete);
            // 
            // menuItem_AllDelete
            // 
            resources.ApplyResources(this.menuItem_AllDelete, "menuItem_AllDelete");
            this.menuItem_AllDelete.Click += new System.EventHandler(this.menuItem_AllDelete_Click);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Normal;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
            // 
            // AreaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Calc;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_area";
            this.MenuItemEndVisible = true;
            this.Name = "AreaForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Calc_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// Cadの表示などを処理する。
        private void InitializeSelectCoord()
        {
            // コントロールのイベントを追加
            m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
            // A point chosen in the coordinate list arrives through this event rather than from
            // SelectListCoord, and coordSelect_ButtonOK_Click adds it.
            m_CoordSelect.ButtonOKClick += new EventHandler(coordSelect_ButtonOK_Click);
            // Supplies the station for measurements started from the list module.
            // stationSetup_Selected returns null when no station is available.
            m_CoordSelect.StationSetup += new CoordSelectModule.StationSetupDelegete(stationSetup_Selected);
        }

        /// 画面の表示を処理する。
        private void SetBitmapAndMsg()
        {
            // Sets the message and the button states for the current page. It must run after every
            // change to m_Page or to the boundary list, or the buttons show stale limits.
            switch (m_Page)
            {
                case 0:
                    textBox_Mes.Text = Properties.Resources.Help_Area_SelectCoord;
                    // ボタンの変数を設定する。
                    button_AllDelete.Visible = true;
                    button_New.Visible = true;
                    button_List.Visible = true;
                    button_Msr.Visible = true;
                    // ボタンのイネーブル状態を設定する。
                    button_AllDelete.Enabled = (m_ListSurroundData.Count == 0) ? false : true;
                    button_New.Enabled = (m_ListSurroundData.Count < MaxmamPntNum) ? true : false;
                    button_List.Enabled = (m_ListSurroundData.Count < MaxmamPntNum) ? true : false;
                    button_Msr.Enabled = (m_ListSurroundData.Count < MaxmamPntNum) ? true : false;
                    ButtonOK.Enabled = (m_ListSurroundData.Count >= 3) ? true : false;
                    // On page 0 the OK button acts as Next. Page 1 switches it to Record, and
                    // Event_ButtonCalc_Click branches on m_Page to match.
                    ButtonOK.ButtonOKType = ButtonOKType.Next;
                    break;
                case 1:
                    // Builds a two-line message: the area with the unit from SquareUnit, then the
                    // perimeter length. The add and delete buttons are hidden, so the boundary
                    // cannot change while results are shown.
                    textBox_Mes.Text = Properties.Resources.View_Areas;
                    textBox_Mes.Text += AppResources.ToStringArea(m_Areas, false);
                    textBox_Mes.Text += SquareUnit;
                    textBox_Mes.Text += "\r\n";
                    textBox_Mes.Text += Properties.Resources.View_Length;
                    textBox_Mes.Text += AppResources.ToString(m_Length);
                    // ボタンの変数を設定する。
                    button_AllDelete.Visible = false;
                    button_New.Visible = false;
                    button_List.Visible = false;
                    button_Msr.Visible = false;
                    ButtonOK.ButtonOKType = ButtonOKType.Record;
                    break;
            }

            // Moves the caret back to the start of the message.
            textBox_Mes.SelectionStart = 0;
        }

        /// 平米の単位の文字列を返す。
        private string SquareUnit
        {
            get
            {
                // Meter and any unlisted unit use the resource unit string. The two foot units use
                // fixed suffixes that differ only in the case of the last letter.
                switch (ConstantData.DistanceUnit)
                {
                    case DistanceUnit.Meter:
                        return Properties.Resources.UnitStr;
                    case DistanceUnit.Foot:
                        return " sqF";
                    case DistanceUnit.USFoot:
                        return " sqf";
                    default:
                        return Properties.Resources.UnitStr;
                }
            }
        }

        /// 計算ボタンクリックイベント
        private void Event_ButtonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                switch (m_Page)
                {
                    // Page 0 validates, calculates and, only on success, switches to page 1. A
                    // failed check or a crossing outline leaves both the page and the boundary
                    // unchanged.
                    case 0:
                        // チェックする。
                        if (CheckSelectData() == false)
                        {
                            return;
                        }

                        // ポリゴンの面積を計算する。
                        if (CalcPolygonArea())
                        {
                            m_Page = 1;

                            // 周囲ラインを描画する: drawn anew, the closing edge now solid
                            DrawCadData();
                            // DrawCadData has just deleted and recreated the layer, so the icons
                            // are drawn again before the outline.
                            DrawSurroundIcon();
                            DrawSurround();

                            // 画面を表示する。
                            SetBitmapAndMsg();
                        }
                        break;

                    // On page 1 the OK button records by opening the log and memo screen.
                    case 1:
                        Record_LogAndMemoData();
                        break;
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// ポイントチェック
        private bool CheckSelectData()
        {
            // A null or empty list gives the select-boundary warning, and one or two points give
            // the at-least-three-points warning. Three or more points pass.
            if (m_ListSurroundData == null)
            {
                MesBox.Show(Properties.Resources.WarMes_SelectSurround, MessageBoxIcon.Warning);
                return false;
            }

            if (m_ListSurroundData.Count == 0)
            {
                MesBox.Show(Properties.Resources.WarMes_SelectSurround, MessageBoxIcon.Warning);
                return false;
            }

            if (0 < m_ListSurroundData.Count && m_ListSurroundData.Count <= 2)
            {
                MesBox.Show(Properties.Resources.WarMes_SelectAtLeastThreePoints, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// ポリゴンの面積を計算する。
        private bool CalcPolygonArea()
        {
            // Copies the boundary vertices in list order, so reordering the list changes the
            // polygon that is checked and measured.
            Coordinate[] pt = new Coordinate[m_ListSurroundData.Count];

            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                SurroundData srndData = m_ListSurroundData[i];
                pt[i] = srndData.Coordinate;
            }

            // CCの交差チェック
            bool haveACrossPnt = BasicCalc3D.HaveACrossPnt(pt);
            // A self-crossing outline is rejected before any result is stored, so m_Areas and
            // m_Length keep their previous values.
            if (haveACrossPnt)
            {
                // CCが交差してます
                MesBox.Show(Properties.Resources.WarMes_HaveCrossPbt, MessageBoxIcon.Warning);
                return false;
            }

            // The area is held in a Distance-typed field and is formatted later with ToStringArea,
            // not as a plain distance.
            m_Areas = (Distance)BasicCalc2D.GetPolygonArea(pt);

            // The perimeter is computed in the plane from a second copy of the same vertices, in
            // the same order.
            Coordinate[] pt2 = new Coordinate[m_ListSurroundData.Count];
            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                SurroundData srndData = m_ListSurroundData[i];
                pt2[i] = srndData.Coordinate;
            }
            m_Length = (Distance)BasicCalc2D.GetPolygonLengh2D(pt2);

            return true;
        }
        
        /// 周囲座標のみのログ出力
        private void LogArea(string memo)
        {
            // Writes one CO_AREA record for the current station holding the area, the length and
            // the optional memo. Inside it goes one nested CO_AREA_POINT child per boundary point,
            // in list order.
            LogRecord record = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
            record.LogStart(TagNo.CO_AREA);
            record.LogOutValue(AtrNo.CALAREA, AppResources.ToStringArea(m_Areas));
            record.LogOutValue(AtrNo.LENGTH, m_Length);
            // An empty memo writes no free-text attribute.
            if (memo != string.Empty)
            {
                record.LogOutValue(AtrNo.FREE_TEXT, memo);
            }
            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                SurroundData srndData = m_ListSurroundData[i];
                record.LogStart(TagNo.CO_AREA_POINT);
                record.LogChildCalArea(srndData.SurveyCoordinate.PointName, srndData.Coordinate);
                record.LogEnd();
            }
            // The outer CO_AREA record is closed only after all point children, so the children
            // sit inside it.
            record.LogEnd();
        }

        #region ログ・メモ記録

        /// ログ・メモ記録
        private LogMemoInputForm m_LogMemoInputForm = null;
        /// <summary>
        /// The memo form is created once, wired to fill its list and to call memoForm_Recorded, and
        /// registered for page transitions. Later records reuse the same instance.
        /// </summary>
        private void Record_LogAndMemoData()
        {
            if (m_LogMemoInputForm == null)
            {
                m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter, 
                                                          new EventHandler(memoForm_OnPageLoad));
                m_LogMemoInputForm.Recorded += new EventHandler(memoForm_Recorded);

                // 画面遷移の管理に追加する。
                Add(m_LogMemoInputForm);
            }

            // 画面遷移を行う。
            MoveToThePage(m_LogMemoInputForm);
        }

        // 画面が呼び出された時
        private void memoForm_OnPageLoad(object sender, EventArgs e)
        {
            // Runs each time the memo page loads and fills its list from m_Areas and m_Length, so
            // it shows the latest calculation.
            try
            {
                // 画面の初期化
                InitListView((BaseListView)sender);

                // 値を選択したリストに表示する
                AddList((BaseListView)sender);
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        // 画面の初期化
        private void InitListView(BaseListView listView)
        {
            // Two columns: a 95-wide label column and a right-aligned result column using
            // ColumnsWidthMax.
            listView.AddColumns(Properties.Resources.ListView_Column_Column, 95);
            listView.AddColumns(Properties.Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right);
        }

        // リストに値を入力
        private void AddList(BaseListView listView)
        {
            // One row for the area and one for the perimeter length.
            object[] val = {Properties.Resources.View_Areas, AppResources.ToStringArea(m_Areas)};
            listView.AddList(val);
            object[] val2 = {Properties.Resources.View_Length, AppResources.ToString(m_Length)};
            listView.AddList(val2);
        }

        // 記録
        private void memoForm_Recorded(object sender, EventArgs e)
        {
            try
            {
                // ログ出力
                LogMemoInputForm memoForm = (LogMemoInputForm)sender;
                // The memo typed on the memo screen goes into the log together with the area, the
                // length and the boundary points.
                LogArea(memoForm.Memo);

                // 記録完了メッセージ表示
                MesBoxTimerForm.ShowRecordedMessage();

                // 初期化
                m_Page = 0;
                // After recording, the form returns to page 0 with an empty boundary, and
                // OnActivated rebuilds the CAD display and the button states. m_MsrPntList is left
                // as it is.
                m_ListSurroundData.Clear();

                // 初期化
                OnActivated();
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        #endregion ログ・メモ記録

        /// 前ボタンクリックイベント
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            // Page 0 leaves the module. Page 1 goes back to point selection but discards the
            // boundary by replacing the list with a new empty one, so the outline must be chosen
            // again.
            try
            {
                switch (m_Page)
                {
                    case 0:
                        // 終了する
                        CloseAll(false);
                        break;
                    case 1:
                        m_Page = 0;
                        m_ListSurroundData = new List<SurroundData>();
                        // No outline is drawn here because the new list is empty.
                        DrawCadData();
                        DrawSurroundIcon();
                        SetBitmapAndMsg();
                        break;
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// BaseFormのボタンクリックイベント
        private void Event_ButtonAllDelete_Click(object sender, EventArgs e)
        {
            try 
            {
                // The base-form button reuses the context-menu path, so both show the same
                // confirmation.
                menuItem_AllDelete_Click(sender, e);
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// データ消去メインメニュークリックイベント
        private void Event_MenuItemAllDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = DialogResult.No;
                // 全データクリアするかのメッセージを表示する
                result = MesBox.Show(Properties.Resources.QueMes_DeleteAllData, MessageBoxIcon.Question);

                // Only Yes clears the list, and the page is not changed here. OnActivated then
                // redraws, and since m_OnActivatedBlock is false after the first activation, it
                // also reruns InitializeCad.
                if (result == DialogResult.Yes)
                {
                    // 全データクリア
                    m_ListSurroundData.Clear();

                    // 再表示
                    OnActivated();
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// キャドコントロール選択後イベント
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // On page 1 the computed boundary is fixed, so picks are ignored.
                if (m_Page == 1)
                {
                    return;
                }

                // Only the first non-null point entity in the selection is used. Other entity
                // types are skipped.
                foreach (CadEntity pntEntity in e.EntityList)
                {
                    if (pntEntity != null)
                    {
                        if (pntEntity.Type == CadEntity.EntityType.Point)
                        {
                            CadPointEntity pt = (CadPointEntity)pntEntity;
                          
                            // 座標ポイント選択後
                            SelectEntity_Point(pt);

                            // 1点だけループを出る。
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// 音を鳴らす（正常選択時）
        private void Sound_Pic()
        {
            Sound snd = new Sound(Sound.CommonSound.Pic);
            snd.Play();
        }

        /// 音を鳴らす（失敗選択時）
        private void Sound_Fail()
        {
            Sound snd = new Sound(Sound.CommonSound.Fail);
            snd.Play();
        }

        /// 座標ポイント選択後
        private void SelectEntity_Point(CadPointEntity pt)
        {
            // The pick sound plays even if the point is later refused or the user declines its
            // removal.
            Sound_Pic();
            // 測点配列の追加・削除処理
            if (AddRemoveSurroundArray(pt))
            {
                DrawCadData();
                DrawSurroundIcon();
                DrawSurround();
                // 画面を表示する。
                SetBitmapAndMsg();
            }
        }

        /// 測点配列の追加・削除処理
        private bool AddRemoveSurroundArray(CadPointEntity pt)
        {
            // count tracks the index of the current element so the matching entry can be removed
            // with RemoveAt.
            int count = 0;
            bool isSamePoint = false;

            Coordinate pntCoord = pt.Location;
            foreach (SurroundData inData in m_ListSurroundData)
            {
                // Matching uses RoundCalc.Equals2D. A match offers to remove that vertex instead
                // of adding it again.
                if (RoundCalc.Equals2D(pntCoord, inData.Coordinate))
                {
                    if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_DeletePntForArea, MessageBoxIcon.Question))
                    {
                        m_CadDraw.DeleteIcon(inData.CadIconEntity);
                        m_ListSurroundData.RemoveAt(count);
                    }
                    isSamePoint = true;
                    // The loop ends right after RemoveAt, so the foreach never continues over the
                    // changed list.
                    break;
                }
                count++;
            }

            if (isSamePoint == false)
            {
                //点の数は100以下です
                if (m_ListSurroundData.Count >= MaxmamPntNum)
                {
                    MesBox.Show(Properties.Resources.WarMes_CannotSelect100Pnt, MessageBoxIcon.Warning);
                    return false;
                }

                // A new SurveyCoordinate carries the picked location and the entity's name into
                // the shared add path.
                SurveyCoordinate sCoord = new SurveyCoordinate();
                sCoord.Coordinate = pntCoord;
                sCoord.PointName = pt.Name;

                AddToSurroundList(sCoord);
            }

            // Reached after a removal, a declined removal or an add attempt, so SelectEntity_Point
            // redraws in each of those cases. Only the 100-point limit returns false and skips the
            // redraw.
            return true;
        }

        /// <summary>
        /// Deletes and recreates this module's CAD layer, then redraws the manually entered and
        /// measured points. Callers draw the icons and the outline afterwards.
        /// </summary>
        private void DrawCadData()
        {
            m_CadDraw.DeleteLayer(Cogo.LayerName);
            m_CadDraw.CreateLayer(Cogo.LayerName, true);

            foreach (SurveyCoordinate coord in m_MsrPntList)
            {
                m_CadDraw.DrawPoint(coord);
            }
        }

        /// 周囲ラインを描画する。
        private void DrawSurround()
        {
            if (m_ListSurroundData.Count >= 2)
            {
                // Example with 4 points A, B, C, D: the loop draws A-B, B-C and C-D, and the block
                // below adds D-A.
                for (int i = 1; i < m_ListSurroundData.Count; i++)
                {
                    m_CadDraw.DrawLine(m_ListSurroundData[i - 1].Coordinate, m_ListSurroundData[i].Coordinate);
                }
            }
            
            // The closing edge needs at least three points. It is dotted on page 0 and drawn in
            // the default style on page 1, after a successful calculation.
            if (m_ListSurroundData.Count >= 3)
            {
                int endIndex = m_ListSurroundData.Count - 1;
                CadEntity.LineStyle lineStyle = m_Page == 1 ? CadEntity.LineStyle.Default : CadEntity.LineStyle.Dot;
                m_CadDraw.DrawLine(m_ListSurroundData[endIndex].Coordinate,
                                   m_ListSurroundData[0].Coordinate,
                                   CadDraw.CadDrawColor.Graphic, 
                                   lineStyle);
            }
        }

        /// 周囲アイコンを描画する。
        private void DrawSurroundIcon()
        {
            foreach (SurroundData data in m_ListSurroundData)
            {                
                // Stores the new icon in each entry, so a later deletion in AddRemoveSurroundArray
                // removes the icon currently shown.
                data.CadIconEntity = m_CadDraw.DrawIcon(IconType.Mixed, data.Coordinate);
            }
        }

        /// リストに座標ポイントを選択値を追加
        private void AddToSurroundList(SurveyCoordinate coord)
        {
            // 選択値のチェックを行う
            Coordinate[] pnt = new Coordinate[m_ListSurroundData.Count + 1];
            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                pnt[i] = m_ListSurroundData[i].Coordinate;
            }
            pnt[m_ListSurroundData.Count] = coord.Coordinate;

            // A point already in the boundary is refused with a warning and nothing is added.
            // Every add path in this form passes through this check.
            if (ListHaveSamePoint(coord.Coordinate))
            {
                MesBox.Show(Properties.Resources.WarMes_CannotAddToList, MessageBoxIcon.Warning);
                return;
            }

            AddSurroundData(coord.Coordinate, coord.PointName);
        }

        /// リストに座標値と同じものがあるかどうか。
        private bool ListHaveSamePoint(Coordinate coord)
        {
            foreach (SurroundData data in m_ListSurroundData)
            {
                if (RoundCalc.Equals2D(data.Coordinate, coord))
                {
                    return true;
                }
            }

            return false;
        }

        /// 値をリストにと画面に足す
        private void AddSurroundData(Coordinate coord, string pointName)
        {
            // 要素を追加
            SurroundData data = new SurroundData();
            data.Coordinate = coord;
            // The icon is drawn immediately and kept in the entry for later removal.
            data.CadIconEntity = m_CadDraw.DrawIcon(IconType.Mixed, coord);
            // Only the name goes into SurveyCoordinate. The location stays in the entry's
            // Coordinate, which LogArea writes beside that name.
            data.SurveyCoordinate.PointName = pointName;
            m_ListSurroundData.Add(data);
        }

        /// 新規取得ボタンClickイベント
        private void Event_ButtonNew_Click(object sender, EventArgs e)
        {
            try
            {
                List<SurveyCoordinate> inputCoords = new List<SurveyCoordinate>();

                // The manual entry dialog fills inputCoords, and OK means the user confirmed an
                // entry.
                CoordinateControlEx ctrl = new CoordinateControlEx(m_Data.DataCenter);
                DialogResult result = ctrl.InputManualCoordinate(inputCoords, false);

                if (result == DialogResult.OK)
                {
                    // Only the first entered coordinate is used. Unless the boundary refuses it,
                    // it is also kept in m_MsrPntList so DrawCadData can draw it again after the
                    // layer is rebuilt.
                    if (!ListHaveSamePoint(inputCoords[0].Coordinate)) m_MsrPntList.Add(inputCoords[0]);
                    AddToSurroundList(inputCoords[0]);
                    DrawCadData();
                    DrawSurroundIcon();
                    DrawSurround();
                    SetBitmapAndMsg();
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// 測定ボタンClickイベント
        private void Event_ButtonMsr_Click(object sender, EventArgs e)
        {
            try
            {
                CoordSelectModule module = new CoordSelectModule(m_Data.DataCenter);
                SurveyCoordinate coordinate = new SurveyCoordinate();
                // A true result means the measurement filled coordinate through the ref parameter.
                // The station is obtained from stationSetup_Selected before measuring.
                if (module.MsrForm(new CoordSelectModule.StationSetupDelegete(stationSetup_Selected), ref coordinate))
                {
                    // Same rule as manual entry: the point is kept for redrawing only if it is not
                    // already a boundary vertex.
                    if (!ListHaveSamePoint(coordinate.Coordinate)) m_MsrPntList.Add(coordinate);
                    AddToSurroundList(coordinate);
                    DrawCadData();
                    DrawSurroundIcon();
                    DrawSurround();
                    SetBitmapAndMsg();
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// 選択ボタンClickイベント
        private void Event_ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                SurveyCoordinate coord = new SurveyCoordinate();
                // Opens the list selection owned by this form. The confirmed point is handled in
                // coordSelect_ButtonOK_Click.
                m_CoordSelect.SelectListCoord(this, coord);
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// 座標ポイント選択画面の記録ボタンClickイベント
        private void coordSelect_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmed point is read back from the module and then goes through the same
                // duplicate check as the other inputs.
                SurveyCoordinate coord = m_CoordSelect.SurveyCoordinate;
                m_CoordSelect.SetComboBoxItems(coord);
                AddToSurroundList(coord);
                DrawCadData();
                DrawSurround();
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// 測定機器呼出し前のシステム設定
        private Station stationSetup_Selected()
        {
            // Returns the configured station when CheckStationSetup succeeds. A false result or an
            // exception returns null to the caller instead.
            try
            {
                // 機器が見つからなかったら、システム機器呼出し画面を呼び出す。
                if (m_Data.StationSetup.CheckStationSetup())
                {
                    return m_Data.StationSetup.Station;
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
            return null;
        }
       
        #region "終了ボタン押下時処理"
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Closes only after the module-wide end confirmation. It passes true to CloseAll,
                // whereas the previous button on page 0 passes false.
                if (Cogo.AskEndModule())
                {
                    // 終了する。
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }
        #endregion // 終了ボタン押下時処理

        /// OnPageLoadイベントをオーバーロードして、処理を追加する
        /// (PageManagementFormに追加した際に、初めて表示される際のイベント)
        private bool m_OnActivatedBlock;
        /// <summary>
        /// m_OnActivatedBlock pairs OnPageLoad with OnActivated. OnPageLoad builds the CAD display
        /// and sets the flag, so the next OnActivated skips InitializeCad once and clears it. Later
        /// activations rebuild the display.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // 初期化処理を行う。
                InitializeCad();

                // OnActivated時の初期化処理をブロックする。
                m_OnActivatedBlock = true;

                // 履歴からのキー操作を有効にする。
                button_Second.Focus();

                // ズーム（図脈全体表示）
                MapSelectForm.ZoomDefaultWindow(roadCadControl);
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// 初期化処理を行う。
        private void InitializeCad()
        {
            // 道路表示の作成
            roadCadControl.DrawXSectionAll(m_Data.DataCenter);

            // 座標表示の作成
            roadCadControl.DrawCoordinate(m_Data.DataCenter);

            // 道路表示は非表示
            roadCadControl.VisibleXSectionAll = false;
        }

        /// OnActivatedイベントをオーバーロードして、処理を追加する。
        /// (過去の計算機能の画面で実行ボタンを押して、履歴再実行した場合に表示されるイベント)
        protected override void OnActivated()
        {
            // Runs on each activation, including after delete-all and after recording, so the
            // layer, icons, outline and page text are rebuilt from the current lists.
            try
            {
                base.OnActivated();

                // ブロック中なら、初期化処理を行わない。
                if (m_OnActivatedBlock == false)
                {
                    // 初期化処理を行う。
                    InitializeCad();
                }

                // OnActivated時の初期化処理をブロック解除する。
                m_OnActivatedBlock = false;

                DrawCadData();
                DrawSurroundIcon();
                DrawSurround();

                // 画面を表示する。
                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                // 画面固有の例外処理ではなく、共通の例外処理を実施する。
                ExceptionMessage.Show(ex);
            }
        }

        /// Cogoアプリケーションを終了するために、全てのフォームを閉じる。
        public void CloseAll(bool mode)
        {
            // Removes this module's layer and hides the coordinate and road layers before the base
            // form closes.
            m_CadDraw.DeleteLayer(Cogo.LayerName);
            roadCadControl.VisibleCoorinateLayer = false;
            roadCadControl.VisibleRoadLayer = false;
            // 自身を閉じる。
            base.CloseAll(mode);
        }
    }
}
