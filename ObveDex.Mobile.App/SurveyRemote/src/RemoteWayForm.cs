/*
 * Lets the user choose between the radiation and continuance remote layouts with two radio
 * buttons, showing matching help text and a schematic of five points and an instrument. The chosen
 * layout is kept in m_remoteWay and written to the shared RemoteData only when Next is pressed,
 * when start and end coordinates are rebuilt from the observed points if the layout changed.
 * Switching the radio selection clears the RemoteData, and the station setup menu can reinitialise
 * the station after a confirmation. Next goes to a RemoteResultsForm page created once and reused;
 * Cancel and the End menu close all pages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 離心様式選択クラス
	/// </summary>
	internal sealed class RemoteWayForm : BaseFormNextPrevPicture
	{
        #region コンストラクタ

		/// <summary>初期化を行わないでインスタンスを作成するためのコンストラクター</summary>
		private RemoteWayForm()
		{
            // Leaves m_Data null, while the radio, OK and station setup handlers all use m_Data.
            this.InitializeComponent();
        }

        /// <summary>
        /// RemoteDataを指定して、クラスのインスタンスを初期化します
        /// </summary>
        /// <param name="data">観測に必要な情報クラス</param>
        public RemoteWayForm(RemoteData data)
        {
            try
            {
                // m_Data must be set before radioButton_Radiation.Checked is assigned below,
                // because turning a radio button on raises CheckedChanged, and that handler calls
                // m_Data.Clear() and sets ClearObservedCoord; building this form therefore also
                // clears the RemoteData passed in.
                this.m_Data = data;

                this.InitializeComponent();

                this.radioButton_Radiation.Checked = true;
                // Storing the same layout in m_Data.RemoteWay makes the two values equal, so
                // Event_ButtonOK_Click rebuilds no coordinates unless the user picks the other
                // layout first.
                this.m_remoteWay = RemoteWay.Radiation;
                this.m_Data.RemoteWay = this.m_remoteWay;
                this.SetViewData();
            }
            catch (Exception err)
            {
                // An exception here is shown to the user and the constructor still returns.
                ExceptionMessage.Show(err);
            }
        }

		#endregion

		#region Windows フォーム デザイナで生成されたコード

		#region Windows フォームで生成された関数
		private void radioButton_Radiation_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioButtonRadiation_CheckedChanged(sender, e);
		}

		private void radioButton_Continue_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioButtonContinue_CheckedChanged(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void menuItem_StationSetup_Click(object sender, EventArgs e)
		{
			Event_MenuItemStationSetup_Click(sender, e);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteWayForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_Continue = new System.Windows.Forms.RadioButton();
            this.radioButton_Radiation = new System.Windows.Forms.RadioButton();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_Continue);
            this.groupBox.Controls.Add(this.radioButton_Radiation);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // radioButton_Continue
            // 
            resources.ApplyResources(this.radioButton_Continue, "radioButton_Continue");
            this.radioButton_Continue.Name = "radioButton_Continue";
            this.radioButton_Continue.CheckedChanged += new System.EventHandler(this.radioButton_Continue_CheckedChanged);
            // 
            // radioButton_Radiation
            // 
            resources.ApplyResources(this.radioButton_Radiation, "radioButton_Radiation");
            this.radioButton_Radiation.Name = "radioButton_Radiation";
            this.radioButton_Radiation.CheckedChanged += new System.EventHandler(this.radioButton_Radiation_CheckedChanged);
            // 
            // menuItem_StationSetup
            // 
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // RemoteWayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_remote_rdm";
            this.MenuItemEndVisible = true;
            this.Name = "RemoteWayForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioButton_Continue;
        private System.Windows.Forms.RadioButton radioButton_Radiation;
        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;
        #endregion
		#region メンバ変数
        /// <summary>計算に必要な情報</summary>
        private RemoteData m_Data = null;
		/// <summary>離心様式</summary>
        private RemoteWay m_remoteWay;
		/// <summary>測量結果ページ </summary>
		private RemoteResultsForm m_Results = null;
        #endregion

        #region メソッド
        /// <summary>
        /// 離心様式に応じた説明文を表示します
        /// </summary>
        private void SetViewData()
        {
            // Any other RemoteWay value leaves the existing help text unchanged.
            switch (this.m_remoteWay)
            {
                case RemoteWay.Radiation:   // 放射様式
                    this.textBox_Mes.Text = Properties.Resources.Help_Radiation;
                    break;
                case RemoteWay.Continuance: // 挿入様式
                    this.textBox_Mes.Text = Properties.Resources.Help_Continuance;
                    break;
            }
            // Resetting the caret to 0 keeps the text box showing the start of the help text.
            this.textBox_Mes.SelectionStart = 0;
        }
        #endregion

        #region イベント
        private void Event_RadioButtonRadiation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires for both the button being checked and the one being
                // unchecked; the guard lets only the newly checked button act, so one switch runs
                // one clear.
                if (this.radioButton_Radiation.Checked)
                {
                    this.m_remoteWay = RemoteWay.Radiation;
                    this.SetViewData();
                    // The picture box is invalidated so it repaints for the newly chosen layout.
                    this.pictureBox_Mes.Invalidate();
                    //観測データ一時保管用のクラスのクリア
                    this.m_Data.Clear();
                    // Data gathered under the previous layout is cleared here, while
                    // m_Data.RemoteWay keeps the old layout until OK compares against it.
                    this.m_Data.ClearObservedCoord = true;
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        private void Event_RadioButtonContinue_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.radioButton_Continue.Checked)
                {
                    this.m_remoteWay = RemoteWay.Continuance;
                    this.SetViewData();
                    this.pictureBox_Mes.Invalidate();
                    this.m_Data.Clear();
                    this.m_Data.ClearObservedCoord = true;
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// OKボタンのClickイベントのデリゲート実行メソッド
        /// </summary>
        /// <param name="sender">イベント発行者 [未使用]</param>
        /// <param name="e">イベント発生時に送信するデータ [未使用]</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Coordinates are rebuilt only when the chosen layout differs from the one last
                // stored in m_Data, and only if ListPoint holds at least one point.
                if (this.m_Data.RemoteWay != this.m_remoteWay)
                {
                    if (this.m_Data.ListPoint.Count > 0)
                    {
                        switch (this.m_remoteWay)
                        {
                            case RemoteWay.Radiation:   // 放射様式
                                // With one point the start is the instrument position and name and
                                // the end is that point; with two or more, for example A, B and C,
                                // the start is A and the end is B, and later points are not used
                                // here.
                                if (this.m_Data.ListPoint.Count == 1)
                                {
                                    //観測情報読込
                                    this.m_Data.StartCoordinate.Coordinate = this.m_Data.Station.InstrumentCoordinate;
                                    this.m_Data.StartCoordinate.PointName = this.m_Data.Station.InstrumentName;
                                    this.m_Data.EndCoordinate = this.m_Data.ListPoint[0].SurveyCoordinate;
                                }
                                else
                                {
                                    //観測情報読込
                                    this.m_Data.StartCoordinate = this.m_Data.ListPoint[0].SurveyCoordinate;
                                    this.m_Data.EndCoordinate = this.m_Data.ListPoint[1].SurveyCoordinate;
                                }
                                break;
                            case RemoteWay.Continuance: // 挿入様式
                                // Continuance starts at the instrument and ends at the first
                                // listed point, however many points exist.
                                this.m_Data.StartCoordinate.Coordinate = this.m_Data.Station.InstrumentCoordinate;
                                this.m_Data.StartCoordinate.PointName = this.m_Data.Station.InstrumentName;
                                this.m_Data.EndCoordinate = this.m_Data.ListPoint[0].SurveyCoordinate;
                                break;
                        }
                    }
                }
                // Stored on every OK, changed or not, so the next comparison is made against this
                // choice.
                this.m_Data.RemoteWay = this.m_remoteWay;

                this.MoveToThe_ResultPage();	// 結果ページへ移動
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 測量結果ページへの移動メソッド
        /// </summary>
        private void MoveToThe_ResultPage()
        {
            // The results page is created and added on the first Next only; later visits move to
            // the same instance, which holds the RemoteData reference it was given.
            if (this.m_Results == null)
            {
                this.m_Results = new RemoteResultsForm(this.m_Data);
                this.Add(this.m_Results);
            }
            this.MoveToThePage(this.m_Results);
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // CloseAll is passed false here, whereas the confirmed End menu passes true.
                this.CloseAll(false);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        private void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked only when points already exist; answering No leaves the
                // station and data untouched.
                if (this.m_Data.ListPoint.Count > 0)
                {
                    if (MesBox.Show(Properties.Resources.WarMes_StationSetupClearSurveyData, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                // Only when station setup reports success is the station reinitialised in m_Data
                // and ClearObservedCoord set.
                if (this.m_Data.StationSetup.StationSetupModule())
                {
                    this.m_Data.InitStation();
                    this.m_Data.ClearObservedCoord = true;
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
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
                // Pages close only when the user answers Yes to the end prompt.
                if (SurveyRemote.AskEndModule())
                {	// アプリケーションの終了要求
                    this.CloseAll(true);
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 表示領域の描画イベント処理
        /// </summary>
        /// <param name="draw">描画デバイス</param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Drawing errors are shown as a message instead of leaving the paint call.
                this.Draw_Remote(draw);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        private void Draw_Remote(DrawDraw draw)
        {
            // Fixed drawing positions: P1 to P5 are the labelled survey points and P6 is where the
            // instrument icon goes.
            Point P1 = new Point(25, 35);
            Point P2 = new Point(35, 61);
            Point P3 = new Point(55, 62);
            Point P4 = new Point(84, 58);
            Point P5 = new Point(110, 50);
            Point P6 = new Point(60, 15);

            draw.DrawString(P1, AppResources.Draw_P1, DrawDraw.TextPosition.Left);
            draw.DrawString(P2, AppResources.Draw_P2, DrawDraw.TextPosition.Top);
            draw.DrawString(P3, AppResources.Draw_P3, DrawDraw.TextPosition.Top);
            draw.DrawString(P4, AppResources.Draw_P4, DrawDraw.TextPosition.Top);
            draw.DrawString(P5, AppResources.Draw_P5, DrawDraw.TextPosition.Top);

            // Continuance draws a chain P1-P2-P3-P4-P5; radiation draws four lines out from P1 to
            // each other point.
            switch (this.m_remoteWay)
            {
                case RemoteWay.Continuance:	// 挿入様式
                    draw.DrawLine(P1, P2);
                    draw.DrawLine(P2, P3);
                    draw.DrawLine(P3, P4);
                    draw.DrawLine(P4, P5);
                    break;
                case RemoteWay.Radiation:	// 放射様式
                    draw.DrawLine(P1, P2);
                    draw.DrawLine(P1, P3);
                    draw.DrawLine(P1, P4);
                    draw.DrawLine(P1, P5);
                    break;
            }

            // In both layouts dotted lines join the instrument position P6 to each of the five
            // points.
            draw.DrawLineDot(P6, P1);
            draw.DrawLineDot(P6, P2);
            draw.DrawLineDot(P6, P3);
            draw.DrawLineDot(P6, P4);
            draw.DrawLineDot(P6, P5);

            draw.DrawPoint(P1);
            draw.DrawPoint(P2);
            draw.DrawPoint(P3);
            draw.DrawPoint(P4);
            draw.DrawPoint(P5);

            // The icon is drawn last, after the lines and point marks.
            draw.DrawIcon(P6, AppResources.LoadIcon(IconType.PersonTime));
        }
        #endregion
    }
}
