/*
 * Runs a remote (RDM) measurement: each total-station reading becomes a target coordinate through
 * the station, is paired with a start coordinate in a ConnectionData, and is passed to
 * ResultsForm.CalcRdm, whose RdmResult fills two extra display pages. The shared RemoteData
 * carries state both ways: the form reads Station, StartCoordinate, RemoteWay and ListPoint, and
 * writes MeasureOK, TSRawData and EndCoordinate. m_CoordMsr keeps the target coordinate from the
 * latest calculation, and that value is what completion hands back. OK and Cancel both clear the
 * form and close it.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    internal sealed class RemoteMeasureForm : BaseSurveyMeasureForm
    {
        #region private parameters
        // 点名 PointName
        private string m_PointName = string.Empty;

        // 測定結果 結果
        private Coordinate m_CoordMsr = new Coordinate();

        // データ
        private RemoteData m_Data;

        // ボタン OK
        private BaseButtonLap button_OK;

        private IContainer components = null;
        #endregion

        /// <summary>
        /// Keeps a reference to the base form's ButtonOK; the public constructor calls this right
        /// after InitializeComponent.
        /// </summary>
        private void SetButtonInstance()
        {
            button_OK = this.ButtonOK;
        }


        // イベントハンドラ
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_MeasureDataRecv(object sender, MeasureEventArgs e)
        {
            Event_MeasureDataRecv(sender, e);
        }

        /// <summary>
        /// Passes on Event_MeasureCompleted's result, which is always false.
        /// </summary>
        private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            return Event_MeasureCompleted(sender, e);
        }

        private void form_ButtonMeasure_Click(object sender, EventArgs e)
        {
            Event_ButtonMeasure_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the localized layout from resources, then subscribes the five handlers that
        /// forward to the Event_ methods.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RemoteMeasureForm));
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
            // RemoteMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Face2Draw = false;
            this.FaceDirection = default(FaceDirectionType);
            this.HelpContents = "surv_remote_rdm_msr";
            this.MenuItemEndVisible = true;
            this.Name = "RemoteMeasureForm";
            this.TargetSetRecordWayVisible = false;
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.MeasureDataRecv += new BaseMeasureForm.MeasureDataRecvHandler(this.form_MeasureDataRecv);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.ButtonMeasureClick += new EventHandler(this.form_ButtonMeasure_Click);
            this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region コンストラクタ
        /// <summary>
        /// Builds only the layout and leaves m_Data null, so the handlers that read m_Data would
        /// fail on an instance made this way.
        /// </summary>
        private RemoteMeasureForm()
            : base()
        {
            InitializeComponent();
        }

        public RemoteMeasureForm(RemoteData data)
            : base()
        {            
            InitializeComponent();

            SetButtonInstance();

            // データ
            m_Data = data;
            // Sets the form's own Station from the data centre, while CalcCreateView computes
            // through m_Data.Station.
            this.Station = m_Data.DataCenter.CurrentStation;

            // Adds the two RDM result pages and jumps to the fourth page.
            AddUserPage();

            // Hides the point-name label and field in the view control.
            this.ViewControl.ControlPointNameLabel.Visible = false;
            this.ViewControl.ControlPointName.Visible = false;

            this.Message = Resources.Measure_Message;
        }

        // ページ追加
        private void AddUserPage()
        {
            // データ格納リストに３、４ページ目の項目を追加
            ListMeasureData list = new ListMeasureData();

            // ページ１文字列の表示リストを作成
            // 0 行目
            list.ListTitleF1[0] = Resources.Items_rSD;
            list.ListTitleF1[1] = Resources.Items_rVD;
            list.ListTitleF1[2] = Resources.Items_rHD;

            // The fourth slot stays empty and typed NOP, so each added page shows three values.
            list.ListTitleF1[3] = string.Empty;

            list.ListViewType[0] = MeasureDataTool.MeasureViewType.Doubles;
            list.ListViewType[1] = MeasureDataTool.MeasureViewType.Doubles;
            list.ListViewType[2] = MeasureDataTool.MeasureViewType.Doubles;
            list.ListViewType[3] = MeasureDataTool.MeasureViewType.NOP;

            // CalcCreateView writes to ListData[0] and ListData[1], so it expects the two pages
            // added here to be the first two entries.
            this.ListData.Add(list);

            // 1 行目
            list = new ListMeasureData();

            list.ListTitleF1[0] = Resources.Items_rHA;
            list.ListTitleF1[1] = Resources.Items_rVP;
            list.ListTitleF1[2] = Resources.Items_rGD;

            list.ListTitleF1[3] = string.Empty;

            list.ListViewType[0] = MeasureDataTool.MeasureViewType.Angle1;
            list.ListViewType[1] = MeasureDataTool.MeasureViewType.Angle2;
            list.ListViewType[2] = MeasureDataTool.MeasureViewType.Angle360;
            list.ListViewType[3] = MeasureDataTool.MeasureViewType.NOP;

            this.ListData.Add(list);

            // 表示作成
            this.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.FourthPage;
        }

    
        #endregion

        #region publicプロパティ
        // 点名
        public string PointName
        {
            get { return m_PointName; }   
            set { m_PointName = value; }
        }
        #endregion

        #region 表示、ページ前後の制御イベント
        // 終了
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // Errors are shown in a message rather than thrown.
            try
            {
                // 現在のモジュールを終了するか途中で問い合わせ
                if (SurveyRemote.AskEndModule() == true)
                {
                    // Closes all forms only when the user confirms ending the module.
                    base.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 角度
        protected override void OnAngleChanged()
        {
            try
            {
                // バー表示があるので
                base.OnAngleChanged();

                // 測定距離が空でなければ表示
                if (this.TSRawData.SlopeDistance != Distance.DataEmpty)
                {
                    // Results are recalculated only once a slope distance exists; an angle change
                    // before any distance reading leaves the RDM pages unchanged.
                    CalcCreateView(this.TSRawData);

                    this.CreateViewString(this.TSRawData);

                    // ユーザーページのデータをリストデータに格納する
                    this.UserAddPageDataToListDspData();

                    // 表示更新
                    base.SetViewItem();
                }
            }
            catch (BasicCalc2DException e)
            {

                // Calculation errors are shown as a plain error box instead of the general
                // exception dialog.
                MesBox.Show(e.Message, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // アクティブ時
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // 点名があればメッセージを表示
                if (PointName != string.Empty)
                {
                    // The prompt names the point only when PointName is not empty; otherwise the
                    // message from the constructor stays.
                    this.Message = BaseMeasure.MeasureMessage(PointName);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region ボタンのイベント

        // 戻る
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel does nothing while IsMeasureing reports true; otherwise it marks the result
            // as not accepted.
            try
            {
                // 計測中は動作しない
                if (this.IsMeasureing() == false)
                {
                    // 計測キャンセル
                    m_Data.MeasureOK = false;

                    // モードリセット
                    this.Clear();

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // OKボタン
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike Cancel, OK does not check IsMeasureing. The flag and the copy of the
                // readings are written to m_Data before Clear and Close, so the caller's
                // RemoteData holds them after the form closes.
                m_Data.MeasureOK = true;
                // TSRawDataのコピー
                m_Data.TSRawData.Copy(this.TSRawData);
                
                // モードリセット
                this.Clear();

                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_MeasureDataRecv(object sender, MeasureEventArgs e)
        {
            try
            {
                // Received data is processed only while measuring; when the communication way is
                // not TSCom, this check always passes.
                if (this.IsMeasureing() == true)
                {
                    // X、Y、Z座標算出
                    CalcCreateView(e.TSRawData);

                    this.CreateViewString(e.TSRawData);
                }
            }
            catch (BasicCalc2DException ex)
            {
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private bool IsMeasureing()
        {
            // Reads the debug parameters again on every call.
            DebugPrmIO dbgPrm = new DebugPrmIO();
            dbgPrm.Read();

            // With TSCom the answer comes from the distance-measurement status of tsControl; any
            // other communication way is always treated as measuring.
            if (dbgPrm.CommWay == DebugWay.TSCom)
            {
                // TS計測中判定
                if (this.tsControl.MeasureDistStatus.Measuring == ObveDex.Mobile.Communications.TSControl.MeasuringType.Measuring)
                    return true;
                else
                    return false;
            }
            else
            {
                return true;
            }
        }

        // TSRawDataを計算
        private void CalcCreateView(TSRawData tsRawData)
        {
            // Stores the target coordinate in m_CoordMsr so SetMeasureCompleted can return it
            // later.
            m_CoordMsr = m_Data.Station.GetTargetCoordinate(tsRawData);
            SurveyCoordinate coordMsr = new SurveyCoordinate(m_CoordMsr);

            // 接続データの作成
            ConnectionData connData = new ConnectionData();
            connData.SurveyCoordinateStart = m_Data.StartCoordinate;
            // The start defaults to StartCoordinate. In Continuance mode with recorded points, the
            // last point is used instead: for example, with three points in ListPoint, index 2
            // becomes the start.
            if (m_Data.RemoteWay == RemoteWay.Continuance &&
                m_Data.ListPoint.Count != 0)
            {
                int index =  m_Data.ListPoint.Count - 1;
                connData.SurveyCoordinateStart = m_Data.ListPoint[index].SurveyCoordinate;
            }
            // The end of the connection is always the freshly measured point.
            connData.SurveyCoordinateEnd = coordMsr;

            // RDM
            RdmResult rdmResult = new RdmResult();

            // 計算
            BasicCalc2D.Status status =
                m_Data.ResultsForm.CalcRdm(connData, out rdmResult);

            // Writes results from ListData[0] onward.
            CalcCreateView(rdmResult, status, 0);
        }

        // ListDataに値を格納
        private void CalcCreateView(RdmResult rdmResult, BasicCalc2D.Status status, int index)
        {
            // On success the first page receives the slope, vertical and horizontal distances, and
            // the next page receives the horizontal angle and the formatted vp and gd strings.
            if (status == BasicCalc2D.Status.Normally)
            {
                // ListDataに格納
                this.ListData[index].SetMsrData(0, rdmResult.rSd);
                this.ListData[index].SetMsrData(1, rdmResult.rVd);
                this.ListData[index].SetMsrData(2, rdmResult.rHd);
                // Moves to the next page, so ListData must hold index + 1; with index 0 the writes
                // go to ListData[0] and ListData[1].
                index++;

                this.ListData[index].SetMsrData(0, rdmResult.rHa);
                this.ListData[index].SetMsrData(1, AppResources.ToString_rVp(rdmResult.rVp));
                this.ListData[index].SetMsrData(2, AppResources.ToString_rGd(rdmResult.rGd, true));
            }
            else
            {
                // ListDataに格納
                Distance dis = (Distance)0;
                // On any other status the pages receive zero distances, a zero angle, and strings
                // formatted from fixed values in place of computed ones.
                this.ListData[index].SetMsrData(0, dis);
                this.ListData[index].SetMsrData(1, dis);
                this.ListData[index].SetMsrData(2, dis);
                index++;

                this.ListData[index].SetMsrData(0, (Angle)0);
                this.ListData[index].SetMsrData(1, AppResources.ToString_rVp((double)(Distance)101));
                this.ListData[index].SetMsrData(2, AppResources.ToString_rGd((Distance)1001));
            }
        }

        // 計測結果を返答
        private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            try
            {
                // Even if storing the result throws, the error is shown and the method still
                // returns false.
                SetMeasureCompleted();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return false;
        }

        /// <summary>
        /// Copies m_CoordMsr into the caller's end point; if no reading has been calculated yet,
        /// this is the empty Coordinate created with the form.
        /// </summary>
        private void SetMeasureCompleted()
        {
            //計測点の座標が返却される
            m_Data.EndCoordinate.Coordinate = m_CoordMsr;
        }

        // 計測  Average 時のみ
        private void Event_ButtonMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // 回数が少設定の場合スルー
                if (this.TargetSetData.AverageCount == 0)
                {
                    // With an average count of zero, the measure button completes at once using
                    // the last calculated coordinate; otherwise completion is left to the
                    // MeasureCompleted event.
                    SetMeasureCompleted();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

    }
}
