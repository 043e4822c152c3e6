/*
 * Lets the user choose how a corner is cut: a straight line by length, by perpendicular or by two
 * point distances, or a curve by length or by radius with a division count. Each radio-button
 * change writes the choice into the shared CornerCutData and calls SetBitmapAndMsg, which shows
 * the matching input panel, labels, message text and picture. On Next, the entered values are
 * copied into DistancePrms and DivNum, the combo-box stacks are written back, and control moves to
 * a CornerCutInitialSettingForm. That next page is built once around the same data object and
 * reused.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    internal sealed partial class CornerCutParamSetForm : BaseFormNextPrevPicture
    {
        #region Field and Const

        /// <summary>
        /// Holds the caller's object itself, so every choice written here is also seen by the
        /// caller and by the next page, which is given the same reference.
        /// </summary>
        CornerCutData m_Data;
        /// <summary>
        /// Stays null until the first Next; after that the same page instance is reused on every
        /// later Next.
        /// </summary>
        CornerCutInitialSettingForm m_initialForm;
        const int MinDivisionCnt = 1;
        /// <summary>
        /// Matches the designer's Max of 100 on cmbBox_CurveParam2; the two values must stay in
        /// step.
        /// </summary>
        const int MaxDivisionCnt = 100;

		#endregion

        /// <summary>
		/// デザイナ用コンストラクタ
        /// </summary>
       private CornerCutParamSetForm()
		{
			InitializeComponent();
           
            // SetBitmapAndMsg reads m_Data.Style, so a data object has to exist before it is
            // called.
            m_Data = new CornerCutData();

            SetBitmapAndMsg();

		}

        /// <summary>
		/// 通常コンストラクタ
		/// </summary>
        public CornerCutParamSetForm(CornerCutData data)
        {
            try
            {
                // The passed object is kept as is, not copied.
                m_Data = data;

                InitializeComponent();

                // Makes button_StationSetup an alias for the base form's fourth button;
                // OnActivated reads it, so this must run first.
                SetButtonInstance();

                SetIconButton();

                // 初期値
                radioBtn_Line.Checked = true;
                // The designer already checked radioBtn_Line, so setting Checked to the same value
                // raises no CheckedChanged. That is why Style is written here directly.
                m_Data.Style = CornerStyle.Line;

                // 初期値
                radioBtn_LineLength.Checked = true;
                // Same reason as above: radioBtn_LineLength is already checked, so its handler
                // does not run and LineStyle has to be set by hand.
                m_Data.LineStyle = CornerCutOffLineType.Length;

                // コンボボックスのスタック数値を読み込む
                cmbBox_LineParam1.ReadStack(StakeoutCorner.StackLine1, 2);	// 小数点２桁で表示
                // The values read into the stacks here are written back by the WriteStack calls in
                // Event_ButtonNext_Click.
                cmbBox_LineParam2.ReadStack(StakeoutCorner.StackLine2, 2);	// 小数点２桁で表示
                cmbBox_CurveParam1.ReadStack(StakeoutCorner.StackCurve1, 2);// 小数点２桁で表示
                cmbBox_CurveParam2.ReadStack(StakeoutCorner.StackCurve2, 2);// 整数
            }
            catch (Exception ex)
            {
                // A failure during construction is shown to the user instead of being thrown, so
                // the constructor still returns.
                ExceptionMessage.Show(ex);
            }
        }

        #region イベント

        #region デザイナ登録イベント

		/// <summary>
		/// These designer-wired handlers only forward to the Event_ methods below; Prev and Next
		/// are hooked to the base form's ButtonCancelClick and ButtonOKClick.
		/// </summary>
		private void button_Prev_Click(object sender, EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);
		}

		private void button_Next_Click(object sender, EventArgs e)
		{
			Event_ButtonNext_Click(sender, e);
		}

		private void radioBtn_Line_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioBtnLine_CheckedChanged(sender, e);
		}

		private void radioBtn_Curve_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioBtnCurve_CheckedChanged(sender, e);
		}

		private void radioBtn_LineLength_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioBtnLineLength_CheckedChanged(sender, e);
		}

		private void radioBtn_LinePerpendicular_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioBtnLinePerpendicular_CheckedChanged(sender, e);
		}

		private void radioBtn_LinePointDistance_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioBtnLinePointDistance_CheckedChanged(sender, e);
		}

		private void radioBtn_CurveLength_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioBtnCurveLength_CheckedChanged(sender, e);
		}

		private void radioBtn_CurveRadius_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioBtnCurveRadius_CheckedChanged(sender, e);
		}

		private void button_UpDiv_Click(object sender, EventArgs e)
		{
			Event_ButtonUpDiv_Click(sender, e);
		}

		private void button_DownDiv_Click(object sender, EventArgs e)
		{
			Event_ButtonDownDiv_Click(sender, e);
		}

		private void cmbBox_CurveParam2_SelectedValueChanged(object sender, EventArgs e)
		{
			Event_CmbBoxCurveParam2_SelectedValueChanged(sender, e);
		}

		private void cmbBox_CurveParam2_Validated(object sender, EventArgs e)
		{
			Event_CmbBoxCurveParam2_Validated(sender, e);
		}

        #endregion

        #region 画面表示

		protected override void OnActivated()
		{
			try
			{
				// The station-setup button is shown only when coordinates are selected from the
				// database.
				button_StationSetup.Visible = (m_Data.CoordSelectWay == CoordSelectWay.SelectFromDB);

				// Rebuilds the panels, message and picture from m_Data each time the page becomes
				// active.
				SetBitmapAndMsg();
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

        #endregion

        #region 画面操作

		void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				// Back closes with false; the End menu item calls CloseAll(true), and only after
				// the user confirms.
				CloseAll(false);
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_ButtonNext_Click(object sender, EventArgs e)
		{
			try
			{
				// Both slots are cleared first so a value from an earlier choice cannot linger.
				// For example, after PointDistance and then Length, slot 1 ends up empty instead
				// of holding the old second distance.
				m_Data.DistancePrms[0] = Distance.DataEmpty;
				m_Data.DistancePrms[1] = Distance.DataEmpty;
				if(m_Data.Style == CornerStyle.Line)
				{
					// Every line style uses the first box. Only PointDistance also uses the
					// second, which matches VisibleLinPrm1_2 showing that box only in that case.
					m_Data.DistancePrms[0] = cmbBox_LineParam1.Data;

					if(m_Data.LineStyle == CornerCutOffLineType.PointDistance)
					{
						m_Data.DistancePrms[1] = cmbBox_LineParam2.Data;
					}

				}
				else
				{
					// For a curve, slot 0 holds either a length or a radius depending on
					// CurveStyle, and slot 1 stays empty.
					m_Data.DistancePrms[0] = cmbBox_CurveParam1.Data;
					m_Data.DivNum = cmbBox_CurveParam2.Data;
				}

				// コンボボックスのスタック数値を書き出す
				cmbBox_LineParam1.WriteStack();
				// All four stacks are written whatever the chosen style, so input in the hidden
				// boxes is stored as well.
				cmbBox_LineParam2.WriteStack();
				cmbBox_CurveParam1.WriteStack();
				cmbBox_CurveParam2.WriteStack();

				// Runs only after m_Data is filled, since the next page is built around it or
				// reuses it.
				MoveToThe_InitPrmPage();
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void MoveToThe_InitPrmPage()
		{
			// Add registers the page once; later calls only move to it, so its state is kept
			// between visits.
			if (m_initialForm == null)
			{
				// 初期設定画面
				m_initialForm = new CornerCutInitialSettingForm(m_Data);
				this.Add(m_initialForm);
			}
			this.MoveToThePage(m_initialForm);
		}
        #endregion

		#region 現況画面処理

		#region ラジオボタン変更時

		void Event_RadioBtnLine_CheckedChanged(object sender, EventArgs e)
		{
			try
			{				
				// CheckedChanged fires on the button losing its check as well as on the one
				// gaining it. This guard lets only the newly selected button update m_Data and the
				// screen.
				if (radioBtn_Line.Checked)
				{
					m_Data.Style = CornerStyle.Line;
					SetBitmapAndMsg();
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_RadioBtnCurve_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioBtn_Curve.Checked)
				{
					m_Data.Style = CornerStyle.Curve;
					SetBitmapAndMsg();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_RadioBtnLineLength_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioBtn_LineLength.Checked)
				{
					m_Data.LineStyle = CornerCutOffLineType.Length;
					SetBitmapAndMsg();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_RadioBtnLinePerpendicular_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioBtn_LinePerpendicular.Checked)
				{
					m_Data.LineStyle = CornerCutOffLineType.Perpendicular;
					SetBitmapAndMsg();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_RadioBtnLinePointDistance_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioBtn_LinePointDistance.Checked)
				{
					m_Data.LineStyle = CornerCutOffLineType.PointDistance;
					SetBitmapAndMsg();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_RadioBtnCurveLength_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioBtn_CurveLength.Checked)
				{
					m_Data.CurveStyle = CornerCutOffCurveType.Length;
					SetBitmapAndMsg();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_RadioBtnCurveRadius_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioBtn_CurveRadius.Checked)
				{
					m_Data.CurveStyle = CornerCutOffCurveType.Radius;
					SetBitmapAndMsg();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region 分割数変更

		void Event_ButtonUpDiv_Click(object sender, EventArgs e)
		{
			try
			{
				// At the upper bound the click does nothing; for example, at 100 the value stays
				// 100.
				if (cmbBox_CurveParam2.Data >= MaxDivisionCnt)
				{
					return;
				}
				cmbBox_CurveParam2.Data = cmbBox_CurveParam2.Data + 1;

				UpdateUpDownButtonView();

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_ButtonDownDiv_Click(object sender, EventArgs e)
		{
			try
			{
				// Stops at MinDivisionCnt, matching the box's designer Min of 1; changing one means
				// changing the other too.
				if (cmbBox_CurveParam2.Data <= MinDivisionCnt)
				{
					return;
				}
				// For example, 5 becomes 4; the button state is then refreshed, and reaching 1
				// disables Down.
				cmbBox_CurveParam2.Data = cmbBox_CurveParam2.Data - 1;

				UpdateUpDownButtonView();

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_CmbBoxCurveParam2_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Keeps the Up/Down buttons in step when the user picks a value from the list.
				UpdateUpDownButtonView();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		void Event_CmbBoxCurveParam2_Validated(object sender, EventArgs e)
		{
			try
			{
				// Handles values typed into the box, which may land on or beyond a bound.
				UpdateUpDownButtonView();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Sets each button's state from the current count on its own. At 1, Down is disabled and
		/// focus moves to Up; at 100, Up is disabled and focus moves to Down. This keeps focus off
		/// a disabled button.
		/// </summary>
		void UpdateUpDownButtonView()
		{
			// 無効な場合
			if (cmbBox_CurveParam2.Data <= MinDivisionCnt)
			{
				button_DownDiv.Enabled = false;
				button_UpDiv.Focus();	// 有効なボタンにフォーカスを持っていく
			}
			else
			{
				button_DownDiv.Enabled = true;
			}
			// 無効な場合
			if (cmbBox_CurveParam2.Data >= MaxDivisionCnt)
			{
				button_UpDiv.Enabled = false;
				button_DownDiv.Focus();	// 有効なボタンにフォーカスを持っていく
			}
			else
			{
				button_UpDiv.Enabled = true;
			}
		}

		#endregion

		#endregion

        #region メニュー処理

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // 終了メッセージ
                DialogResult result;

                // Only a Yes answer ends the stakeout with CloseAll(true); any other answer leaves
                // the page open.
                result = MesBox.Show(Resources.QueMes_EndStakeout, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion


        #endregion

        #region メソッド

        /// <summary>
        /// ButtonStationSetupのインスタンス取得
        /// </summary>
        private void SetButtonInstance()
        {
            this.button_StationSetup = this.button_Fourth;
        }

        /// <summary>
        /// 画像・下のメッセージを更新する
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // A Style other than Line or Curve leaves the panels, message and picture unchanged.
            switch (m_Data.Style)
            {
                case CornerStyle.Line:
                    SetBitmapAndMsg_Line();
                    break;

                case CornerStyle.Curve:
                    SetBitmapAndMsg_Curve();
                    break;
            }
        }

        private void SetBitmapAndMsg_Line()
        {
            // Shows the line panels and hides both curve panels; the curve method does the
            // reverse.
            VisibleLineCurvePane(true, false);

            switch (m_Data.LineStyle)
            {
                case CornerCutOffLineType.Length:
                    // Length and Perpendicular each take a single value, so the second label and
                    // box are hidden.
                    VisibleLinPrm1_2(false);
                    label_LineParam1.Text = Resources.CornerCutLength;
                    textBox_Mes.Text = Resources.MsgStakeOut_CornerCutLineLength;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCutLineLength);
                    break;

                case CornerCutOffLineType.Perpendicular:
                    VisibleLinPrm1_2(false);
                    label_LineParam1.Text = Resources.PerpendicularLineLength;
                    textBox_Mes.Text = Resources.MsgStakeOut_CornerCutLinePerpendicular;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCutLinePerpendicular);
                    break;

                case CornerCutOffLineType.PointDistance:
                    VisibleLinPrm1_2(true);
                    label_LineParam1.Text = Resources.PointDistance1;
                    label_LineParam2.Text = Resources.PointDistance2;
                    textBox_Mes.Text = Resources.MsgStakeOut_CornerCutLinePointDistance;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCutLinePointDistance);
                    break;
            }
            // Forces a repaint so the newly loaded image appears.
            pictureBox_Mes.Invalidate();
        }

        private void VisibleLineCurvePane(bool lineVisible, bool curveVisible)
        {
            panel_LineWay.Visible = lineVisible;
            panel_LineValInput.Visible = lineVisible;
            panel_CurveWay.Visible = curveVisible;
            panel_CurveValInput.Visible = curveVisible;
        }

        private void VisibleLinPrm1_2(bool value)
        {
            // The first label and box are always visible; the argument controls only the second
            // pair.
            label_LineParam1.Visible = true;
            cmbBox_LineParam1.Visible = true;
            label_LineParam2.Visible = value;
            cmbBox_LineParam2.Visible = value;
        }

        private void SetBitmapAndMsg_Curve()
        {
            // The curve input reuses label_CurveParam1 for either length or radius; the
            // division-count label is not changed here.
            VisibleLineCurvePane(false, true);

            switch (m_Data.CurveStyle)
            {
                case CornerCutOffCurveType.Length:
                    label_CurveParam1.Text = Resources.CornerCutLength;
                    textBox_Mes.Text = Resources.MsgStakeOut_CornerCutCurveLength;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCutCurveLength);
                    break;

                case CornerCutOffCurveType.Radius:
                    label_CurveParam1.Text = Resources.CircleRadius;
                    textBox_Mes.Text = Resources.MsgStakeOut_CornerCutCurveRadius;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.CornerCutCurveRadius);
                    break;
            }
            pictureBox_Mes.Invalidate();
        }

        /// <summary>
        /// 上下ボタンコンポーネントにアイコンをセット
        /// </summary>
        private void SetIconButton()
        {
            this.button_UpDiv.Icon = AppResources.LoadIcon(IconType.PlusFull);
            this.button_DownDiv.Icon = AppResources.LoadIcon(IconType.MinusFull);
        }


        #endregion


    }
}
