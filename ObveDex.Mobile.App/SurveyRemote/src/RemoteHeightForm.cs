/*
 * Runs a two-stage remote height measurement. On the first page the user enters a target height,
 * and [OK] stores it and switches to a measurement sub-form that is created only once. When that
 * sub-form confirms, the reference horizontal and vertical distances and the zenith angle are
 * taken from the raw total-station data. Live tilt-sensor angles then drive repeated height
 * recalculation through CalcHeight. [Record] opens a log and memo form, whose Recorded event
 * writes one header per reference measurement plus one child entry per record. The tilt updates
 * are switched off whenever the form is left, cancelled or ended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 遠隔測量：高さ測量画面（画面１）クラスです。
    /// </summary>
    internal sealed class RemoteHeightForm : BaseFormNextPrevPicture
    {
        #region ■フィールド

        // 画面部品
        private System.ComponentModel.IContainer components;
        private BaseListView listView;
        /// <summary>
        /// Target height input. InitializeComponent bounds it to Min -9.99 and Max 99.99. After a
        /// reference measurement it is overwritten with the measured target height, and on page 1
        /// it is made read-only.
        /// </summary>
        private ComboBoxDistance comboBox_HT;
        private System.Windows.Forms.Label label_HT;
        private System.Windows.Forms.Label label_Height;
        /// <summary>
        /// Supplies the live vertical angle through AngleChanged. Updates start disabled and are
        /// enabled only once a reference measurement exists, because CalcHeight needs the reference
        /// distances.
        /// </summary>
        private TSControl tsControl;
        /// <summary>
        /// Read-only result box. CalcHeight writes the height here, or the over-range warning text,
        /// and the log and memo list read the height back from it.
        /// </summary>
        private TextBoxDistance textBox_Height;
        // [記録]ボタン
        private BaseButton button_Record;

        // 遠隔測量コントロール
        private RemoteData m_Data;
        // ページ管理
        private int m_Page;
        // ２回目の画面
        private RemoteHeightMeasureForm m_HeghtMeasure;
        // ログ＋メモ入力画面
        private LogMemoInputForm m_LogMemoInputForm;

        // ログ設定フラグ
        private bool m_LogFlag;
        // 基準点の水平／鉛直距離
        private Distance m_RefVD = Distance.DataEmpty, m_RefHD = Distance.DataEmpty;
        // 天頂距離
        private Angle m_va = Angle.DataEmpty;

        #endregion
        #region ■コンストラクタ

        //--------------------------------------------------------------------------
        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        private RemoteHeightForm()
        {
            // Leaves m_Data null and button_Record unset, so only the RemoteData constructor
            // yields a form whose handlers can run.
            InitializeComponent();
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="data">遠隔測量データ</param>
        public RemoteHeightForm(RemoteData data)
        {
            InitializeComponent();
            m_Data = data;
            // Must follow InitializeComponent, because the alias is taken from button_Fourth after
            // its resources and Click handler are applied.
            SetButtonInstance();
        }

        #endregion
        #region ■遠隔測量画面（２画面目）
        //

        //==========================================================================
        //
        // 画面レイアウト
        //

        //--------------------------------------------------------------------------
        /// <summary>
        /// Dispose()メソッドのオーバーロードです。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is the container that the combo box, list view, tilt control and text box
            // were created with, so disposing it releases all of them together.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------------
        #region InitializeComponent
        /// <summary>
        /// 画面部品の初期化を行います。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager _Resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteHeightForm));
            this.label_HT = new System.Windows.Forms.Label();
            this.comboBox_HT = new ComboBoxDistance(this.components);
            this.listView = new BaseListView(this.components);
            this.label_Height = new System.Windows.Forms.Label();
            this.tsControl = new TSControl(this.components);
            this.textBox_Height = new TextBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            _Resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            _Resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            _Resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            _Resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            _Resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            _Resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Record_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.textBox_Height);
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.label_HT);
            this.panel_Top.Controls.Add(this.label_Height);
            this.panel_Top.Controls.Add(this.listView);
            // 
            // label_HT
            // 
            _Resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = ComboBoxStyle.DropDown;
            _Resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99;
            this.comboBox_HT.Min = -9.99;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ComboBoxDistanceType.TargetHeight;
            // 
            // listView
            // 
            _Resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            // 
            // label_Height
            // 
            _Resources.ApplyResources(this.label_Height, "label_Height");
            this.label_Height.Name = "label_Height";
            // 
            // tsControl
            // 
            this.tsControl.AngleUpdateEnabled = false;
            this.tsControl.SynchronizationObject = this;
            this.tsControl.AngleChanged += new System.EventHandler(this.tsControl_AngleChanged);
            // 
            // textBox_Height
            // 
            _Resources.ApplyResources(this.textBox_Height, "textBox_Height");
            this.textBox_Height.Name = "textBox_Height";
            // 
            // RemoteHeightForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = UIParts.ButtonCancelType.BackMenu;
            this.ButtonOKType = UIParts.ButtonOKType.Record;
            _Resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_remote_rem";
            this.MenuItemEndVisible = true;
            this.Name = "RemoteHeightForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        /// <summary>
        /// [記録]ボタンのインスタンスを設定します。
        /// </summary>
        private void SetButtonInstance()
        {
            // button_Fourth is wired in InitializeComponent to the record handler; this alias lets
            // the code enable and disable it by name.
            button_Record = this.button_Fourth;
        }
        //
        //==========================================================================
        //
        // 部品イベント
        //

        //--------------------------------------------------------------------------
        #region Event_ButtonCancel_Click
        /// <summary>
        /// [戻る]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <remarks>
        /// １回目、２回目のメニュー処理
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // チルトセンサーイベント停止
                tsControl.AngleUpdateEnabled = false;
                // Tilt updates are stopped before closing, so no AngleChanged recalculation runs
                // while the forms are being torn down.
                CloseAll(false);
            }
            catch (Exception ex)
            {
                // Any failure while stopping or closing is reported to the user instead of
                // propagating out of the button event.
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// [戻る]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region Event_ButtonOK_Click
        /// <summary>
        /// [実行]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <remarks>
        /// １回目のみ有効
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 楷の高さのコンボボックスの情報を残す
                comboBox_HT.WriteStack();
                // 高さを保持
                TargetSetReg.WriteCurrent(comboBox_HT.Data);
                // 画面切り替え
                MoveToTherMsrPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// [実行]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// 反射プリズム測距画面へ切り替えます。
        /// </summary>
        /// <remarks>
        /// 初回だけ作成する。２回目以降は使いまわす
        /// </remarks>
        private void MoveToTherMsrPage()
        {
            // The measurement form is created and wired once; adding the handler again on every
            // visit would run the calculation several times per click.
            if (m_HeghtMeasure == null)
            {
                m_HeghtMeasure = new RemoteHeightMeasureForm(m_Data);
                m_HeghtMeasure.ButtonOKClick += new EventHandler(heghtMeasure_ButtonOK_Click);
                Add(m_HeghtMeasure);
            }
            // Reached on every [OK], so a second visit reuses the same measurement form, its state
            // and its single handler.
            MoveToThePage(m_HeghtMeasure);
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region heghtMeasure_ButtonOK_Click
        /// <summary>
        /// 2回目の反射プリズム測距画面の[実行]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <remarks>
        /// ２回目のみで有効となるメソッド
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void heghtMeasure_ButtonOK_Click(object sender, EventArgs e)
        {
            // Order matters here. The reference distances must exist before CalcHeight runs, and
            // m_va must hold the reference zenith angle because CalcHeight reads it through
            // ConvZenithAngle.
            try
            {
                // The target height from the measured reference replaces whatever the user typed,
                // so CalcHeight adds the height actually used in that measurement.
                comboBox_HT.Data = m_Data.TSRawData.TargetHeight;
                // 水平距離／鉛直距離計算
                CalcRefHeight(m_Data.TSRawData);
                // 角度取得開始
                tsControl.AngleUpdateEnabled = true;

                // 鉛直角（ラジアン単位）の保持
                m_va = m_Data.TSRawData.VerticalAngle;
                // 高さの演算処理
                CalcHeight();

                // 初回は画面切り替え
                if (m_Page == 0)
                {
                    // m_Page only moves from 0 to 1 and is never set back in this form. Later
                    // measurements therefore keep page 1 and skip the layout switch.
                    m_Page = 1;
                    SetViewData();
                }

                // ログ、メモ用フラグの設定はここ
                m_LogFlag = true;

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// 基準点の鉛直距離／水平距離の演算処理を行います。
        /// </summary>
        /// <remarks>
        /// ２回目の反射プリズム測距画面の[実行]ボタンクリック時に呼び出されるメソッド
        /// </remarks>
        /// <param name="tsRawData"></param>
        private void CalcRefHeight(TSRawData tsRawData)
        {
            // 鉛直距離
            m_RefVD = m_Data.Station.GetTargetVerticalDistance(tsRawData);
            // 水平距離
            m_RefHD = m_Data.Station.GetTargetHorizontalDistance(tsRawData);
        }

        /// <summary>
        /// Height = tan(elevation) × reference horizontal distance − reference vertical distance +
        /// target height. Example: zenith pi/4 gives elevation pi/2 − pi/4 = pi/4 and tan 1. With
        /// HD 10, VD 2 and target height 1.5, the result is 10 − 2 + 1.5 = 9.5.
        /// </summary>
        private void CalcHeight()
        {
            Angle verticalAngle;
            Distance targetHeight;
            // ConvZenithAngle folds angles past pi back below pi, so the elevation stays within
            // plus or minus 90 degrees.
            verticalAngle = ConvZenithAngle(m_va);
            // Reads the combo box each time, so after a reference measurement this is the measured
            // target height that was copied into it.
            targetHeight = comboBox_HT.Data;
            // 鉛直角のコンビ角から変換
            verticalAngle = -1 * verticalAngle + Math.PI / 2;
            // 高さの演算
            Distance _Height = Math.Tan(verticalAngle) * m_RefHD;
            // Distance arithmetic is used throughout. With m_RefVD or m_RefHD still DataEmpty, the
            // result depends on how Distance treats empty values.
            _Height = _Height - m_RefVD + targetHeight;
            // オーバーレンジ時の処置
            if ( (double)_Height < -9999.99 || 9999.99 < (double)_Height )
            {
                // The warning replaces the text, so textBox_Height.Data is not updated with the
                // out-of-range value. With Record disabled, that value cannot be logged.
                textBox_Height.Text = Properties.Resources.WarMes_OverRange;
                // [記録]ボタン非活性
                button_Record.Enabled = false;
                return;
            }

            // Only an in-range result reaches the display and re-enables recording. Example: 9.5
            // passes, while 12000 takes the over-range branch above.
            textBox_Height.Data = _Height;
            // [記録]ボタン活性
            button_Record.Enabled = true;
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// 鉛直角の補正演算処理を行います。
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        private Angle ConvZenithAngle(Angle angle)
        {		
            // 180度以上なら地下だから補正
            if ( angle > Math.PI ) 
            {
                // Mirrors an angle about a full turn. Example: 3pi/2 becomes 2pi − 3pi/2 = pi/2.
                // An angle exactly equal to pi is not folded.
                return (Angle)(2 * Math.PI) - angle;
            }
            // Returns the field m_va, not the argument; the two agree only because CalcHeight
            // passes m_va.
            return m_va;
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region SetViewData

        /// <summary>
        /// 画面の文字
        /// </summary>
        private void SetViewData()
        {
            // Called on page load and once on the first move to page 1. It sets the help text and
            // the input state for the current page.
            switch (m_Page)
            {
                case 0: // 高さ測量開始
                    // Recording stays disabled on the first page until CalcHeight succeeds with an
                    // in-range value.
                    button_Record.Enabled = false;
                    // Enabled is set on page 0, but nothing here clears the ReadOnly that page 1
                    // sets.
                    this.comboBox_HT.Enabled = true;
                    this.textBox_Mes.Text = Properties.Resources.Help_Height_RefPoint;
                    break;

                case 1: // 高さ計算
                    // The target height stays fixed once page 1 is shown, because it came from the
                    // reference measurement.
                    this.comboBox_HT.ReadOnly = true;
                    // The two help messages are joined with a newline into one message box text.
                    this.textBox_Mes.Text = Properties.Resources.Help_Height_Calc + "\n" + Properties.Resources.Help_Height_Back;
                    break;

                default:
                    break;
            }
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region Event_ButtonRecord_Click
        /// <summary>
        /// ２回目の画面の[記録]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <remarks>
        /// ２回目の画面でのみ有効
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // ログ＋メモ用の画面設定
                Record_LogAndMemoData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// [記録]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void button_Record_Click(object sender, System.EventArgs e)
        {
            Event_ButtonRecord_Click(sender, e);
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// ログ＋メモ用の画面設定を行います。
        /// </summary>
        /// <remarks>
        /// ２回目の画面でのみ有効
        /// 初回だけ作成しなおす。２回目以降は使いまわす
        /// </remarks>
        private void Record_LogAndMemoData()
        {
            // ログ＋メモ
            if (m_LogMemoInputForm == null)
            {
                // Created once. The constructor receives memoForm_OnPageLoad as the callback that
                // fills its list, and the Recorded handler is attached only here so it fires once
                // per record.
                m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter, new EventHandler(memoForm_OnPageLoad));
                m_LogMemoInputForm.Recorded += new EventHandler(memoForm_Recorded);
                Add(m_LogMemoInputForm);
            }
            // Later records reuse the same form, so the list callback and the Recorded handler are
            // not duplicated.
            MoveToThePage(m_LogMemoInputForm);
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region memoForm_OnPageLoad
        /// <summary>
        /// ２回目の画面の情報リストの表示を行います。
        /// </summary>
        /// <remarks>
        /// ２回目の画面でのみ有効
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void memoForm_OnPageLoad(object sender, System.EventArgs e)
        {
            try
            {
                // The sender is expected to be the list view supplied by LogMemoInputForm; any
                // other sender throws and is shown as an error.
                BaseListView _listView = (BaseListView)sender;
                // リストビュー初期化
                InitListView(_listView);
                // リストビューに表示する情報を追加
                AddList(_listView);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void InitListView(BaseListView listView)
        {
            // The first column has a fixed width and the second fills up to ColumnsWidthMax,
            // right-aligned for the numeric results.
            listView.AddColumns(Resources.ListView_Column_Column, 95);
            listView.AddColumns(Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right );
        }

        private void AddList(BaseListView listView)
        {
            // Shows the height currently displayed, which is the last in-range result because
            // recording is disabled otherwise.
            listView.AddList(Resources.View_Height, textBox_Height.Data);
            // The logged list shows the live vertical angle used for the displayed height, not the
            // reference angle.
            listView.AddList(Resources.View_VA, AppResources.ConvertVA(m_va));
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region memoForm_Recorded
        /// <summary>
        /// ２回目の画面で[確認]ボタンクリック時のイベント処理を行います。
        /// </summary>
        /// <remarks>
        /// ２回目の画面でのみ有効
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void memoForm_Recorded(object sender, System.EventArgs e)
        {
            try
            {
                // The sender is the memo form itself, which provides the memo text typed by the
                // user.
                LogMemoInputForm _logMemoInputForm = (LogMemoInputForm)sender;
                // チルトセンサーイベント停止
                tsControl.AngleUpdateEnabled = false;
                RemoteObserveLog(_logMemoInputForm.Memo);
                // The order is: stop the angle updates, write the log, show the confirmation,
                // resume the updates. The logged angle and height therefore cannot change
                // mid-record.
                MesBoxTimerFormEx.ShowRecordedMessage();
                // チルトセンサーイベントを再開
                tsControl.AngleUpdateEnabled = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// ログ処理を行います。
        /// </summary>
        /// <remarks>
        /// ２回目の画面でのみ有効
        /// </remarks>
        /// <param name="memo">ログメモ情報保持文字</param>
        private void RemoteObserveLog(string memo)
        {
            // A new LogRecord is built per record on the current station and log writer held by
            // the data center.
            LogRecord _LogRecord = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
            // 1回目だけヘッダ	GSI"52.3"出力
            if (m_LogFlag == true)
            {
                // The header block is written only while m_LogFlag is set. It is re-armed by each
                // reference measurement and cleared below, so later records for the same reference
                // write only child entries.
                _LogRecord.LogStart(TagNo.REMOTE_OBSERVE_REM);
                // These values come from the reference measurement in m_Data.TSRawData, not from
                // the live angle held in m_va.
                _LogRecord.LogOutValue(AtrNo.VA, AppResources.ConvertVA(m_Data.TSRawData.VerticalAngle));		// ＶＡ
                _LogRecord.LogOutValue(AtrNo.SD, m_Data.TSRawData.SlopeDistance);	// ＳＤ
                _LogRecord.LogOutValue(AtrNo.TGTH, m_Data.TSRawData.TargetHeight);	// 反射鏡高
                _LogRecord.LogEnd();
                // Cleared after LogEnd, so a second [Record] on the same reference skips the
                // header.
                m_LogFlag = false;
            }

            // ログ本体 31～36と同じ
            _LogRecord.LogChildObsREM(m_va, textBox_Height.Data, memo);
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region Event_AngleChanged
        /// <summary>
        /// チルトセンサーから鉛直角が配信された時の処理を行います。
        /// </summary>
        /// <remarks>
        /// ２回目の高さ測定画面でのみ有効
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void Event_AngleChanged(object  sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only after the reference distance exists and only when the
                // tilt sensor reports a different angle, so repeated identical angles do no
                // redundant work.
                if ( ( m_Data.TSRawData.SlopeDistance != Distance.DataEmpty ) &&
                        ( m_va != tsControl.MeasureAngleData.VA ) )
                {
                    // 鉛直角（ラジアン単位）の保持
                    m_va = tsControl.MeasureAngleData.VA;
                    // 高さの演算処理
                    CalcHeight();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void tsControl_AngleChanged(object sender, System.EventArgs e)
        {
            // Wired in InitializeComponent. SynchronizationObject is this form, so the handler
            // runs in the form's context.
            Event_AngleChanged(sender, e);
        }
        #endregion

        //--------------------------------------------------------------------------
        #region OnPageLoad
        //==========================================================================
        /// <summary>
        /// ページ読み込み時の処理を行います。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base page load runs first, and then this form resets its own controls.
                base.OnPageLoad();

                // Textボックスを確認できない場合（ブランク）でも、数値処理をするので必ずブランクだった場合、0をストックする

                // 読み込み専用に設定
                textBox_Height.ReadOnly = true;
                // The result box starts blank until a height has been computed.
                textBox_Height.Text = string.Empty;
                // ストックの読み込み
                comboBox_HT.ReadStack_Height(0);
                // Applies the page-0 or page-1 layout, depending on how far the measurement has
                // progressed.
                SetViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region OnActivated
        /// <summary>
        /// ページアクティベート時の処理を行います。
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // Covers returning from the measurement or the log form. m_va is set only by a
                // reference measurement or by a tilt update.
                base.OnActivated();
                // Updates resume only when a reference angle already exists; before the first
                // measurement there is nothing to recalculate.
                if (m_va != Angle.DataEmpty)
                {
                    //  チルトセンサー処理再開
                    tsControl.AngleUpdateEnabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region OnDeactivate
        /// <summary>
        /// ページ終了時の処理を行います。
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                // チルトセンサーイベントの停止
                tsControl.AngleUpdateEnabled = false;
                // The sensor is stopped before the base deactivation, so no recalculation happens
                // while the page is hidden.
                base.OnDeactivate();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region OnMenuItemEndClick
        /// <summary>
        /// メニュー終了選択時のイベント処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            // The module ends only when the user confirms. Otherwise the form stays as it is and
            // the sensor keeps running.
            try
            {
                // モジュール終了の確認
                if (SurveyRemote.AskEndModule() == true)
                {
                    // 見えているform（画面）の終了
                    tsControl.AngleUpdateEnabled = false;
                    // Tilt updates are stopped first, as on cancel, before all forms are closed.
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //--------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------
        #region OnPaintDraw
        /// <summary>
        /// メインパネルのペインド描画時に呼ばれるメソッドのオーバーライド
        /// </summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Errors while drawing are shown as messages instead of propagating out of the
                // paint path.
                Draw_Height(draw);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニューアイコン
        /// </summary>
        private void Draw_Height(DrawDraw draw)
        {
            // 基準点の反射プリズム
            Point refTar = new Point(30, 40);
            // 基準点天端
            Point refTop = new Point(30, 40);
            // 基準点底面
            Point refBottom = new Point(70, 30);
            // 高さ測定点底面
            Point testBottom = new Point(30, 45);
            // 高さ測定点天端
            Point testTop = new Point(70, 70);
            // ←アイコンのオフセット1
            Point arrowGraph = new Point(75, 70);
            // ←アイコンのオフセット2
            Point arrowGraph2 = new Point(75, 30);
            // ←アイコンのオフセット3
            Point arrowChar = new Point(75, 10);
            // 文字の起点
            Point chrRefTop = new Point(70, 10);
            // 描画オフセット
            draw.OffsetX = 0;
            // Offsets are reset so that the point coordinates below are used exactly as given.
            draw.OffsetY = 0;
            int i;

            // Page 0 draws the reference-pole sketch; any other page draws the height-measurement
            // sketch.
            if (m_Page == 0)
            {
                // 高さ測量開始
                // 基準点の文字
                draw.DrawString(77, 20, Resources.Draw_HeightTarget, DrawDraw.TextPosition.LeftBottom);    // 垂直ポールの測量
                // 基準点垂直線
                draw.DrawLineDot(refTop, refBottom);                                  // 垂直ポールの垂直点線
                // 基準点の←
                draw.DrawLineArrow(arrowGraph2, arrowChar);               // 垂直ポール矢印上側
                // The same two points are drawn with the arrow in each direction, marking both
                // ends of the pole span.
                draw.DrawLineArrow(arrowChar, arrowGraph2);               // 垂直ポール矢印下側
                // 基準点地面の斜線
                int offset = 3;
                // Ten ground hatch strokes spaced 3 units apart, starting at x 65.
                for (i = 0; i < 10; i++)
                {
                    // Each stroke runs from (65 + 3i, 5) to (70 + 3i, 10). For i = 0 this is (65,
                    // 5)–(70, 10), and for i = 9 it is (92, 5)–(97, 10).
                    draw.DrawLine(65 + offset * i, 5, 70 + offset * i, 10);             // 地面の斜線
                }

                // 基準点の反射プリズム
                draw.DrawIcon(refTar, AppResources.LoadIcon(IconType.Tar_Prism));
                // から始まる矢印線、基準点地面の矢印
                draw.DrawIcon(arrowChar, AppResources.LoadIcon(IconType.YajirushiLU));
                // 地面矢印点
                draw.DrawIcon(arrowGraph2, AppResources.LoadIcon(IconType.YajiDot));
            }
            else
            {
                // 高さ計算
                // 高さ測定の文字
                draw.DrawString(77, 40, Resources.Draw_Height, DrawDraw.TextPosition.LeftBottom);
                // 基準点(i : 反射プリズムと同じ位置）から高さ測定点
                draw.DrawLineDot(refTop, chrRefTop);
                // 高さ測定点の底面
                draw.DrawLineDot(testBottom, testTop);
                // 高さ測定点の下←上
                draw.DrawLineArrow(arrowGraph, arrowChar);
                // 高さ測定点の上←下
                draw.DrawLineArrow(arrowChar, arrowGraph);
                // 基準点地面の斜線
                int offset = 3;
                // The same ground hatch as on page 0, so both sketches share the baseline.
                for (i = 0; i < 10; i++)
                {
                    draw.DrawLine(65 + offset * i, 5, 70 + offset * i, 10);             // 地面の斜線
                }

                // 基準点の反射プリズム
                draw.DrawIcon(refTar, AppResources.LoadIcon(IconType.Tar_Prism));
                // から始まる矢印線、基準点地面の矢印
                draw.DrawIcon(arrowChar, AppResources.LoadIcon(IconType.YajirushiLU));
            }
        }
        //--------------------------------------------------------------------------
        #endregion
        #endregion
    }
}
