/*
 * Runs the stakeout measurement screen for a cogo result and records the staked point when the
 * user confirms. The designer code ties the base OK event to form_ButtonOK_Click, which hands off
 * to Event_ButtonOK_Click. That handler opens a record form through Module, with
 * recordForm_ButtonOK_Clicked as its OK callback and the results form passed along. When the
 * record form confirms, the callback copies the recorded point name, logs the stakeout through
 * RecordModule and calls Close with the results form. This path needs the two-argument
 * constructor, since the parameterless one leaves m_Form and m_Data null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.CoordinateControl;
using ObveDex.Mobile.CoordinateControlEx;
using ObveDex.Mobile.DataCenter;
using ObveDex.Mobile.LogFile;
using ObveDex.Mobile.StationSetup;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed class CogoStakeoutMeasureForm : StakeoutMeasureForm
    {
        #region 変数

        /// <summary>
        /// cogo data flow
        /// </summary>
        private BaseStakeoutData m_Data;


        /// <summary>
        /// cogoＦｏｒｍ
        /// </summary>
        private CogoResultsForm m_Form;


        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion


        #region public メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CogoStakeoutMeasureForm()
        {
            // initialize
            InitializeComponent();
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="form">[in] cogo結果フォーム</param>
        /// <param name="data">[in] 杭打データ</param>
        public CogoStakeoutMeasureForm(CogoResultsForm form, BaseStakeoutData data)
            : base(data)
        {
            // initialize
            InitializeComponent();
            // m_Form is kept so that the record callback can pass it to Close after recording.
            // m_Data supplies the target coordinate and the DataCenter used for logging.
            m_Form = form;
            m_Data = data;
        }

        #endregion


        #region ボタン・コントロールイベント

        #region ボタンイベント - ＯＫ

        /// <summary>
        /// OK button click
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        #endregion

        #endregion


        #region ボタンイベント ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        #region ボタンイベント - ＯＫ

        /// <summary>
        /// 終了 - 終了ボタンイベント
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A new BaseStakeoutInfo is built from the target coordinate on each OK press. An
                // exception here or in Module is shown and this screen stays open.
                BaseStakeoutInfo stakeoutInfo = new BaseStakeoutInfo(m_Data.TargetCoordinate);

                // 直線記録フォームオープン
                Module(stakeoutInfo, StakeoutType.CogoStakeout, new EventHandler(recordForm_ButtonOK_Clicked), m_Form);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 記録フォーム - OKクリック
        /// </summary>
        /// <param name="sender">[in] イベントオブジェクト</param>
        /// <param name="e">[in] イベント参照情報</param>
        private void recordForm_ButtonOK_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The callback expects its sender to be the record form. Any other sender fails
                // the cast and ends in the catch below, so nothing is recorded and nothing is
                // closed.
                RecordSuperClass recordForm = (RecordSuperClass)sender;
                // 記録情報を退避

                StakeoutInfo.MeasureCoordinate.PointName = recordForm.CoordinateControlEx.RecordedPointName;
                // 記録する
                RecordModule(StakeoutInfo);

                // OKクリックイベント
                Close(this.m_Form);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 記録処理
        /// </summary>
        /// <param name="stakeoutInfo">[in] 杭打情報</param>
        private void RecordModule(BaseStakeoutInfo stakeoutInfo)
        {
            // 記録データに、記録した事を表す
            stakeoutInfo.Record = true;

            // 杭情報記録
            LogRecord logRecord = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
            // The point name is copied before RecordModule is called, so the logged measure
            // coordinate carries the name entered on the record form. Record is already set to
            // true when the log entry is written.
            logRecord.LogChildStkDivision(stakeoutInfo.StakeoutCoordinate, stakeoutInfo.TsRawData, stakeoutInfo.MeasureCoordinate);

            //記録しました。
            MesBoxTimerFormEx.ShowRecordedMessage();
        }

        #endregion

        #endregion


        #region InitializeComponent

        /// <summary> 
        /// Form 破棄
        /// </summary>
        /// <param name="disposing">[in] マネージ リソースが破棄される場合
        /// には true を設定し、破棄されない場合には false を設定します。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary> 
        /// Form 初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoStakeoutMeasureForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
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
            // CogoStakeoutMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            resources.ApplyResources(this, "$this");
            this.Name = "CogoStakeoutMeasureForm";
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
