/*
 * Collects the centre points and radii for a COGO intersection, either of two circles or of a line
 * with a circle, with the mode taken from m_Data.CogoType. The CogoData passed to the constructor
 * is shared by every handler: it holds the mode, the chosen centres CoordC1 and CoordC2, the radii
 * and the station setup. Two CoordSelectModule instances, one for each centre combo, supply
 * coordinates from a list, from a map or through MsrForm, and report back through events that this
 * form copies into CoordC1 and CoordC2. On Next the inputs are checked, the combo stacks are
 * saved, the map layer is removed and CalcCrossPoint runs before the dialog closes with OK.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;

    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;

    // 制定円
    internal sealed class DefinitionCircleForm : BaseFormNextPrevPicture
    {
        // パラメータ定義 ******************************************************

        // 共通データ
        private CogoData m_Data = null;

        // C1,C2 座標選択処理クラス
        private CoordSelectModule m_CoordSelectC1 = null;
        /// <summary>
        /// The C2 module is created in every mode, even though ShiftCtrl hides its controls in
        /// line-circle mode.
        /// </summary>
        private CoordSelectModule m_CoordSelectC2 = null;

        // 画面地図共通モジュール
        private MapSelectFormCadDraw m_MapCadDraw = null;

        // コントロール
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each centre has a row of controls: a label, a centre combo, a list button and a map
        /// button, followed by a radius label and combo.
        /// </summary>
        private System.Windows.Forms.Label label_C1;
        private System.Windows.Forms.Label label_R1;
        /// <summary>
        /// InitializeComponent limits this radius combo to the range 0 to 9999.99, and its Data is
        /// read as Radius1.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R1;
        /// <summary>
        /// InitializeComponent sets this combo to DropDownList style, so a centre can only be
        /// picked from the list and cannot be typed.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_C1;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private System.Windows.Forms.Label label_C2;
        private System.Windows.Forms.Label label_R2;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R2;
        /// <summary>
        /// Same setup as comboBox_C1, and it is filled from the same list in SetComboBoxItems.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_C2;
        private ObveDex.Mobile.UIParts.BaseButton button_List2;
        private ObveDex.Mobile.UIParts.BaseButton button_Map2;
        /// <summary>
        /// InitializeComponent adds this item to BaseFormMenu. It runs the station setup that the
        /// measurement callbacks check.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem_StationSetup;

        // *********************************************************************
        private DefinitionCircleForm()
            : base()
        {
            // デザイナー
            InitializeComponent();

            // 共通データ
            m_Data = new CogoData();

            // COGO計算種別
            m_Data.CogoType = CogoType.CrossPoint_CircleCircle;

            // ビットマップとメッセージ
            SetBitmapAndMsg();
        }

        // *********************************************************************
        public DefinitionCircleForm(CogoData data)
        {
            // Construction order matters. The controls must exist before the select modules bind
            // to comboBox_C1 and comboBox_C2. The modules must exist before
            // InitializeMapSelectForm subscribes to their events. Any exception is shown to the
            // user and the form is left partly set up.
            try
            {
                // 共通データ
                m_Data = data;

                // デザイナー
                InitializeComponent();

                // 座標選択処理クラス
                InitializeSelectCoord();

                // 画面地図共通モジュール
                InitializeMapSelectForm();

                // ビットマップとメッセージ
                SetBitmapAndMsg();

                // 不要なコントロールを移動
                ShiftCtrl();

                // ボタンのアイコン作成
                SetIconButton();

                // コンボボックスの設定
                SetComboBoxItems();

                // 地図描画モジュールインスタンス作成
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);

                // ヘルプコンテンツ
                SetHelpContents();
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the caller still gets a form object even when
                // a setup step failed.
                ExceptionMessage.Show(e);
            }
        }

        // *********************************************************************
        // 座標選択処理クラスの初期化
        private void InitializeSelectCoord()
        {
            // 中心点１
            m_CoordSelectC1 = new CoordSelectModule(m_Data.DataCenter);
            // Both modules are built from the same DataCenter, so C1 and C2 choose from the same
            // coordinate source.
            m_CoordSelectC1.ButtonOKClick += new EventHandler(this.coordSelectC1_ButtonOK_Click);
            // Setting the ComboBox property ties the module to this combo. The combo's
            // SelectedIndexChanged then reaches the module through
            // Event_ComboBoxC1_SelectedIndexChanged.
            m_CoordSelectC1.ComboBox = this.comboBox_C1;
            // The callback gets the coordinate by ref and returns whether a measurement succeeded.
            // It is refused when the station setup is not valid.
            m_CoordSelectC1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(this.coordSelectC1_SelectedIndexChangedSecond);

            // 中心点２
            m_CoordSelectC2 = new CoordSelectModule(m_Data.DataCenter);
            // Same wiring for the second centre, bound to comboBox_C2 and to its own handlers.
            m_CoordSelectC2.ButtonOKClick += new EventHandler(this.coordSelectC2_ButtonOK_Click);
            m_CoordSelectC2.ComboBox = this.comboBox_C2;
            m_CoordSelectC2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(this.coordSelectC2_SelectedIndexChangedSecond);
        }

        // *********************************************************************
        // ビットマップとメッセージの設定
        private void SetBitmapAndMsg()
        {
            // Runs from both constructors and again on every page load. A CogoType other than
            // these two cases leaves the title, labels and message as InitializeComponent set
            // them.
            switch(m_Data.CogoType)
            {
                // 線と円との交点算出
                case CogoType.CrossPoint_LineCircle:

                    // タイトル
                    this.Text = Properties.Resources.View_Title_LineCircle;

                    // ラベル
                    if(m_Data.CogoWay1 == CogoWay.Coordinate)
                    {
                        // When CogoWay1 is Coordinate, the P3 label and help text are used. Any
                        // other way falls to the P2 texts below.
                        this.label_C1.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP3);
                        this.textBox_Mes.Text = Properties.Resources.Help_LineCircleP3;
                    }
                    else
                    {
                        this.label_C1.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP2);
                        this.textBox_Mes.Text = Properties.Resources.Help_LineCircleP2;
                    }
                    // Only R1 gets a label in this mode. label_C2 and label_R2 keep their resource
                    // text and are hidden by ShiftCtrl.
                    this.label_R1.Text = AppResources.ConvertColon(Properties.Resources.View_RadiusR);
                    break;

                // 円と円との交点算出
                case CogoType.CrossPoint_CircleCircle:

                    // タイトル
                    this.Text = Properties.Resources.View_Title_CircleCircle;

                    // ラベル
                    this.label_C1.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP1);
                    this.label_R1.Text = AppResources.ConvertColon(Properties.Resources.View_RadiusR1);
                    this.label_C2.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP2);
                    this.label_R2.Text = AppResources.ConvertColon(Properties.Resources.View_RadiusR2);

                    // Circle-circle mode has a single help message, with no split on CogoWay1.
                    this.textBox_Mes.Text = Properties.Resources.Help_CircleCircle;
                    break;
            }

            // メッセージをtopへ
            this.textBox_Mes.SelectionStart = 0;
        }

        // *********************************************************************
        // 画面地図共通モジュールの初期化
        private void InitializeMapSelectForm()
        {
            // Both modules share one activation handler, because the map drawing done there does
            // not depend on which centre is being chosen.
            m_CoordSelectC1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
            m_CoordSelectC2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);

            // Cadコントロールで図面を選択したときのイベントハンドラ登録
            m_CoordSelectC1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectC1_CadDrawSelectEntity);
            // Entity selection has a separate handler for each centre, because C1 and C2 pass
            // different radius numbers to Draw.
            m_CoordSelectC2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectC2_CadDrawSelectEntity);
        }

        // *********************************************************************
        // ２つ目の円に関するコントロールの移動
        private void ShiftCtrl()
        {
            // Runs after InitializeComponent, so the shift and the fixed locations replace the
            // positions applied from the resource file.
            if(m_Data.CogoType == CogoType.CrossPoint_CircleCircle)
            {
                // A -15 offset moves the second-circle controls up to close the gap left by the
                // layout.
                int iShift = -15;
                ShiftControlVertical(this.label_C2, iShift);
                ShiftControlVertical(this.comboBox_C2, iShift);
                ShiftControlVertical(this.label_R2, iShift);
                ShiftControlVertical(this.comboBox_R2, iShift);
                ShiftControlVertical(this.button_List2, iShift);
                ShiftControlVertical(this.button_Map2, iShift);
            }
            else
            {
                // Line-circle mode has no second circle, so its controls are hidden and the
                // first-circle row is repositioned below.
                this.label_C2.Visible = false;
                this.comboBox_C2.Visible = false;
                this.label_R2.Visible = false;
                this.comboBox_R2.Visible = false;
                this.button_List2.Visible = false;
                this.button_Map2.Visible = false;

                // In line-circle mode the first row is placed explicitly. The labels sit 2 below
                // their combos (32 against 30, and 62 against 60), and both buttons sit at 29
                // beside the centre combo, at 193 and 216.
                this.label_C1.Location = NewLocation(0, 32);
                this.comboBox_C1.Location = NewLocation(74, 30);
                this.label_R1.Location = NewLocation(0, 62);
                this.comboBox_R1.Location = NewLocation(74, 60);
                this.button_List1.Location = NewLocation(193, 29);
                this.button_Map1.Location = NewLocation(216, 29);
            }
        }

        // *********************************************************************
        // ボタンのアイコン作成
        private void SetIconButton()
        {
            // The second set of buttons only gets icons when it is visible.
            if(m_Data.CogoType == CogoType.CrossPoint_CircleCircle)
            {
                // Both list buttons use the List_01 icon and both map buttons use Map_01. The only
                // difference between the branches is whether the second pair gets icons.
                this.button_List1.Icon = AppResources.LoadIcon(ObveDex.Mobile.UIParts.IconType.List_01);
                this.button_Map1.Icon = AppResources.LoadIcon(ObveDex.Mobile.UIParts.IconType.Map_01);
                this.button_List2.Icon = AppResources.LoadIcon(ObveDex.Mobile.UIParts.IconType.List_01);
                this.button_Map2.Icon = AppResources.LoadIcon(ObveDex.Mobile.UIParts.IconType.Map_01);
            }
            else
            {
                this.button_List1.Icon = AppResources.LoadIcon(ObveDex.Mobile.UIParts.IconType.List_01);
                this.button_Map1.Icon = AppResources.LoadIcon(ObveDex.Mobile.UIParts.IconType.Map_01);
            }
        }

        // *********************************************************************
        // コンボボックスの設定
        private void SetComboBoxItems()
        {
            // スタックされている座標を取得する必要がないため、座標リストを空で初期化しておく
            m_Data.CoordC1.Empty();
            // Both centres start empty here, so CheckInputCoord fails on a centre until the user
            // actively picks or measures one.
            m_Data.CoordC2.Empty();

            // One list feeds both centre combos, so C1 and C2 offer the same entries.
            List<string> setCoord = Cogo.GetComoboBoxList();
            this.comboBox_C1.SetAddString(setCoord);
            this.comboBox_C2.SetAddString(setCoord);

            // Filling a centre combo can raise SelectedIndexChanged, and that handler writes
            // m_Data.CoordC1. The clear that follows undoes this, so no centre counts as chosen
            // until the user picks one.
            this.comboBox_C1.ReadStack(Cogo.StackCoordC1, String.Empty);
            // 画面用に読み込んだCogoデータを初期化する
            m_Data.CoordC1.Empty();

            // The same applies to C2: any coordinate set while the stack loads is cleared right
            // after.
            this.comboBox_C2.ReadStack(Cogo.StackCoordC2, String.Empty);
            // 画面用に読み込んだCogoデータを初期化する
            m_Data.CoordC2.Empty();

            // The radius combos are restored from their own stacks with 10 as the second argument,
            // where the centre combos use String.Empty. They are not cleared afterwards, so a
            // stored radius stays in the combo.
            this.comboBox_R1.ReadStack(Cogo.StackRadius1, 10);
            this.comboBox_R2.ReadStack(Cogo.StackRadius2, 10);
        }

        // *********************************************************************
        // ヘルプコンテンツの設定
        private void SetHelpContents()
        {
            string helpContents = String.Empty;

            // This value replaces the one set in InitializeComponent, which is the line-circle key
            // in every mode.
            switch(m_Data.CogoType)
            {
                // 線と円
                case CogoType.CrossPoint_LineCircle:
                    helpContents = "cogo_int_cr_ln";
                    break;

                // 円と円
                case CogoType.CrossPoint_CircleCircle:
                    helpContents = "cogo_int_cr_cr";
                    break;
            }

            // Any other CogoType leaves the help contents empty.
            this.HelpContents = helpContents;
        }

        // *********************************************************************
        // *********************************************************************
        // 座標選択C1コンボボックス座標選択（SelectedIndexChanged）
        private void Event_ComboBoxC1_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            // Like every handler here, this one shows errors through ExceptionMessage and does not
            // rethrow them, so the form stays open.
            try
            {
                // The module returns the coordinate for the new selection, and it replaces CoordC1
                // at once. This is the write that SetComboBoxItems clears after ReadStack.
                m_Data.CoordC1 = m_CoordSelectC1.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 座標選択C2コンボボックス座標選択（SelectedIndexChanged）
        private void Event_ComboBoxC2_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            try
            {
                // Same as C1: the selection replaces CoordC2 as soon as the combo index changes.
                m_Data.CoordC2 = m_CoordSelectC2.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 座標選択リスト「C1」ボタン
        private void Event_ButtonListC1_Click(
            object sender,
            System.EventArgs e)
        {
            try
            {
                // The current CoordC1 is handed to the list. A confirmed pick comes back through
                // coordSelectC1_ButtonOK_Click, not through this call.
                m_CoordSelectC1.SelectListCoord(this, m_Data.CoordC1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 座標選択リスト「C2」ボタン
        private void Event_ButtonListC2_Click(
            object sender,
            System.EventArgs e)
        {
            try
            {
                // Same as the C1 list button, but with CoordC2 and the C2 module.
                m_CoordSelectC2.SelectListCoord(this, m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 座標選択地図選択「C1」ボタン
        private void Event_ButtonMapC1_Click(
            object sender,
            System.EventArgs e)
        {
            try
            {
                // While the map form is open, its events go to CoordSelect_MapForm_Activated and
                // CoordSelectC1_CadDrawSelectEntity, which InitializeMapSelectForm wired up.
                m_CoordSelectC1.SelectMapCoord(this, m_Data.CoordC1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 座標選択地図選択「C2」ボタン
        private void Event_ButtonMapC2_Click(
            object sender,
            System.EventArgs e)
        {
            try
            {
                // Entity picks from this map go to CoordSelectC2_CadDrawSelectEntity, which draws
                // with radius number 2.
                m_CoordSelectC2.SelectMapCoord(this, m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // C1の座標選択リスト、地図座標選択の取込ボタンが押下された場合の処理
        private void coordSelectC1_ButtonOK_Click(
            object sender,
            EventArgs e)
        {
            // SurveyCoordinate is read from the module after its dialog confirms. It is then
            // pushed back to the combo, so the text shown and CoordC1 stay the same point.
            try
            {
                // 座標算出で使用する座標値を入れ直す
                m_Data.CoordC1 = m_CoordSelectC1.SurveyCoordinate;

                // C1の画面コンボボックス表示更新
                m_CoordSelectC1.SetComboBoxItems(m_Data.CoordC1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // C2の座標選択リスト、地図座標選択の取込ボタンが押下された場合の処理
        private void coordSelectC2_ButtonOK_Click(
            object sender,
            EventArgs e)
        {
            // Mirrors the C1 handler for the second centre.
            try
            {
                // 座標算出で使用する座標値を入れ直す
                m_Data.CoordC2 = m_CoordSelectC2.SurveyCoordinate;

                // C2の画面コンボボックス表示更新
                m_CoordSelectC2.SetComboBoxItems(m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 座標選択リスト「TS計測」ボタン押下時に呼び出されるイベント
        private bool coordSelectC1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Measuring needs a valid station setup. Returning false skips the measurement and
            // leaves coord unchanged.
            if (!m_Data.StationSetup.CheckStationSetup())
                return false;

            // TS計測処理（成功＝true、失敗＝false）
            return m_CoordSelectC1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        // *********************************************************************
        // 座標選択リスト「TS計測」ボタン押下時に呼び出されるイベント
        private bool coordSelectC2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Same station-setup guard as for C1.
            if (!m_Data.StationSetup.CheckStationSetup())
                return false;

            // TS計測処理（成功＝true、失敗＝false）
            return m_CoordSelectC2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        // *********************************************************************
        // 座標選択地図選択画面起動時
        private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            try
            {
                // The current radii are copied from the combos before drawing, so the map shows
                // values that have not been confirmed with Next yet. Line-circle mode uses only
                // R1.
                if (m_Data.CogoType == CogoType.CrossPoint_LineCircle)
                {
                    // コンボボックスから値を取得する
                    m_Data.Radius1 = comboBox_R1.Data;
                }
                else
                {
                    // コンボボックスから値を取得する
                    m_Data.Radius1 = comboBox_R1.Data;
                    // Radius2 is copied only in circle-circle mode. The -1 then passed to Draw
                    // differs from the radius numbers 1, 2 and 3 used for entity selection.
                    m_Data.Radius2 = comboBox_R2.Data;
                }

                // 地図画面の起動処理
                m_MapCadDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // Cadコントロールで図面を選択したときのイベントハンドラ
        private void CoordSelectC1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            // Unlike the activation handler, this one copies both radii in every mode, including
            // line-circle mode, where comboBox_R2 is hidden.
            try
            {
                // コンボボックスで取得した半径を保存する
                m_Data.Radius1 = comboBox_R1.Data;
                m_Data.Radius2 = comboBox_R2.Data;

                // The radius number passed to Draw depends on the mode and on which centre is
                // being picked: 3 for line-circle, 1 for the first circle.
                int iShowRadiusNo = (m_Data.CogoType == CogoType.CrossPoint_LineCircle) ? 3 : 1;

                m_MapCadDraw.Draw(e, iShowRadiusNo);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // Cadコントロールで図面を選択したときのイベントハンドラ
        private void CoordSelectC2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            // Radius1 is copied as well, so the drawing reflects the current value of both radius
            // combos.
            try
            {
                // コンボボックスで取得した半径を保存する
                m_Data.Radius1 = comboBox_R1.Data;
                m_Data.Radius2 = comboBox_R2.Data;

                // The second centre always uses radius number 2, because it only exists in
                // circle-circle mode.
                m_MapCadDraw.Draw(e, 2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 次へボタン（Next_Click）
        private void Event_ButtonNext_Click(
            object sender,
            System.EventArgs e)
        {
            // Steps run in order: validate, save both centre stacks, drop the map layer,
            // calculate, then close. A validation failure stops before anything is saved or
            // calculated.
            try
            {
                // XYHチェック
                if (!this.CheckInputCoord())
                {
                    // The dialog stays open, so the user can correct the field that failed.
                    return;
                }

                // コンボボックスに値を保存（重複の場合は更新）
                this.comboBox_C1.WriteStack();
                // C2 is written even in line-circle mode, where its combo is hidden.
                this.comboBox_C2.WriteStack();

                // 地図ダイアログ表示用レイヤの削除
                m_MapCadDraw.DeleteLayer();

                // COGO計算用メソッド呼出し（交点算出）
                m_Data.CalcCrossPoint();

                // ダイアログを「OK」で閉じる
                this.CloseOK();
            }
            catch (BasicCalc2DException ex)
            {
                // A calculation error, for example circles that do not meet, is shown to the user
                // and the dialog still closes with OK.
                ObveDex.Mobile.UIParts.MesBox.Show(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
                this.CloseOK();
            }
            catch (Exception ex)
            {
                // Other exceptions leave the dialog open, unlike the calculation error above. This
                // can happen after the map layer has already been deleted.
                ExceptionMessage.Show(ex);
            }
        }
        // *********************************************************************
        // Nextボタン押下時の入力チェック
        private bool CheckInputCoord()
        {
            // 円の中心点１の入力チェック
            if (!m_Data.CheckSelectCoord(m_Data.CoordC1, Properties.Resources.WarMes_SelectCenterCoord))
            {
                // The checks stop at the first failure, in this order: C1, R1, then C2 and the
                // same-point test, then R2. Focus moves to the combo that failed.
                this.comboBox_C1.Focus();
                return false;
            }

            // 半径取得
            m_Data.Radius1 = this.comboBox_R1.Data;

            // コンボボックスに保存（重複の場合は更新）
            this.comboBox_R1.WriteStack();

            // 半径のゼロチェック
            if (m_Data.Radius1 == 0)
            {
                // R1 has already been stored in m_Data and written to its stack at this point, so
                // a zero radius is still saved in the stack.
                ObveDex.Mobile.UIParts.MesBox.Show(Properties.Resources.WarMes_RadiusZero, System.Windows.Forms.MessageBoxIcon.Warning);
                this.comboBox_R1.Focus();
                return false;
            }

            // 円と円の交点の場合
            if (this.comboBox_C2.Visible)
            {
                // 円の中心点２の入力チェック
                if (!m_Data.CheckSelectCoord(m_Data.CoordC2, Properties.Resources.WarMes_SelectCenterCoord))
                {
                    // C2 is checked only while its combo is visible, which ShiftCtrl allows only
                    // in circle-circle mode.
                    this.comboBox_C2.Focus();
                    return false;
                }

                // 2点が同じ座標であればエラー
                if (m_Data.CoordC1.Coordinate.Equals(m_Data.CoordC2.Coordinate))
                {
                    // Focus is not moved here, since the same-point error involves both combos.
                    ObveDex.Mobile.UIParts.MesBox.Show(Properties.Resources.WarMes_SameCoord, System.Windows.Forms.MessageBoxIcon.Warning);
                    // Two identical centres are rejected before the R2 block runs, so in that case
                    // Radius2 is neither read nor saved.
                    return false;
                }
            }

            // 円と円の交点の場合
            if (this.comboBox_R2.Visible)
            {
                // 半径取得
                m_Data.Radius2 = this.comboBox_R2.Data;

                // コンボボックスに保存（重複の場合は更新）
                this.comboBox_R2.WriteStack();

                // 半径のゼロチェック
                if (m_Data.Radius2 == 0)
                {
                    // As with R1, the zero value has already been written to m_Data and to the R2
                    // stack.
                    ObveDex.Mobile.UIParts.MesBox.Show(Properties.Resources.WarMes_RadiusZero, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.comboBox_R2.Focus();
                    return false;
                }
            }

            // True means CoordC1 and Radius1 are set in m_Data, together with CoordC2 and Radius2
            // in circle-circle mode, ready for CalcCrossPoint.
            return true;
        }

        // *********************************************************************
        // プレビュースクリーンボタン（Prev_Click）
        private void Event_ButtonPrev_Click(
            object sender,
            System.EventArgs e)
        {
            try
            {
                // 地図ダイアログ表示用レイヤの削除
                m_MapCadDraw.DeleteLayer();

                // 中心点選択選択から押下されたときのみ、COGO画面の入力値を維持した状態にする
                // その他の画面では、この画面を閉じても引き継ぐ必要がないため
                if (this.Page == 0)
                {
                    // Page 0 closes all pages with false, while the menu End handler passes true.
                    // Any other page closes only this form.
                    this.CloseAll(false);
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 器械点設置
        private void Event_MenuItemStationSetup_Click(
            object sender,
            EventArgs e)
        {
            try
            {
                // Changes made here affect the CheckStationSetup guard that both measurement
                // callbacks use.
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region オーバーライド用メソッド

        // *********************************************************************
        // メニュー終了イベントの処理
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try
            {
                // CloseAll(true) runs only when the user confirms ending.
                if (Cogo.AskEndModule()) // 終了のみ
                {
                    // If the user declines, nothing happens and the form stays as it was.
                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 画面再描画
        protected override void OnPaintDraw(
            ObveDex.Mobile.UIParts.DrawDraw draw)
        {
            // Each repaint draws from m_Data, so the picture reflects the centres and radii stored
            // at that moment.
            try
            {
                // 共通描画処理
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // 画面起動処理
        protected override void OnPageLoad()
        {
            // base.OnPageLoad runs first, then the texts are refreshed and the combo selections
            // are reset.
            try
            {
                // ページ遷移
                base.OnPageLoad();

                // ビットマップとメッセージの設定
                SetBitmapAndMsg();

                // コンボボックスを未選択に変更する
                this.InitSelectedIndex(this.comboBox_C1, m_Data.CoordC1);
                // When a page is shown again, a combo loses its selection if its centre is still
                // empty in m_Data, for example after SetComboBoxItems has emptied both centres.
                this.InitSelectedIndex(this.comboBox_C2, m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // *********************************************************************
        // コンボボックスを未選択に変更する
        private void InitSelectedIndex(ObveDex.Mobile.UIParts.BaseComboBox comboBox, SurveyCoordinate coord)
        {
            // Only an empty coordinate clears the selection. A centre that is already chosen keeps
            // its combo entry when the page reloads.
            if (coord.IsEmpty())
            {
                // -1 is the ComboBox value for no selection. Setting it may raise
                // SelectedIndexChanged, which runs the matching Event_ComboBox handler and writes
                // back into m_Data.
                comboBox.SelectedIndex = -1;
            }
        }
        #endregion

        #region デザイナー

        // *********************************************************************
        // 使用中のリソースをすべてクリーンアップする
        protected override void Dispose(bool disposing)
        {
            // The combos created with this.components are released through it. base.Dispose then
            // runs whether or not disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // *********************************************************************
        // デザイナー サポートに必要なメソッド
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionCircleForm));
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_R2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_C2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_R2 = new System.Windows.Forms.Label();
            this.label_C2 = new System.Windows.Forms.Label();
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_R1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_C1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_R1 = new System.Windows.Forms.Label();
            this.label_C1 = new System.Windows.Forms.Label();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // pictureBox_Mes
            //
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            //
            // textBox_Mes
            //
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            //
            // button_First
            //
            resources.ApplyResources(this.button_First, "button_First");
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
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.comboBox_R2);
            this.panel_Top.Controls.Add(this.comboBox_C2);
            this.panel_Top.Controls.Add(this.label_R2);
            this.panel_Top.Controls.Add(this.label_C2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_R1);
            this.panel_Top.Controls.Add(this.comboBox_C1);
            this.panel_Top.Controls.Add(this.label_R1);
            this.panel_Top.Controls.Add(this.label_C1);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            //
            // BaseFormMenu
            //
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            //
            // button_Map2
            //
            this.button_Map2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new System.EventHandler(this.button_MapC2_Click);
            //
            // button_List2
            //
            this.button_List2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListC2_Click);
            //
            // comboBox_R2
            //
            this.comboBox_R2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_R2, "comboBox_R2");
            this.comboBox_R2.Max = 9999.99;
            this.comboBox_R2.Min = 0d;
            this.comboBox_R2.Name = "comboBox_R2";
            this.comboBox_R2.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Radius;
            //
            // comboBox_C2
            //
            this.comboBox_C2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_C2.JobDepend = true;
            resources.ApplyResources(this.comboBox_C2, "comboBox_C2");
            this.comboBox_C2.Name = "comboBox_C2";
            this.comboBox_C2.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_C2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_C2.SelectedIndexChanged += new System.EventHandler(this.comboBox_C2_SelectedIndexChanged);
            //
            // label_R2
            //
            resources.ApplyResources(this.label_R2, "label_R2");
            this.label_R2.Name = "label_R2";
            //
            // label_C2
            //
            resources.ApplyResources(this.label_C2, "label_C2");
            this.label_C2.Name = "label_C2";
            //
            // button_Map1
            //
            this.button_Map1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler(this.button_MapC1_Click);
            //
            // button_List1
            //
            this.button_List1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListC1_Click);
            //
            // comboBox_R1
            //
            this.comboBox_R1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_R1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_R1, "comboBox_R1");
            this.comboBox_R1.Max = 9999.99;
            this.comboBox_R1.Min = 0d;
            this.comboBox_R1.Name = "comboBox_R1";
            this.comboBox_R1.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Radius;
            //
            // comboBox_C1
            //
            this.comboBox_C1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_C1.JobDepend = true;
            resources.ApplyResources(this.comboBox_C1, "comboBox_C1");
            this.comboBox_C1.Name = "comboBox_C1";
            this.comboBox_C1.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_C1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_C1.SelectedIndexChanged += new System.EventHandler(this.comboBox_C1_SelectedIndexChanged);
            //
            // label_R1
            //
            resources.ApplyResources(this.label_R1, "label_R1");
            this.label_R1.Name = "label_R1";
            //
            // label_C1
            //
            resources.ApplyResources(this.label_C1, "label_C1");
            this.label_C1.Name = "label_C1";
            //
            // menuItem_StationSetup
            //
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            //
            // DefinitionCircleForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_int_cr_ln";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionCircleForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// The handlers below are the targets wired up in InitializeComponent. Each one only
        /// forwards to its Event_ method, where the error handling is.
        /// </summary>
        private void comboBox_C1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxC1_SelectedIndexChanged(sender, e);
        }

        private void comboBox_C2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxC2_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Bound to button_List1.Click. It opens the coordinate list for the first centre.
        /// </summary>
        private void button_ListC1_Click(object sender, EventArgs e)
        {
            Event_ButtonListC1_Click(sender, e);
        }

        private void button_ListC2_Click(object sender, EventArgs e)
        {
            Event_ButtonListC2_Click(sender, e);
        }

        /// <summary>
        /// Bound to button_Map1.Click. It opens the map selection for the first centre.
        /// </summary>
        private void button_MapC1_Click(object sender, EventArgs e)
        {
            Event_ButtonMapC1_Click(sender, e);
        }

        private void button_MapC2_Click(object sender, EventArgs e)
        {
            Event_ButtonMapC2_Click(sender, e);
        }

        /// <summary>
        /// Bound to ButtonOKClick, whose button InitializeComponent sets to the Next type.
        /// </summary>
        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        /// <summary>
        /// Bound to ButtonCancelClick, whose button InitializeComponent sets to the Prev type.
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// Bound to menuItem_StationSetup.Click from the form menu.
        /// </summary>
        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }

        #endregion
    }
}
