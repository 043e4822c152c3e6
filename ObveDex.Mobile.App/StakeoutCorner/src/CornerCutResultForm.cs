/*
 * Shows the results of a corner-cut stakeout and lets the user step through its calculated points.
 * A combo box holds the point names from m_Data.StakeoutInfoList, and each change of selection
 * runs UpdateAllView to refresh the list view, the HD/VD labels, the up/down buttons and the CAD
 * layer. From here the user can open a reusable coordinate-check form or point-info form; both are
 * created on first use and shared through the base form's page stack. RecordModule marks a point
 * as recorded, writes it to the survey log and moves the selection to the next point. The log
 * header is written only once per session, tracked by m_LogFlag.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ObveDex.Mobile.Cad;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.App.Properties;
    using ObveDex.Mobile.UIParts;

    /// <summary>点検測量結果画面</summary>
    internal sealed class CornerCutResultForm : BaseStakeoutResultForm
    {
        #region 定数定義
        /// <summary>レイヤ名</summary>
        private const string layerName = "CornerCutLayer";
        #endregion

        /// <summary>画面部品のコレクション</summary>
        private System.ComponentModel.IContainer components;

        #region フィールド
        /// <summary>データ</summary>
        private CornerCutData m_Data;

        /// <summary>下ボタン</summary>
        private BaseButton button_DownDiv;

        /// <summary>上ボタン</summary>
        private BaseButton button_UpDiv;

        /// <summary>ログ書込みフラグ</summary>
        private bool m_LogFlag;

        /// <summary>初期描画フラグ</summary>
        private bool m_InitDraw;
        #endregion

        /// <summary>計算位置確認画面</summary>
        private StakeoutMeasureForm m_StakeoutForm;

        /// <summary>点情報画面</summary>
        private CornerCutPointInfoForm m_PointInfoForm;

        /// <summary>点情報ボタン</summary>
        private BaseButton button_PointInfo;

        #region Dispose
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer, and then lets the base form release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Always runs, so base resources are released even when no designer components were
            // created.
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutResultForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_Result
            // 
            resources.ApplyResources(this.listView_Result, "listView_Result");
            // 
            // roadCadControl
            // 
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // label_HD
            // 
            this.label_HD.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_HD, "label_HD");
            // 
            // label_VDValue
            // 
            this.label_VDValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_VDValue, "label_VDValue");
            // 
            // label_VD
            // 
            this.label_VD.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_VD, "label_VD");
            // 
            // label_HDValue
            // 
            this.label_HDValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_HDValue, "label_HDValue");
            // 
            // button_List
            // 
            resources.ApplyResources(this.button_List, "button_List");
            this.button_List.Click += new System.EventHandler(this.button_UpDiv_Click);
            // 
            // button_Map
            // 
            resources.ApplyResources(this.button_Map, "button_Map");
            this.button_Map.Click += new System.EventHandler(this.button_DownDiv_Click);
            // 
            // label_StakeoutPt
            // 
            this.label_StakeoutPt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_StakeoutPt, "label_StakeoutPt");
            // 
            // comboBox_StakeoutPt
            // 
            resources.ApplyResources(this.comboBox_StakeoutPt, "comboBox_StakeoutPt");
            this.comboBox_StakeoutPt.SelectedValueChanged += new System.EventHandler(this.comboBox_StakeoutPt_SelectedValueChanged);
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_PointInfo_Click);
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
            // CornerCutResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_cnr_msr";
            this.Name = "CornerCutResultForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Stakeout_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>パラメータ</summary>
        private StakeoutPrmIO m_Prm = new StakeoutPrmIO();

        #region コンストラクタ
        /// <summary>
        /// <see cref="CornerCutResultForm"/> クラスの初期化を行います。
        /// </summary>
        private CornerCutResultForm()
        {
            // Used only for designer support: m_Data stays null and no buttons are aliased, so
            // this instance cannot show results.
            this.InitializeComponent();
        }

        /// <summary>
        /// <see cref="CornerCutResultForm"/> クラスの初期化を行います。
        /// </summary>
        /// <param name="data">データ</param>
        public CornerCutResultForm(CornerCutData data)
            : base(data, true)
        {
            // The order matters: InitializeComponent must create the controls before
            // SetButtonInstance and SetIconButton alias them, and OnPageLoad later depends on
            // those aliases. A failure is only shown to the user, not rethrown, so the form can
            // still be built with some of this setup undone.
            try
            {
                // データの作成
                this.m_Data = data;

                // 画面部品の初期化
                this.InitializeComponent();

                // ボタンのメンバを設定
                this.SetButtonInstance();

                // パラメータを取得
                this.m_Prm.Read();

                // アイコンの割り当て
                this.SetIconButton();
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>アイコン割り当て</summary>
        private void SetIconButton()
        {
            // button_List and button_Map are reused as the up and down buttons. Their Click events
            // are wired in InitializeComponent to the up/down handlers, so these aliases and the
            // wiring must stay in step.
            this.button_UpDiv = this.button_List;
            this.button_DownDiv = this.button_Map;
            this.button_UpDiv.Icon = AppResources.LoadIcon(IconType.Left);
            this.button_DownDiv.Icon = AppResources.LoadIcon(IconType.Right);
        }

        #region イベント処理
        /// <summary>
        /// キャンセルボタン押下処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Close here is this class's own Close, which clears the combo box, the list view and
            // the CAD layer before the base close runs.
            try
            {
                // 画面を閉じる
                this.Close();
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }

            // Clearing the flag means the next recorded point writes a fresh log header (see
            // CornerStakeoutLog).
            this.m_LogFlag = false;
        }

        /// <summary>
        /// 座標計算ボタン押下処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_ButtonStakeout_Click(object sender, System.EventArgs e)
        {
            // The chosen point's coordinate becomes the target before the layer is hidden and the
            // page changes; MoveToThe_StakeOutPage reads TargetCoordinate right away. If nothing
            // is selected, stakeoutInfo is null, the property access throws, and the catch shows
            // the message without leaving the page.
            try
            {
                // 現在選択されている点情報を取得
                BaseStakeoutInfo stakeoutInfo = this.GetCurrentStakeoutInfo();

                // 座標計算画面の目標座標を設定
                this.m_Data.TargetCoordinate = stakeoutInfo.StakeoutCoordinate;

                // レイヤを非表示に設定
                this.CadDraw.VisibleLayer(layerName, false);

                // 座標計算画面に移行
                this.MoveToThe_StakeOutPage();
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 点情報ボタン押下処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_ButtonPointInfo_Click(object sender, System.EventArgs e)
        {
            // The point-info form is created once and reused on later clicks.
            try
            {
                // 点情報画面を呼出
                this.MoveToThe_PointInfoPage();
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 測点コンボボックス選択処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_ComboBoxStakeoutPt_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // This fires both for user picks and for code that sets SelectedIndex
            // (InitializeComboBox, the up/down buttons, RecordModule), so every change of
            // selection redraws through this one path.
            try
            {
                // 各ビューの更新
                this.UpdateAllView();
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [上]ボタン押下処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_ButtonUpDiv_Click(object sender, System.EventArgs e)
        {
            // If the first item is already selected, nothing happens, so no change event fires and
            // no redraw occurs.
            try
            {
                // 先頭の測点アイテムでなければ減算
                if (this.comboBox_StakeoutPt.SelectedIndex > 0)
                {
                    // コンボボックスを1つ前に設定
                    this.comboBox_StakeoutPt.SelectedIndex--;
                }
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [下]ボタン押下処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_ButtonDownDiv_Click(object sender, System.EventArgs e)
        {
            // The upper bound is m_Data.DivNum, not the item count. With DivNum 2 the index can
            // move from 0 to 1 to 2 and then stops.
            try
            {
                // 末尾の測点アイテムでなければ加算
                if (this.comboBox_StakeoutPt.SelectedIndex < this.m_Data.DivNum)
                {
                    // コンボボックスを1つ後に設定
                    this.comboBox_StakeoutPt.SelectedIndex++;
                }
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CAD画面描画処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_RoadCadControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Only changes m_InitDraw, from false to true on the first paint; later paints leave
            // it alone.
            try
            {
                // The flag is never reset in this form, so it records only that at least one paint
                // has happened.
                if (!this.m_InitDraw)
                {
                    // 初期描画完了
                    this.m_InitDraw = true;
                }
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CADコントロールの選択イベント処理を行います。
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            // The selected entity is matched against the same StakeoutInfoList that fills the
            // combo box; the base class does the selection handling.
            try
            {
                // CAD上での点選択処理
                this.CadPointEntitySelected(this.m_Data.StakeoutInfoList, e);
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// ページロード処理を行います。
        /// </summary>
        protected override void OnPageLoad()
        {
            // The base page load runs first. Then InitializePrm fixes DivNum and button visibility
            // before InitializeComboBox triggers the first UpdateAllView, which uses them.
            try
            {
                // Must come before the combo box is filled, since the base load may set up the CAD
                // drawing and controls that UpdateAllView draws into.
                base.OnPageLoad();

                // パラメータ初期化
                this.InitializePrm();

                // コンボボックスの初期化
                this.InitializeComboBox();
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アクティブ処理を行います。
        /// </summary>
        protected override void OnActivated()
        {
            // Runs each time this page comes back to the front, including the return from the
            // coordinate-check form after a measurement.
            try
            {
                // The layer is shown again here because OnDeactivate and the stakeout button hide
                // it when another page takes over.
                base.OnActivated();

                // レイヤの可視化
                this.CadDraw.VisibleLayer(layerName, true);

                // 現在のコンボボックスで選択されている点情報を取得
                BaseStakeoutInfo stakeoutInfo = this.GetCurrentStakeoutInfo();

                // 観測完了後 & 観測画面からアクティブが呼ばれた場合に通る処理
                if (this.m_Data.MeasureOK)
                {
                    // 割り込みアイコンが存在していれば削除
                    if (null != this.IconIC)
                    {
                        // The old interrupt icon is removed before the redraw; DrawCadDataMain
                        // then clears IconIC and may draw a new one.
                        this.CadDraw.DeleteIcon(this.IconIC);
                    }

                    // リストビューを更新
                    this.UpdateListView();

                    // ラベルの更新
                    this.UpdateHDVDLabel();

                    // 画面を再描画
                    this.DrawCadDataMain(this.CadDraw);

                    // 観測完了フラグをリセット
                    this.m_Data.MeasureOK = false;
                }
                else
                {
                    // 通常の描画処理
                    this.DrawNormal(stakeoutInfo);
                }

                // ビューポートでズームウィンドウ
                this.ZoomWindowByViewPort();

                // 記録ボタンの初期化
                this.UpdateRecordButton();
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        #region パラメータ初期化
        /// <summary>
        /// パラメータ初期化処理を行う。
        /// </summary>
        private void InitializePrm()
        {
            // The up/down buttons are visible only for CornerStyle.Curve. For any other style they
            // are hidden but still wired.
            this.button_UpDiv.Visible = ((this.m_Data.Style == CornerStyle.Curve) ? true : false);
            this.button_DownDiv.Visible = ((this.m_Data.Style == CornerStyle.Curve) ? true : false);

            // 直線ならば分割数1
            if (this.m_Data.Style == CornerStyle.Line)
            {
                // Forces a single division for straight corners, so the down-button bound in
                // Event_ButtonDownDiv_Click becomes 1.
                this.m_Data.DivNum = 1;
            }
        }
        #endregion

        #region コンボボックス初期化
        /// <summary>
        /// コンボボックス初期化処理を行います。
        /// </summary>
        private void InitializeComboBox()
        {
            // コンボボックスITEM項目の全削除
            this.comboBox_StakeoutPt.Items.Clear();

            // stakeoutInfoListから点名を取得しコンボボックスに設定
            foreach (BaseStakeoutInfo stakeoutInfo in this.m_Data.StakeoutInfoList)
            {
                // Names are added in list order, so combo index i matches list entry i, but
                // GetCurrentStakeoutInfo looks the point up by name, not by index.
                this.comboBox_StakeoutPt.Items.Add(stakeoutInfo.StakeoutCoordinate.PointName);
            }

            // コンボボックスの選択Indexに設定
            this.SetComboBoxSelectedIndexChange(0);
        }

        /// <summary>
        /// コンボボックスの選択Indexチェンジ処理を行います。
        /// </summary>
        /// <param name="index">検索結果Index</param>
        private void SetComboBoxSelectedIndexChange(int index)
        {
            // 選択Indexと指定Indexが同じ
            if (this.comboBox_StakeoutPt.SelectedIndex == index)
            {
                // 各ビューの更新
                this.UpdateAllView();
            }
            else
            {
                // コンボボックスの選択Indexに設定
                this.comboBox_StakeoutPt.SelectedIndex = index;
            }
        }
        #endregion

        #region 各ビューの更新
        /// <summary>
        /// 各ビュー更新処理を行います。
        /// </summary>
        private void UpdateAllView()
        {
            // リストビューの更新
            this.UpdateListView();

            // ラベルの更新
            this.UpdateHDVDLabel();

            // 記録ボタンの更新
            this.UpdateRecordButton();

            // 上下ボタン初期化
            this.UpdateUpDownButton();

            // 全描画
            this.DrawCadDataMain(this.CadDraw, ZoomType.FirstPointOnly);
        }

        /// <summary>
        /// ラベル[HD][VD]更新処理を行います。
        /// </summary>
        private void UpdateHDVDLabel()
        {
            // 現在のコンボボックスで選択されている点情報を取得
            BaseStakeoutInfo stakeoutInfo = this.GetCurrentStakeoutInfo();

            // HD、VDを算出しラベルセット
            this.CalcHDVD_SetLabel(stakeoutInfo);
        }

        /// <summary>記録ボタンの表示切替</summary>
        private void UpdateRecordButton()
        {
            this.GetCurrentStakeoutInfo();
        }

        /// <summary>
        /// 上下ボタンの更新処理を行います。
        /// </summary>
        private void UpdateUpDownButton()
        {
            // 先頭の項目は、上ボタン無効
            if (this.comboBox_StakeoutPt.SelectedIndex <= 0)
            {
                // Focus moves to the other button so it does not stay on a disabled control.
                this.button_UpDiv.Enabled = false;
                this.button_DownDiv.Focus();
            }
            else
            {
                this.button_UpDiv.Enabled = true;
            }

            // 末尾項目は、下ボタン無効
            if (this.comboBox_StakeoutPt.SelectedIndex >= (this.comboBox_StakeoutPt.Items.Count - 1))
            {
                // With a single item, both branches disable their buttons and the last Focus call
                // leaves focus on the disabled up button. With 3 items and index 2, up is enabled,
                // down is disabled and the up button gets focus.
                this.button_DownDiv.Enabled = false;
                this.button_UpDiv.Focus();
            }
            else
            {
                this.button_DownDiv.Enabled = true;
            }
        }
        #endregion

        #region リストビュー更新
        /// <summary>
        /// リストビュー更新処理を行います。
        /// </summary>
        private void UpdateListView()
        {
            // 現在のコンボボックスで選択されている点情報を取得
            BaseStakeoutInfo stakeoutInfo = this.GetCurrentStakeoutInfo();

            // Points picked from the database get the layout-calculation columns; any other
            // CoordSelectWay gets the plain result values.
            if (CoordSelectWay.SelectFromDB == this.m_Data.CoordSelectWay)
            {
                // リストビューに結果を表示(配置計算画面)
                this.SetListViewResultsDB2D(stakeoutInfo);
            }
            else
            {
                // リストビューに結果各値を表示
                this.SetListViewResultsSV2D(stakeoutInfo);
            }
        }
        #endregion

        /// <summary>
        /// 非アクティブ処理を行います。
        /// </summary>
        protected override void OnDeactivate()
        {
            // Hides the layer so its points do not show while another page uses the shared
            // CadDraw.
            base.OnDeactivate();

            // レイヤの非表示
            this.CadDraw.VisibleLayer(layerName, false);
        }

        /// <summary>
        /// ハードキーメニュー [同端部点検測量終了] クリック
        /// </summary>
        /// <param name="sender">イベント ソース。</param>
        /// <param name="e">イベント データ。</param>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            // Ends the whole stakeout only after the user confirms. Any answer other than Yes
            // leaves the form open.
            try
            {
                // 確認メッセージ表示
                DialogResult ret = MesBox.Show(Resources.QueMes_EndStakeout, MessageBoxIcon.Question);

                // [はい]なら終了画面呼出
                if (DialogResult.Yes == ret)
                {
                    // mode true returns to the measurement management menu itself; FlagInit runs
                    // first, through this class's CloseAll.
                    this.CloseAll(true);
                }
            }
            catch (System.Exception ex)
            {
                // 例外メッセージを表示
                ExceptionMessage.Show(ex);
            }
        }

        #region 現在情報取得
        /// <summary>
        /// 現在選択されているコンボボックスのIndex項目名称の点情報を取得します。
        /// </summary>
        /// <returns>点情報</returns>
        internal BaseStakeoutInfo GetCurrentStakeoutInfo()
        {
            // コンボボックス.SelectedIndexチェック
            if (this.comboBox_StakeoutPt.SelectedIndex < 0)
            {
                // 点に値が無ければ終了
                return null;
            }

            // 測点名称
            string stakeoutName = this.comboBox_StakeoutPt.SelectedItem.ToString();

            // stakeoutInfoListから測点名称と同じ測点データを取得し、stakeoutInfoへ返す
            foreach (BaseStakeoutInfo info in this.m_Data.StakeoutInfoList)
            {
                // The name match is exact and case-sensitive, and the first match wins, so
                // duplicate point names always resolve to the earliest entry.
                if (info.StakeoutCoordinate.PointName == stakeoutName)
                {
                    // Returns the shared list item itself, so changes such as RecordModule setting
                    // Record affect m_Data directly.
                    return info;
                }
            }

            // 該当なしで終了
            return null;
        }
        #endregion

        #region 画面移動処理
        /// <summary>
        /// 計算位置確認画面に移行します。
        /// </summary>
        private void MoveToThe_StakeOutPage()
        {
            // 画面を生成
            if (null == this.m_StakeoutForm)
            {
                // 点検測量計算位置確認画面クラスの作成
                this.m_StakeoutForm = new CornerCutStakeoutMeasureForm(this, this.m_Data);
                // One-time setup: the child form takes this form's title, end-menu item and end
                // message, the layer name and the shared CadDraw, so both forms draw into the same
                // CAD view.
                this.m_StakeoutForm.Text = this.Text;
                this.m_StakeoutForm.MenuItemEndVisible = true;
                this.m_StakeoutForm.EndMessage = Resources.QueMes_EndStakeout;

                // レイヤ名称の設定
                this.m_StakeoutForm.LayerName = layerName;

                // CAD描画用クラスの設定
                this.m_StakeoutForm.CadDraw = this.CadDraw;

                // 画面を追加
                this.Add(this.m_StakeoutForm);
            }

            // 点計算コントロールの設定データを更新
            this.m_StakeoutForm.CheckDimention = true;
            // Refreshed on every visit because the form is reused while the target changes with
            // each selected point.
            this.m_StakeoutForm.TurnToCoord = this.m_Data.TargetCoordinate.Coordinate;

            // 指定した画面に表示
            this.MoveToThePage(this.m_StakeoutForm);
        }

        /// <summary>
        /// 点情報表示画面に移行します。
        /// </summary>
        private void MoveToThe_PointInfoPage()
        {
            // 画面を作成
            if (null == this.m_PointInfoForm)
            {
                // 点情報表示クラスの作成
                this.m_PointInfoForm = new CornerCutPointInfoForm(this.m_Data);

                // 画面を追加
                this.Add(this.m_PointInfoForm);
            }

            // 指定した画面に表示
            this.MoveToThePage(this.m_PointInfoForm);
        }
        #endregion

        #region すべての画面を表示状態へもどす
        /// <summary>
        /// すべての画面を表示状態へもどします。
        /// </summary>
        /// <param name="mode">[true]:計測管理メニュー画面を表示、[false]:[計測管理メニュー]の1階層下を表示(他画面から、[計測管理メニュー]のハードキーが押された時)</param>
        public void CloseAll(bool mode)
        {
            // Clears this form's controls and CAD layer before the base class closes the page
            // stack.
            this.FlagInit();
            base.CloseAll(mode);
        }
        #endregion

        #region 自画面終了処理
        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        private void FlagInit()
        {
            // クリア処理
            this.listView_Result.Clear();
            // Clearing the items makes SelectedIndex -1, so GetCurrentStakeoutInfo returns null
            // afterwards.
            this.comboBox_StakeoutPt.Items.Clear();
            // Removes the layer from the shared CadDraw so no points are left behind for other
            // forms.
            this.CadDraw.DeleteLayer(layerName);
        }

        /// <summary>
        /// 自分自身を閉じる時の設定を行います。
        /// </summary>
        public void Close()
        {
            // The cleanup runs before the base close, while the controls and CadDraw are still
            // available.
            this.FlagInit();
            base.Close();
        }
        #endregion

        #region CAD描画
        /// <summary>
        /// メイン描画処理を行います。
        /// </summary>
        /// <param name="cadDraw">CAD描画クラス</param>
        public void DrawCadDataMain(CadDraw cadDraw)
        {
            // Public callers always get the zoom that covers all stakeout points; UpdateAllView
            // calls the private overload with FirstPointOnly instead.
            this.DrawCadDataMain(cadDraw, ZoomType.AllStakeoutPoint);
        }

        /// <summary>
        /// メイン描画処理を行います。
        /// </summary>
        /// <param name="cadDraw">CAD描画クラス</param>
        private void DrawCadDataMain(CadDraw cadDraw, BaseStakeoutResultForm.ZoomType zoomType)
        {
            // 一旦レイヤを削除し、再度作成
            cadDraw.DeleteLayer(layerName);
            // Recreating the layer drops every entity from the previous draw, including old icons,
            // so repeated calls never pile up duplicates.
            cadDraw.CreateLayer(layerName);

            // 割り込みアイコン初期化
            this.IconIC = null;

            // 現在のコンボボックスで選択されている点情報を取得
            BaseStakeoutInfo stakeoutInfo = this.GetCurrentStakeoutInfo();
            // If nothing is selected, the layer is left empty and IconIC is null.
            if (null == stakeoutInfo)
            {
                // Returning here also skips the MapSel reset and the zoom.
                return;
            }

            #region TS位置を描画
            // TSの座標を取得
            SurveyCoordinate instrumentCoordinate = new SurveyCoordinate();
            // The instrument point is drawn from the station's instrument coordinate and reused
            // below as the start of the check line and as a zoom point.
            instrumentCoordinate.Coordinate = this.m_Data.Station.InstrumentCoordinate;

            // 点の描画
            cadDraw.DrawPoint("TS", instrumentCoordinate);

            // アイコンの描画
            cadDraw.DrawIcon(IconType.Instrument, instrumentCoordinate);
            #endregion

            #region 計算位置描画
            // Every point in the list is drawn, not only the selected one; StakeoutTools picks
            // each icon from that point's own state.
            foreach (BaseStakeoutInfo item in this.m_Data.StakeoutInfoList)
            {
                // 点の描画
                SurveyCoordinate stakeout = new SurveyCoordinate(item.StakeoutCoordinate.Coordinate);
                string pointName = item.StakeoutCoordinate.PointName;
                cadDraw.DrawPoint(pointName, stakeout);

                // 計算位置描画
                IconType iconType = StakeoutTools.GetStakeoutIconType(item);
                cadDraw.DrawIcon(iconType, stakeout);
            }
            #endregion

            #region 視準点位置を描画

            // Only the selected point's measured position gets a sight icon, and IconIC holds it
            // so OnActivated can delete it later.
            if (stakeoutInfo.IsStakeoutFinished())
            {
                // 点の描画
                SurveyCoordinate lastFinalMeasurementPoint = new SurveyCoordinate(stakeoutInfo.MeasureCoordinate);

                // アイコンの描画
                this.IconIC = cadDraw.DrawIcon(IconType.CommonSightPoint, lastFinalMeasurementPoint);
            }
            #endregion

            #region 計算確認用のライン描画
            // TSから計算位置へのラインを描画
            SurveyCoordinate stakeoutCoordinate = new SurveyCoordinate(stakeoutInfo.StakeoutCoordinate.Coordinate);
            // A single line from the instrument to the selected target shows the user the
            // direction to stake out.
            cadDraw.DrawLine(instrumentCoordinate, stakeoutCoordinate);
            #endregion

            #region 最後に視準した位置に割込みアイコンを描画
            // 視準完了後
            if (this.m_Data.MeasureOK)
            {
                // 視準結果の生データがOk
                if (null != stakeoutInfo.TsRawData)
                {
                    // 観測値から座標値を算出し、割り込みアイコンを表示
                    Coordinate measureCoordinate = this.m_Data.DataCenter.CurrentStation.GetTargetCoordinate(stakeoutInfo.TsRawData);
                    // The sight position is worked out again from the raw observation through the
                    // current station. If a finished sight icon was already drawn above, IconIC
                    // now refers to this newer one.
                    this.IconIC = cadDraw.DrawIcon(IconType.CommonSightPoint, measureCoordinate);
                }

                // 画面Activeを抜ける
                return;
            }

            // 地図画面から来た場合は、現在の図画描画の再現（画面移動しない）
            if (this.MapSel)
            {
                // The flag is used once: the current view is kept this time, and the next redraw
                // zooms again.
                this.MapSel = false;
                return;
            }
            #endregion

            #region ズームウィンドウ
            // ズーム対象の座標リストを作成
            List<SurveyCoordinate> list = new List<SurveyCoordinate>();
            // The zoom covers at least the instrument and the selected target, plus the measured
            // point when the stakeout is finished: two or three coordinates.
            list.Add(instrumentCoordinate);
            list.Add(stakeoutInfo.StakeoutCoordinate);

            // 計算が終了していれば、計測位置もズームウィンドウに入れる
            if (stakeoutInfo.IsStakeoutFinished())
            {
                list.Add(stakeoutInfo.MeasureCoordinate);
            }

            // zoomType decides the framing: FirstPointOnly from UpdateAllView, AllStakeoutPoint
            // from the public overload.
            this.DrawZoomWindow(cadDraw, zoomType, list);
            list.Clear();
            #endregion
        }
        #endregion

        #region 記録処理
        /// <summary>
        /// 記録処理を行います。
        /// </summary>
        /// <param name="stakeoutInfo">点情報</param>
        internal void RecordModule(BaseStakeoutInfo stakeoutInfo)
        {
            // Sets the flag on the shared list item before logging, so later redraws and icon
            // choices see the point as recorded.
            stakeoutInfo.Record = true;

            // ログを書き込む処理
            this.CornerStakeoutLog(stakeoutInfo, stakeoutInfo.MeasureCoordinate);

            // 記録メッセージボックス表示
            MesBoxTimerFormEx.ShowRecordedMessage();

            // Moves to the next point unless the last one is selected. With 3 items, index 1
            // becomes 2 and index 2 stays. The change fires SelectedValueChanged, which redraws
            // every view.
            if (!((this.comboBox_StakeoutPt.SelectedIndex + 1) >= this.comboBox_StakeoutPt.Items.Count))
            {
                this.comboBox_StakeoutPt.SelectedIndex++;
            }
        }

        #region ログ処理
        /// <summary>
        /// 端部点検測量のログを記録します。
        /// </summary>
        /// <param name="stakeoutInfo">計測管理情報</param>
        /// <param name="coordinate">計測座標</param>
        private void CornerStakeoutLog(BaseStakeoutInfo stakeoutInfo, SurveyCoordinate coordinate)
        {
            // ログ書き込みインスタンス
            LogRecord logRec = new LogRecord(this.m_Data.DataCenter.LogWriter, this.m_Data.DataCenter.CurrentStation);

            // 端部点検測量(直線)
            if (CornerStyle.Line == this.m_Data.Style)
            {
                // The Line header, with its line-style attribute, is written only for the first
                // record after the form opens or Cancel resets the flag; later records add only
                // child entries.
                if (!this.m_LogFlag)
                {
                    logRec.LogStart(TagNo.StkCornerL);
                    logRec.LogOutAtrb(AtrNo.CornerL, (int)this.m_Data.LineStyle);
                    logRec.LogEnd();

                    this.m_LogFlag = true;
                }

                // Each child entry holds the design coordinate, the raw TS observation and the
                // measured coordinate passed in by RecordModule.
                logRec.LogChildStkCornerL(stakeoutInfo.StakeoutCoordinate, stakeoutInfo.TsRawData, coordinate);
            }
            else
            {
                // Any style other than Line is logged as a curve, with the curve style as the
                // header attribute.
                if (!this.m_LogFlag)
                {
                    logRec.LogStart(TagNo.StkCornerC);
                    logRec.LogOutAtrb(AtrNo.CornerC, (int)this.m_Data.CurveStyle);
                    logRec.LogEnd();

                    // m_LogFlag is shared by both branches, so only one header is written per
                    // session, whichever style came first.
                    this.m_LogFlag = true;
                }

                // 端部点検測量(曲線)
                logRec.LogChildStkCornerC(stakeoutInfo.StakeoutCoordinate, stakeoutInfo.TsRawData, coordinate);
            }
        }
        #endregion
        #endregion

        #region ボタンにイベント関数を設定
        /// <summary>
        /// ボタンにイベント関数を設定します。
        /// </summary>
        private void SetButtonInstance()
        {
            // button_First serves as the point-info button; its Click is wired to
            // button_PointInfo_Click in InitializeComponent.
            this.button_PointInfo = this.button_First;
        }
        #endregion

        #region コントロールのイベントハンドラ
        /// <summary>
        /// [Cansel]ボタン ClickイベントハンドラによりEvent_ButtonCancel_Clickを呼び出す
        /// </summary>
        /// <param name="sender">オブジェクト(this)</param>
        /// <param name="e">イベントデータ</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Fired through the base form's ButtonCancelClick event, not a control on this form.
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// [点情報]ボタン ClickイベントハンドラによりEvent_ButtonPointInfo_Clickを呼び出す
        /// </summary>
        /// <param name="sender">オブジェクト(this)</param>
        /// <param name="e">イベントデータ</param>
        private void button_PointInfo_Click(object sender, EventArgs e)
        {
            // Wired to button_First's Click in InitializeComponent.
            this.Event_ButtonPointInfo_Click(sender, e);
        }

        /// <summary>
        /// [座標計算]ボタン ClickイベントハンドラによりEvent_ButtonStakeout_Clickを呼び出す
        /// </summary>
        /// <param name="sender">オブジェクト(this)</param>
        /// <param name="e">イベントデータ</param>
        private void button_Stakeout_Click(object sender, EventArgs e)
        {
            // Fired through the base form's ButtonOKClick event, so the OK action opens the
            // coordinate-check page.
            this.Event_ButtonStakeout_Click(sender, e);
        }

        /// <summary>
        /// [リストビュー]ボタン ClickイベントハンドラによりEvent_ButtonUpDiv_Clickを呼び出す
        /// </summary>
        /// <param name="sender">オブジェクト(this)</param>
        /// <param name="e">イベントデータ</param>
        private void button_UpDiv_Click(object sender, EventArgs e)
        {
            // Although described as the list-view button, this is wired to button_List and moves
            // the selection up by one.
            this.Event_ButtonUpDiv_Click(sender, e);
        }

        /// <summary>
        /// [地図]ボタン ClickイベントハンドラによりEvent_ButtonDownDiv_Clickを呼び出す
        /// </summary>
        /// <param name="sender">オブジェクト(this)</param>
        /// <param name="e">イベントデータ</param>
        private void button_DownDiv_Click(object sender, EventArgs e)
        {
            // Although described as the map button, this is wired to button_Map and moves the
            // selection down by one, bounded by DivNum.
            this.Event_ButtonDownDiv_Click(sender, e);
        }

        /// <summary>
        /// [測点][コンボボックス] ValueChangedイベントハンドラによりEvent_ComboBoxStakeoutPt_SelectedValueChangedを呼び出す
        /// </summary>
        /// <param name="sender">オブジェクト(this)</param>
        /// <param name="e">イベントデータ</param>
        private void comboBox_StakeoutPt_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any SelectedIndex change, including ones made in code, comes through here.
            this.Event_ComboBoxStakeoutPt_SelectedValueChanged(sender, e);
        }

        /// <summary>
        /// [CADコントロール] SelectEntityイベントハンドラによりEvent_RoadCadControl_SelectEntityを呼び出す
        /// </summary>
        /// <param name="sender">オブジェクト(this)</param>
        /// <param name="e">イベントデータ</param>
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            // Forwards the CAD control's SelectEntity event so exceptions are caught in the Event_
            // handler.
            this.Event_RoadCadControl_SelectEntity(sender, e);
        }
        #endregion
    }
}
