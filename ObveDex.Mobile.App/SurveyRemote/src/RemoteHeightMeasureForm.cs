/*
 * Shows a measuring screen for the remote height survey on top of BaseMeasureForm, using the
 * current station of the shared RemoteData's data center. Point name and angle controls are hidden
 * and OK starts disabled. OK marks the RemoteData as accepted and copies the base form's raw
 * instrument data into it, while Cancel, ignored during a measurement, marks it as not accepted;
 * both clear the base form and close. The End menu asks through SurveyRemote.AskEndModule before
 * stopping angle updates and closing every page.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.SharedData.TSMeasure;

namespace ObveDex.Mobile.App
{
    internal sealed class RemoteHeightMeasureForm : BaseMeasureForm
    {
        #region コンストラクタ
        /// <summary>初期化を行わないでインスタンスを作成するためのコンストラクター</summary>
        private RemoteHeightMeasureForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// クラスのインスタンスを初期化します
        /// </summary>
        /// <param name="data">観測に必要な情報クラス</param>
        public RemoteHeightMeasureForm(RemoteData data)
        {
            this.InitializeComponent();

            // The caller hands in this same RemoteData object, so the MeasureOK and TSRawData
            // values written by the OK and Cancel handlers are visible to it after the form
            // closes.
            this.m_Data = data;

            // The base form measures against this station, read from the data center once at
            // construction.
            base.Station = this.m_Data.DataCenter.CurrentStation;

            // With OK disabled, the raw data copy in Event_ButtonOK_Click cannot be started by a
            // click until the control is enabled.
            this.ViewControl.ControlOK.Enabled = false;

            this.ViewControl.ControlPointNameLabel.Visible = false;
            this.ViewControl.ControlPointName.Visible = false;

            this.ViewControl.ControlAngle.Visible = false;

            this.Message = Resources.Measure_Message;
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        #region Windows フォームで生成された関数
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
        #endregion
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタでこのメソッドの内容を変更してから開いてください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteHeightMeasureForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            this.label_Info4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            this.label_Info3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            this.label_Info2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            this.label_Info1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            this.label_Data4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            this.label_Data3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            this.label_Data2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            this.label_Data1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            this.label_Title4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            this.label_Title3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            this.label_Title2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            this.label_Title1.BackColor = System.Drawing.Color.White;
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
            this.label_Message.BackColor = System.Drawing.Color.White;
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
            // RemoteHeightMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Face2Draw = false;
            this.FaceDirection = FaceDirectionType.Face1Only;
            this.HelpContents = "surv_remote_rem";
            this.MenuItemEndVisible = true;
            this.Name = "RemoteHeightMeasureForm";
            this.TargetSetRecordWayVisible = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        #endregion
        #region メンバ変数
        /// <summary>計算に必要な情報</summary>
        private RemoteData m_Data;
        #endregion
        #region イベント
        /// <summary>
        /// Cancelボタンが押された時に発生するイベントのデリゲード実行メソッド
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発生時に送信するデータ</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
                // While a measurement is running the click does nothing: MeasureOK is left as it
                // was and the form stays open.
                if (!this.IsMeasuring())
                {
                    m_Data.MeasureOK = false;
                    base.Clear();
                    this.Close();
                }
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
        
        private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
                // The flag and the copy come before base.Clear(), so the raw data is taken from
                // the base form before it is cleared.
                m_Data.MeasureOK = true;
                m_Data.TSRawData.Copy(base.TSRawData);

                base.Clear();
                this.Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		
		private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
		{
            // Returns false for every completed measurement.
            return false;
		}

        /// <summary>
        /// 終了メニューが選択された時に発生するイベントのデリゲード実行メソッド
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発生時に送信するデータ</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                if (SurveyRemote.AskEndModule())
                {	// アプリケーションの終了要求
                    // Angle updates are switched off before CloseAll(true) takes down the pages.
                    this.tsControl.AngleUpdateEnabled = false; 
                    base.CloseAll(true);
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }
		#endregion
	}
}
