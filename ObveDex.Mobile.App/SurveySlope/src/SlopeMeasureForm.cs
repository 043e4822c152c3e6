/*
 * Runs the slope measurement page. After a measurement or an OK press, it records the measured
 * point, either through a coordinate-save page or straight into the shared point list in m_Data.
 * It then advances the point name and, when the measure way is MorW, returns to the slope way
 * form. Point names can carry a prefix string from the parameter file: ReadPrm adds or strips it
 * when the page loads, PointName_AddString re-adds it before recording, and PointName_RemoveString
 * strips it from DefaultPointName when the page deactivates. m_Prm must have been read, which
 * OnPageLoad does, before the OK and increment logic relies on AddPosition, AddString and MsrWay.
 * The coordinate-save and raw-save pages are created on first use and reused afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataCenter;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Slope測定のフォームクラスです。
    /// </summary>
    internal sealed class SlopeMeasureForm : BaseSurveyMeasureForm
    {
        #region Private Variable

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens the slope settings dialog; the parameter file is re-read only when that dialog
        /// returns OK.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem_Setup;
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Slopeデータ
        /// </summary>
        private SlopeData m_Data;

        /// <summary>
        /// 基本測定データ
        /// </summary>
        private SurveyBasicData m_BasicData;

        /// <summary>
        /// 座標表記のフォーム
        /// </summary>
        private BasicMeasureSaveCoordDataForm m_SaveCoordData;

        /// <summary>
        /// 生データ表記のフォーム
        /// </summary>
        private BasicMeasureSaveRawDataForm m_SaveRawData;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private BaseButtonLap button_Cancel;

        /// <summary>
        /// パラメータファイルのI/Oオブジェクト
        /// </summary>
        private SlopeMeasurePrmIO m_Prm = new SlopeMeasurePrmIO();

        /// <summary>
        /// ポイント名の基準値
        /// </summary>
        private string m_DefaultPointNameBack = string.Empty;

        #endregion

        #region Private Function
        
        /// <summary>
        /// Runs only the designer setup and leaves m_Data, m_BasicData and the child pages unset,
        /// so the handlers that read m_Data have nothing to work with on an instance built this
        /// way.
        /// </summary>
        private SlopeMeasureForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlopeMeasureForm));
            this.timer = new System.Windows.Forms.Timer();
            this.menuItem_Setup = new System.Windows.Forms.MenuItem();
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Setup);
            // 
            // menuItem_Setup
            // 
            resources.ApplyResources(this.menuItem_Setup, "menuItem_Setup");
            this.menuItem_Setup.Click += new System.EventHandler(this.menuItem_Setup_Click);
            // 
            // timer
            // 
            this.timer.Enabled = false;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.timer.Interval = 300;
            // 
            // SlopeMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Face2Draw = false;
            this.HelpContents = "surv_slope_msr";
            this.MapTsIcon = MapTsType.None;
            this.MenuItemEndVisible = true;
            this.Name = "SlopeMeasureForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Function

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="data">Slopeデータ</param>
        public SlopeMeasureForm(SlopeData data)
        {
            // Designer setup comes first because it wires the OK, cancel and measure-completed
            // handlers and the setup menu item that the rest of this class depends on.
            InitializeComponent();

            //ボタンのインスタンスを取得する
            SetButtonInstance();

            m_Data = data;

            // 基本測定データ
            if (m_BasicData == null)
            {
                // m_BasicData is still null at this point, so it is always created here. The
                // coordinate-save and raw-save pages share this one instance.
                m_BasicData = new SurveyBasicData(m_Data.DataCenter, m_Data.StationSetup);
            }

            // The station comes from the data center's current station when the form is built; it
            // is not refreshed later in this class.
            Station = m_Data.DataCenter.CurrentStation;

            // Message
            Message = Properties.Resources.Measure_Message;

            // 注目点の読込
            ComboBox_Name.ReadStack("1");
            // The name read from stack "1" is captured before StackPath is switched, so
            // ClearMsrPointName later derives the next default from this starting name rather than
            // from whatever name was last recorded.
            m_DefaultPointNameBack = ComboBox_Name.Text;

            // ポイント名のローテーション格納座標である「入力ポイント名（Slope）」を設定
            ComboBox_Name.StackPath = "InputPointNameSlope";

        }


        /// <summary>
        /// 記録イベント
        /// </summary>
        public new event EventHandler RecordClick;



        /// <summary>
        /// ポイント名の基準値をクリアします。
        /// </summary>
        internal void ClearMsrPointName()
        {
            // Called when the module is ended. It resets DefaultPointName to the increment of the
            // name captured at construction.
            DefaultPointName = PointNameUtility.IncrementPointName(m_DefaultPointNameBack);
        }

        #endregion

        #region Event handler

        /// <summary>
        /// キャンセルボタンを押下されたときの処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel does nothing while a measurement is running. Otherwise it clears the page
                // and goes back to the slope way form regardless of the measure way.
                if (!IsMeasuring())
                {

                    this.Clear();
                    base.MoveToThePage(m_Data.SlopeWayForm);

                }
             }
            catch (Exception ex)
            {
                
                // Errors are reported to the user and not rethrown, so the page stays usable.
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタンを押下されたときの処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The prefix is ensured first so that the name copied into TSRawData.PointName
                // below already carries it when the Before position is configured.
                PointName_AddString();

                Station station = m_Data.DataCenter.CurrentStation;

                // TSRawData.PointName is the name that every recording path below uses, so it must
                // be set before branching.
                TSRawData.PointName = ComboBox_Name.Text; 
                
                //RecordFormFlag（記録フォーム表示フラグ）を取得する(True:あり　False:なし)
                bool isRecFlag = GetRecordFormFlag();

                // Only a set-up station with SaveCoordinate enabled takes the coordinate-save
                // path. Every other case adds the point to the list, shows the recorded message,
                // increments the name and moves on.
                if (true == station.SetupDone)
                {
            
                    if (true == m_Prm.SaveCoordinate)
                    {
                        // 座標表記で計測値の記録をする
                        SaveCoordData(isRecFlag);
                    }
                    else
                    {
                        // The coordinate stored in the list comes from m_Data.GetTargetCoordinate,
                        // not from the station call used in SaveCoordData.
                        AddPointList(TSRawData.PointName);

                        MesBoxTimerForm.ShowRecordedMessage(Resources.Mes_Record);
                        
                        // Pointの増加
                        IncrementPointName(TSRawData.PointName);

                        // ページ移動
                        MoveToThePage();
                    }
                }
                else
                {

                    AddPointList(TSRawData.PointName);
                    
                    MesBoxTimerForm.ShowRecordedMessage(Resources.Mes_Record);

                    // Pointの増加
                    IncrementPointName(TSRawData.PointName);

                    // ページ移動
                    MoveToThePage();
                }
            }
             catch (Exception ex)
             {

                 ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// 座標表示にて計測値を保存します。
        /// </summary>
        /// <param name="showRecordForm">記録フォーム表示フラグ</param>
        private void SaveCoordData(bool showRecordForm)
        {
            // 座標表記
            if (m_SaveCoordData == null)
            {
                // Created once and registered as a page. The RecordClicked handler is attached
                // only here, so repeated OK presses do not attach duplicate handlers.
                m_SaveCoordData = new BasicMeasureSaveCoordDataForm(m_BasicData);

                m_SaveCoordData.RecordClicked +=
                    new EventHandler(CoordDataForm_Record_Click);

                Add(m_SaveCoordData);               
            }
    
            // The coordinate is computed from the raw data through the current station, so a
            // station change between measurements is picked up here.
            Coordinate coord =
                m_Data.DataCenter.CurrentStation.GetTargetCoordinate(TSRawData);

            m_SaveCoordData.TSRawData = TSRawData;
            m_SaveCoordData.SetCoordinate(TSRawData.PointName, coord);
            // PageRecNext defaults to this form, and that default stays if the range check below
            // stops processing.
            m_SaveCoordData.PageRecNext = this;


           //  座標系のチェック 
            if(false == BaseInputCoordinateForm.CheckCoordOverRange(coord))
            {
                // When the coordinate is out of range, nothing is recorded, the name is not
                // incremented and the page does not move.
                return;
            }

            if (showRecordForm == true)
            {
                // With the record page shown (the DM_MANUAL and DM_TAKE record types), recording
                // from it returns to the slope way form under MorW and to this form otherwise.
                if (m_Prm.MsrWay == MeasureWay.MorW)
                {
                    m_SaveCoordData.PageRecNext = m_Data.SlopeWayForm;
                }
                else
                {
                    m_SaveCoordData.PageRecNext = this;
                }

                // 移動
                this.MoveToThePage(m_SaveCoordData);
            }
            else
            {
                // The point is keyed by the name currently shown in the combo box, which
                // PointName_AddString has already prefixed if required.
                BaseData.PTData ptData = new BaseData.PTData(ComboBox_Name.Text);
                int listsel = 0;

                // 同名点チェック
                BaseInputCoordinateForm.PointNameStatus status =
                   m_SaveCoordData.CheckSameNameOverWrite(ptData,
                                                          ref listsel);
 
                // Continue opens the coordinate page for the user. OverWrite records in the
                // background at the list position reported by the same-name check. NoOverWrite
                // records in the background as a new entry at position 0. Any other status leaves
                // the page unchanged.
                switch (status)
                {
                    case BaseInputCoordinateForm.PointNameStatus.Continue:
                        // 終了

                        MoveToThePage(m_SaveCoordData);

                        break;

                    case BaseInputCoordinateForm.PointNameStatus.OverWrite:

                        m_SaveCoordData.RecordToDB_UnVisible(ptData, listsel, true);

                        // 移動
                        MoveToThePage();

                        break;

                    case BaseInputCoordinateForm.PointNameStatus.NoOverWrite:

                        m_SaveCoordData.RecordToDB_UnVisible(ptData, 0, false);

                        // 移動
                        MoveToThePage();

                        break;
                }
             }
        }

        /// <summary>
        /// 座標表記のフォームの記録ボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CoordDataForm_Record_Click(object sender, EventArgs e)
        {
            // Pointの増加
            IncrementPointName(m_SaveCoordData.PointName);

            // 記録のイベント
            if (RecordClick != null)
            {
                // Raised after the name has been advanced, so listeners see the next point name
                // already in place.
                RecordClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ポイント名の値をインクリメントします。
        /// </summary>
        /// <param name="pointName">ポイント名</param>
        private void IncrementPointName(string pointName)
        {
            // The current name is pushed to the history stack before it is replaced.
            ComboBox_Name.WriteStack();

            // After increments the full name, and the shown and default names match. Before strips
            // the prefix, increments the rest, shows prefix plus result and keeps DefaultPointName
            // unprefixed. For example, with AddString "S-" and pointName "S-10", Substring(2)
            // gives "10", and the combo shows "S-" followed by the increment of "10".
            switch (m_Prm.AddPosition)
            {
                case SlopeMeasurePrmIO.Position.After:

                    // 値の増加
                    pointName = PointNameUtility.IncrementPointName(pointName);

                    ComboBox_Name.Text = pointName;
                    DefaultPointName = ComboBox_Name.Text;
                    break;

                case SlopeMeasurePrmIO.Position.Before:

                    if (pointName.StartsWith(m_Prm.AddString))
                    {
                        pointName = pointName.Substring(m_Prm.AddString.Length);
                    }

                    string nextName = PointNameUtility.IncrementPointName(pointName);

                    pointName = m_Prm.AddString + nextName;

                    ComboBox_Name.Text = pointName;
                    DefaultPointName = nextName;
                    break;
            }

            // Clear runs for every AddPosition value, including ones that match neither case.
            Clear();
        }

        /// <summary>
        /// 生データで計測値を保存します。
        /// </summary>
        /// <param name="showRecordForm">記録フォーム表示フラグ</param>
        private void SaveRawData(bool showRecordForm)
        {
            BasicMeasureRecordFlow record_flow =
                new BasicMeasureRecordFlow(m_BasicData);

            // Nothing is recorded and no page change happens unless SetStationSetup_SaveRawData
            // returns true.
            if (true == record_flow.SetStationSetup_SaveRawData(TSRawData, null))
            {
                if (showRecordForm == true)
                {
                    // 移動
                    MoveToThe_SaveRawDataPage(this, EventArgs.Empty);
                }
                else
                {
                    m_SaveRawData.TSRawData = TSRawData;

                    m_SaveRawData.RecordToDB_UnVisible(string.Empty);

                    //Slopeデータ記録へ
                    MoveToThePage();
                }
            }
        }

        /// <summary>
        /// 生データ表記のフォームへ移動します。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">EventArgs</param>
        private void MoveToThe_SaveRawDataPage(object sender, EventArgs e)
        {
            // 生データ表記
            if (m_SaveRawData == null)
            {
                // Created once with the shared basic data and registered as a page, with its
                // RecordClick handler attached a single time.
                m_SaveRawData = new BasicMeasureSaveRawDataForm(m_BasicData);
                m_SaveRawData.RecordClick +=
                    new EventHandler(RawDataForm_Record_Click);

                Add(m_SaveRawData);
            }

            m_SaveRawData.TSRawData = TSRawData;
            // This assignment is immediately overwritten by the MsrWay check below, which alone
            // decides where the raw page returns after recording.
            m_SaveRawData.PageRecNext = this;
            if (m_Prm.MsrWay == MeasureWay.MorW)
            {
                m_SaveRawData.PageRecNext = m_Data.SlopeWayForm;
            }
            else
            {
                m_SaveRawData.PageRecNext = this;
            }

            // 移動する
            MoveToThePage(m_SaveRawData);
        }

        /// <summary>
        /// 記録ボタン押下処理
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">EventArgs</param>
        private void RawDataForm_Record_Click(object sender, EventArgs e)
        {

            // The recorded point is listed, its target height is pushed to the height combo
            // history, and then the name advances.
            AddPointList(m_SaveRawData.PointName);
          
            ComboBoxHT_StackTargetGet(m_SaveRawData.TSRawData.TargetHeight);

            //ポイント名をインクリメントする
            IncrementPointName(m_SaveRawData.PointName);
            

            // 記録のイベント
            if (RecordClick != null)
            {
                RecordClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 記録フォーム表示フラグを取得します。
        /// </summary>
        /// <returns>true：表示　false：非表示</returns>
        private bool GetRecordFormFlag()
        {
            // Any record type not listed below keeps the default of showing the record page.
            bool ret = true;

            switch (this.TargetSetData.RecordType)
            {
                case TargetSetData.TargetRecordType.DM_MANUAL:
                case TargetSetData.TargetRecordType.DM_TAKE:
                    ret = true;
                    break;

                case TargetSetData.TargetRecordType.PRISM_MEASURE:
                    // Prism measurements skip the record page, so SaveCoordData records them in
                    // the background.
                    ret = false;
                    break;
                
            }

            return ret;
        }

        /// <summary>
        /// Builds a list entry from the given name and the target coordinate of the current raw
        /// data. Nothing here checks for an existing entry with the same name.
        /// </summary>
        private void AddPointList(string pointName)
        {
            PointData pointData = new PointData();
            pointData.SurveyCoordinate.PointName = pointName;
            pointData.SurveyCoordinate.Coordinate = m_Data.GetTargetCoordinate(TSRawData);

            // 一覧に追加する
            m_Data.ListPoint.Add(pointData);
        }

        /// <summary>
        /// 測定方法に応じてページを移動します。
        /// </summary>
        private void MoveToThePage()
        {
            // Re-adds the prefix to the new default name before leaving. Under any measure way
            // other than MorW the page stays where it is.
            PointName_AddString();

            if (m_Prm.MsrWay == MeasureWay.MorW)
            {
                base.MoveToThePage(m_Data.SlopeWayForm);
            }
        }

        /// <summary>
        /// ポイント名に代入文字列を付加します。
        /// </summary>
        private void PointName_AddString()
        {
            // Acts only for the Before position, and the StartsWith check keeps repeated calls
            // from doubling the prefix. For example, DefaultPointName "10" with AddString "S-"
            // becomes "S-10" in both the combo box and the default.
            if (m_Prm.AddPosition == SlopeMeasurePrmIO.Position.Before)
            {
                string pointName = DefaultPointName;
                if (!pointName.StartsWith(m_Prm.AddString))
                {
                    pointName = m_Prm.AddString + pointName;
                    ComboBox_Name.Text = pointName;
                    // 基準値
                    DefaultPointName = pointName;
                }
            }
        }





        /// <summary>
        /// Designer-wired handlers that forward to the Event_ methods below.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            return Event_MeasureCompleted(sender, e);
        }

        private void menuItem_Setup_Click(object sender, EventArgs e)
        {
            Event_MenuItemSetup_Click(sender, e);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 計測が終わったときに最後の処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            // Always returns false: the only return is at the end, and exceptions are caught
            // before it.
            try
            {
                // ボタンの設定を変更する
                SetButtonCancelType();

                switch (this.TargetSetData.RecordType)
                {
                    // DM_TAKE and PRISM_MEASURE record automatically through the OK handler, but
                    // only while continuous distance measurement is not running. DM_MANUAL waits
                    // for the user to press OK.
                    case TargetSetData.TargetRecordType.DM_TAKE:
                    case TargetSetData.TargetRecordType.PRISM_MEASURE:

                        // 連続観測中でなければ、記録ならびに次ページへの移動の操作を行う。
                        if (!tsControl.MeasureDistStartStatus)
                        {
                            Event_ButtonOK_Click(this, EventArgs.Empty);
                        }

                        break;

                    case TargetSetData.TargetRecordType.DM_MANUAL:
                    default:

                        break;
                }
            }
            catch (Exception ex)
            {
                
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }

            return false;
        }

        /// <summary>
        /// 測定方法選択にて、測定方法が保存されます。
        /// </summary>
        private void Event_MenuItemSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is disposed after use. Cancelling it keeps the parameters already
                // loaded.
                using (SlopeSettingForm frm = new SlopeSettingForm())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {  
                        // パラメータファイルを読み込む
                        ReadPrm();
                    }
                }
             }
             catch (Exception ex)
             {
                 ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
             }
        }

        #endregion

        #region Override Function

      
        /// <summary>
        /// 終了メニュー押下時の処理を行います。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">EventArgs</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Only when the user confirms ending the module is the default name reset and
                // every page closed.
                if (SurveySlope.AskEndModule())
                {
                    
                    ClearMsrPointName();

                    this.CloseAll(true);
                }
                
            }
            catch (Exception ex)
            {
                
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページの表示前の処理を行います。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The parameters are re-read each time the page loads, so settings changed
                // elsewhere take effect when the page is shown again.
                ReadPrm();

            }
            catch (Exception ex)
            {
                
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// パラメータファイルを読み込みます。
        /// </summary>
        private void ReadPrm()
        {
            // Reading first is required, because the prefix and measure-way handling below use the
            // freshly loaded values.
            m_Prm.Read();

            string pointName = ComboBox_Name.Text;

            // The displayed name is brought in line with the configured position: After strips an
            // existing prefix and Before adds a missing one. The message title is then rebuilt
            // from the changed text.
            switch (m_Prm.AddPosition)
            {
                case SlopeMeasurePrmIO.Position.After:

                    if (pointName.StartsWith(m_Prm.AddString))
                    {
                        ComboBox_Name.Text =
                            pointName.Substring(m_Prm.AddString.Length);

                        // どんなケースがあるか不明だが、
                        // タイトル文字列生成をしないと問題の可能性があるので加える
                        OnMessageTitleValidated();
                    }

                    break;

                case SlopeMeasurePrmIO.Position.Before:

                    if (!pointName.StartsWith(m_Prm.AddString))
                    {
                        ComboBox_Name.Text = m_Prm.AddString + pointName;

                        // どんなケースがあるか不明だが、
                        // タイトル文字列生成をしないと問題の可能性があるので加える
                        OnMessageTitleValidated();
                    }

                    break;
            }

            // Copied into m_Data so that SetButtonCancelType, which reads m_Data.MeasureWay,
            // follows the loaded setting.
            m_Data.MeasureWay = m_Prm.MsrWay;
        }

        /// <summary>
        /// ポイント名からメッセージを生成します。
        /// </summary>
        protected override void OnMessageTitleValidated()
        {
            try
            {
                // The message shown on the page is regenerated from the current combo box text.
                Message = BaseMeasure.MeasureMessage(ComboBox_Name.Text);
            }
            catch (Exception ex)
            {
                
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページ有効時に取得
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Re-evaluated on each activation because the measure way may have changed while
                // another page was active.
                SetButtonCancelType();
            }
            catch (Exception ex)
            {
                
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタンキャンセルのタイプを設定します。
        /// </summary>
        private void SetButtonCancelType()
        {
            // Under MorW cancel closes back toward the way form; otherwise it offers
            // configuration. Both variants also end the menu.
            if (m_Data.MeasureWay == MeasureWay.MorW)
            {
                ButtonCancelType = ButtonCancelType.CloseAndMenuEnd;
            }
            else
            {
                ButtonCancelType = ButtonCancelType.ConfigurationAndMenuEnd;
            }
        }

        /// <summary>
        /// ページが無効になった場合の代入文字列の消去を行います。
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();

                // The counterpart of PointName_AddString: it strips the prefix from
                // DefaultPointName only, leaving the combo box text unchanged.
                PointName_RemoveString();

            }
            catch (Exception ex)
            {
                
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ポイント名の代入文字列を除去します。
        /// </summary>
        private void PointName_RemoveString()
        {
            if (m_Prm.AddPosition == SlopeMeasurePrmIO.Position.Before)
            {
                //表示上のポイント名を編集する。
                string pointName = DefaultPointName;
                if (pointName.StartsWith(m_Prm.AddString))
                {
                    pointName = pointName.Substring(m_Prm.AddString.Length);
                    // 基準値
                    DefaultPointName = pointName;
                }
            }

        }

        /// <summary>
        /// ボタンのインスタンスを取得します。
        /// </summary>
        private void SetButtonInstance()
        {
            // Keeps a reference to the base form's cancel button.
            button_Cancel = ButtonCancel;
        }

        #endregion
    }
}
