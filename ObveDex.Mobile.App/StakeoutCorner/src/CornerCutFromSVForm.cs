/*
 * Lets the user measure three or four corner-cut points, then validates and calculates the corner
 * before moving on. Each point has a local raw measurement here and a matching shared slot in the
 * CornerCutData passed in. A point button pushes all local values into the shared slots and opens
 * that point's measure page, which is built on first use and bound to its slot; OnActivated pulls
 * non-empty shared values back when this screen returns. SetViewData turns the local values into
 * per-point status text and enables Next only when every required point is measured. Next hands
 * the measurements to the data object, checks for missing and duplicate coordinates, runs the
 * corner calculation and only then moves to page 1.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DataCenter;
using ObveDex.Mobile.TSMeasure;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed class CornerCutFromSVForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Holds the state shared with the measure pages and the calculation: point definition,
        /// corner style, station, point coordinates and the shared TSRawDataP1 to TSRawDataP4
        /// slots.
        /// </summary>
        private CornerCutData m_Data;
        /// <summary>
        /// Local measurement for each point, P1 to P4. A slot counts as measured when its
        /// SlopeDistance is not Distance.DataEmpty; these slots drive the status text and the OK
        /// button, and Next passes them to the calculation.
        /// </summary>
        private TSRawData m_tsRawDataP1 = new TSRawData();
        private TSRawData m_tsRawDataP2 = new TSRawData();
        private TSRawData m_tsRawDataP3 = new TSRawData();
        private TSRawData m_tsRawDataP4 = new TSRawData();
        /// <summary>
        /// One measure page per point. Each stays null until its point button is first pressed, and
        /// is then kept for later visits.
        /// </summary>
        private MeasureForm m_MeasureFormP1;
        private MeasureForm m_MeasureFormP2;
        private MeasureForm m_MeasureFormP3;
        private MeasureForm m_MeasureFormP4;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each point row has a label, a read-only text box showing whether that point is measured,
        /// and a button that opens its measure page.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_P2;
        private System.Windows.Forms.TextBox textBox_P1;
        private BaseButton button_P2;
        private BaseButton button_P1;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private System.Windows.Forms.TextBox textBox_P4;
        private System.Windows.Forms.TextBox textBox_P3;
        private System.Windows.Forms.Label label_P4;
        private BaseButton button_P4;
        private BaseButton button_P3;
        private System.Windows.Forms.Label label_P3;
        /// <summary>
        /// Radio pair that picks the 3- or 4-point definition; both sit in panel_Top, so checking
        /// one unchecks the other.
        /// </summary>
        private System.Windows.Forms.RadioButton radioBtn_4PtDef;
        private System.Windows.Forms.RadioButton radioBtn_3PtDef;
        /// <summary>
        /// The base form's OK button, which acts as Next on this screen (ButtonOKType is Next).
        /// </summary>
        private BaseButtonLap button_OK;

        /// <summary>
        /// This constructor leaves SetButtonInstance uncalled, so button_OK stays null here and
        /// SetViewData would fail if it ran on this instance.
        /// </summary>
        private CornerCutFromSVForm() 
        {
            InitializeComponent();

            // SetBitmapAndMsg below reads m_Data.Style, so m_Data has to exist before it runs.
            m_Data = new CornerCutData();
            SetBitmapAndMsg();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">コーナーカットの計算に使用するデータを保持するクラス。</param>
        public CornerCutFromSVForm(CornerCutData data)
		{
            try
            {
                // データ保持クラスの保存
                m_Data = data;

                InitializeComponent();
                // button_OK must be set before any SetViewData call, because that method enables
                // and disables it.
                this.SetButtonInstance();
                // 3点定義をデフォルトとする
                radioBtn_3PtDef.Checked = true;
                // InitializeComponent already checks this radio button, so the assignment above
                // does not change its value and raises no CheckedChanged. The definition is
                // therefore stored in m_Data directly here.
                m_Data.PointNumDefinition = PointNumDefinition.Point3Definition;
            }
            catch (Exception ex)
            {
                // Construction errors are shown to the user instead of being thrown, so the form
                // can still exist partly built.
                ExceptionMessage.Show(ex);
            }
		}

        /// <summary>
        /// 使用しているリソースをクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose; with disposing false, control
            // goes straight to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the point rows and radio buttons inside panel_Top and applies text, layout and
        /// images from the form's resources. It also routes the base form's OK click to Next and
        /// its Cancel click to Prev, and sets this screen's HelpContents key.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutFromSVForm));
            this.label_P1 = new System.Windows.Forms.Label();
            this.label_P2 = new System.Windows.Forms.Label();
            this.button_P1 = new BaseButton();
            this.button_P2 = new BaseButton();
            this.textBox_P1 = new System.Windows.Forms.TextBox();
            this.textBox_P2 = new System.Windows.Forms.TextBox();
            this.textBox_P4 = new System.Windows.Forms.TextBox();
            this.textBox_P3 = new System.Windows.Forms.TextBox();
            this.label_P4 = new System.Windows.Forms.Label();
            this.button_P4 = new BaseButton();
            this.button_P3 = new BaseButton();
            this.label_P3 = new System.Windows.Forms.Label();
            this.radioBtn_4PtDef = new System.Windows.Forms.RadioButton();
            this.radioBtn_3PtDef = new System.Windows.Forms.RadioButton();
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
            this.panel_Top.Controls.Add(this.textBox_P1);
            this.panel_Top.Controls.Add(this.button_P1);
            this.panel_Top.Controls.Add(this.radioBtn_4PtDef);
            this.panel_Top.Controls.Add(this.textBox_P4);
            this.panel_Top.Controls.Add(this.radioBtn_3PtDef);
            this.panel_Top.Controls.Add(this.textBox_P3);
            this.panel_Top.Controls.Add(this.label_P4);
            this.panel_Top.Controls.Add(this.button_P4);
            this.panel_Top.Controls.Add(this.button_P3);
            this.panel_Top.Controls.Add(this.label_P3);
            this.panel_Top.Controls.Add(this.textBox_P2);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.button_P2);
            this.panel_Top.Controls.Add(this.label_P1);
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // button_P1
            // 
            this.button_P1.ButtonType = ButtonType.Normal;
            this.button_P1.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_P1, "button_P1");
            this.button_P1.Name = "button_P1";
            this.button_P1.Click += new System.EventHandler(this.button_P1_Click);
            // 
            // button_P2
            // 
            this.button_P2.ButtonType = ButtonType.Normal;
            this.button_P2.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_P2, "button_P2");
            this.button_P2.Name = "button_P2";
            this.button_P2.Click += new System.EventHandler(this.button_P2_Click);
            // 
            // textBox_P1
            // 
            this.textBox_P1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_P1, "textBox_P1");
            this.textBox_P1.Name = "textBox_P1";
            this.textBox_P1.ReadOnly = true;
            // 
            // textBox_P2
            // 
            this.textBox_P2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_P2, "textBox_P2");
            this.textBox_P2.Name = "textBox_P2";
            this.textBox_P2.ReadOnly = true;
            // 
            // textBox_P4
            // 
            this.textBox_P4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_P4, "textBox_P4");
            this.textBox_P4.Name = "textBox_P4";
            this.textBox_P4.ReadOnly = true;
            // 
            // textBox_P3
            // 
            this.textBox_P3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_P3, "textBox_P3");
            this.textBox_P3.Name = "textBox_P3";
            this.textBox_P3.ReadOnly = true;
            // 
            // label_P4
            // 
            resources.ApplyResources(this.label_P4, "label_P4");
            this.label_P4.Name = "label_P4";
            // 
            // button_P4
            // 
            this.button_P4.ButtonType = ButtonType.Normal;
            this.button_P4.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_P4, "button_P4");
            this.button_P4.Name = "button_P4";
            this.button_P4.Click += new System.EventHandler(this.button_P4_Click);
            // 
            // button_P3
            // 
            this.button_P3.ButtonType = ButtonType.Normal;
            this.button_P3.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_P3, "button_P3");
            this.button_P3.Name = "button_P3";
            this.button_P3.Click += new System.EventHandler(this.button_P3_Click);
            // 
            // label_P3
            // 
            resources.ApplyResources(this.label_P3, "label_P3");
            this.label_P3.Name = "label_P3";
            // 
            // radioBtn_4PtDef
            // 
            resources.ApplyResources(this.radioBtn_4PtDef, "radioBtn_4PtDef");
            this.radioBtn_4PtDef.Name = "radioBtn_4PtDef";
            this.radioBtn_4PtDef.TabStop = false;
            this.radioBtn_4PtDef.CheckedChanged += new System.EventHandler(this.radioBtn_4PtDef_CheckedChanged);
            // 
            // radioBtn_3PtDef
            // 
            this.radioBtn_3PtDef.Checked = true;
            resources.ApplyResources(this.radioBtn_3PtDef, "radioBtn_3PtDef");
            this.radioBtn_3PtDef.Name = "radioBtn_3PtDef";
            this.radioBtn_3PtDef.TabStop = false;
            this.radioBtn_3PtDef.CheckedChanged += new System.EventHandler(this.radioBtn_3PtDef_CheckedChanged);
            // 
            // CornerCutFromSVForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_cnr_selpt";
            this.MenuItemEndVisible = true;
            this.Name = "CornerCutFromSVForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// ボタンインスタンスの設定
        /// </summary>
        private void SetButtonInstance()
        {
            button_OK = this.ButtonOK;
        }

        /// <summary>
        /// Every designer-wired handler below only forwards to an Event_ method, which holds the
        /// logic and its exception handling.
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        private void button_P1_Click(object sender, EventArgs e)
        {
            Event_ButtonP1_Click(sender, e);
        }

        private void button_P2_Click(object sender, EventArgs e)
        {
            Event_ButtonP2_Click(sender, e);
        }

        private void button_P3_Click(object sender, EventArgs e)
        {
            Event_ButtonP3_Click(sender, e);
        }

        private void button_P4_Click(object sender, EventArgs e)
        {
            Event_ButtonP4_Click(sender, e);
        }

        private void radioBtn_3PtDef_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioBtn3PtDef_CheckedChanged(sender, e);
        }

        private void radioBtn_4PtDef_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioBtn4PtDef_CheckedChanged(sender, e);
        }

        #region　ボタンイベント ************************************************************

        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            // m_Data gets all four local measurements first, because the checks that follow read
            // m_Data.CoordP1 to CoordP4. P4 is passed even in the 3-point definition, where
            // CheckInputCoord and CheckSameCoord do not look at it.
            try
            {
                // 角直結果の導出
                m_Data.CalcMsrPoints(m_tsRawDataP1, m_tsRawDataP2, m_tsRawDataP3,
                    m_tsRawDataP4);

                // 座標のチェック
                if (!this.CheckInputCoord())
                {
                    return;
                }

                // 座標の重複チェック
                if (!this.CheckSameCoord())
                {
                    return;
                }

                // 画面切り替え前に角直計算結果を導出
                if (!this.CalcStakeOutCorner())
                {
                    return;
                }
                // The move to the result page happens only after the input, duplicate and
                // calculation checks all succeed; any failure returns and leaves the user on this
                // screen.
                this.MoveToThePage(1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標が入力されているかチェック
        /// </summary>
        private bool CheckInputCoord()
        {
            // Points are checked in the order P1, P2, P3, each against the station. The first
            // failure focuses its text box and ends the check. Example: if P2 fails, textBox_P2
            // gets focus and P3 is never examined.
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP1,m_Data.Station))
            {
                textBox_P1.Focus();
                return false;
            }
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP2,m_Data.Station))
            {
                textBox_P2.Focus();
                return false;
            }
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP3,m_Data.Station))
            {
                textBox_P3.Focus();
                return false;
            }
            // P4 is checked only in the 4-point definition. In 3-point mode its coordinate is
            // ignored even if it was measured.
            if (m_Data.PointNumDefinition == PointNumDefinition.Point4Definition)
            {
                if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP4, m_Data.Station))
                {
                    textBox_P4.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 入力座標重複チェック
        /// </summary>
        private bool CheckSameCoord()
        {
            if (m_Data.PointNumDefinition == PointNumDefinition.Point3Definition)
            {
                // With three points, any two equal in plan position makes the definition unusable,
                // so every pair is compared. Equals2D ignores height, so points differing only in
                // elevation still count as duplicates.
                if (m_Data.CoordP1.Coordinate.Equals2D(m_Data.CoordP2.Coordinate)||
                    m_Data.CoordP1.Coordinate.Equals2D(m_Data.CoordP3.Coordinate)||
                    m_Data.CoordP2.Coordinate.Equals2D(m_Data.CoordP3.Coordinate))
                {
                    // Example: P1=(10,20), P2=(30,20), P3=(10,20) fails the second test; the
                    // warning is shown and Next stays on this screen.
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                // With four points, the points form two pairs that each define a line. The
                // definition is rejected only when both pairs coincide with each other in some
                // pairing (P1=P3 and P2=P4, P1=P4 and P2=P3, or P1=P2 and P3=P4). A single shared
                // point passes here and is left to CalcStakeOutCorner to judge.
                if (m_Data.CoordP1.Coordinate.Equals2D(m_Data.CoordP3.Coordinate) && 
                    m_Data.CoordP2.Coordinate.Equals2D(m_Data.CoordP4.Coordinate))
                {
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);
                    return false;
                }
                else if (m_Data.CoordP1.Coordinate.Equals2D(m_Data.CoordP4.Coordinate) &&
                    m_Data.CoordP2.Coordinate.Equals2D(m_Data.CoordP3.Coordinate))
                {
                    // Reached for example with P1=(0,0), P2=(5,0), P3=(5,0), P4=(0,0), where the
                    // second pair is the first pair in reverse order.
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);
                    return false;
                }
                else if (m_Data.CoordP1.Coordinate.Equals2D(m_Data.CoordP2.Coordinate) &&
                    m_Data.CoordP3.Coordinate.Equals2D(m_Data.CoordP4.Coordinate))
                {
                    MesBox.Show(Properties.Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 角直計算
        /// </summary>
        /// <returns>true:正常、false：異常</returns>
        private bool CalcStakeOutCorner()
        {
            // Each non-success status maps to a warning message. Unknown statuses fall back to the
            // invalid-coordinate message, so a new status never passes silently.
            BasicCalc2D.Status ret = m_Data.CalcStakeOutCorner();

            if (ret == BasicCalc2D.Status.Normally)
            {
                return true;
            }

            string strMessage;
            switch (ret)
            {
                // This status can come from the calculation even after CheckSameCoord passed. It
                // reuses the pre-check's message, so both paths report a duplicate the same way.
                case BasicCalc2D.Status.TheSameCoords:
                    strMessage = Properties.Resources.MsgErrorSameCoord;
                    break;
                case BasicCalc2D.Status.NoCrossingPoint:
                    strMessage = Properties.Resources.MsgErrorNotCrossPt;
                    break;
                case BasicCalc2D.Status.InvalidCoordinates:
                    strMessage = Properties.Resources.MsgErrorInvalidCoord;
                    break;
                case BasicCalc2D.Status.PointArrayOrderInvalidity:
                    strMessage = Properties.Resources.MsgErrorPointArrayOrder;
                    break;
                default:
                    strMessage = Properties.Resources.MsgErrorInvalidCoord;
                    break;
            }

            MesBox.Show(strMessage, MessageBoxIcon.Warning);
            return false;
        }

        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Going back closes only this screen; measurements already copied into m_Data stay
                // there.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Every point button copies all four local measurements, not only its own, before opening
        /// its page. The P2 to P4 handlers below follow the same two steps.
        /// </summary>
        private void Event_ButtonP1_Click(object sender, EventArgs e)
        {
            try
            {
                // データコピー
                CopyTSRawData();

                MoveToThe_MeasureP1Page();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonP2_Click(object sender, EventArgs e)
        {
            try
            {
                // データコピー
                CopyTSRawData();

                MoveToThe_MeasureP2Page();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonP3_Click(object sender, EventArgs e)
        {
            try
            {
                // データコピー
                CopyTSRawData();

                MoveToThe_MeasureP3Page();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonP4_Click(object sender, EventArgs e)
        {
            try
            {
                // データコピー
                CopyTSRawData();

                MoveToThe_MeasureP4Page();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The local measurements are pushed into m_Data before opening a measure page, so m_Data
        /// holds the latest values of all four points while the measure page is shown. OnActivated
        /// copies them back when this screen returns.
        /// </summary>
        private void CopyTSRawData()
        {
            // The copy here has no empty check, unlike the one in OnActivated, so each shared slot
            // takes whatever its local slot holds.
            m_Data.TSRawDataP1.Copy(m_tsRawDataP1);
            m_Data.TSRawDataP2.Copy(m_tsRawDataP2);
            m_Data.TSRawDataP3.Copy(m_tsRawDataP3);
            m_Data.TSRawDataP4.Copy(m_tsRawDataP4);
        }



        /// <summary>
        /// P1座標観測画面へ移動
        /// </summary>
        private void MoveToThe_MeasureP1Page()
        {
            // Each measure page is created once and reused on later visits. Its handlers are
            // attached only at creation, so they are never subscribed twice. The page writes into
            // m_Data.TSRawDataPn, which OnActivated copies into this form's m_tsRawDataPn, so a
            // new measurement shows up here on return.
            if (m_MeasureFormP1 == null)
            {
                // The page is bound to the m_Data.TSRawDataP1 object itself, the slot that
                // CopyTSRawData fills just before this call and OnActivated reads on return.
                m_MeasureFormP1 = new MeasureForm(m_Data.DataCenter,m_Data.TSRawDataP1);
                // The page's DataHAReset, CheckStationSetupDone and CheckTSRawData callbacks are
                // answered by m_Data's methods of the same names, so all four pages share one set
                // of handlers.
                m_MeasureFormP1.DataHAReset += new MeasureForm.DataHAResetDelegate(m_Data.DataHAReset);
                m_MeasureFormP1.CheckStationSetupDone += new MeasureForm.CheckStationSetupDoneDelegate(m_Data.CheckStationSetupDone);
                m_MeasureFormP1.CheckTSRawData += m_Data.CheckTSRawData;
                

                // The measure page takes this screen's title so the user still sees which task is
                // running.
                m_MeasureFormP1.Text = this.Text;
                // The page is added once, at creation; later visits only move to it.
                this.Add(m_MeasureFormP1);
            }

            this.MoveToThePage(m_MeasureFormP1);
        }

        /// <summary>
        /// P2座標観測画面へ移動
        /// </summary>
        private void MoveToThe_MeasureP2Page()
        {
            // Same pattern as P1, bound to TSRawDataP2 and m_MeasureFormP2. A change to one of
            // these four methods normally needs the same change in the other three.
            if (m_MeasureFormP2 == null)
            {
                m_MeasureFormP2 = new MeasureForm(m_Data.DataCenter,m_Data.TSRawDataP2);
                m_MeasureFormP2.DataHAReset += new MeasureForm.DataHAResetDelegate(m_Data.DataHAReset);
                m_MeasureFormP2.CheckStationSetupDone += new MeasureForm.CheckStationSetupDoneDelegate(m_Data.CheckStationSetupDone);
                m_MeasureFormP2.CheckTSRawData += m_Data.CheckTSRawData;

                m_MeasureFormP2.Text = this.Text;
                this.Add(m_MeasureFormP2);
            }

            this.MoveToThePage(m_MeasureFormP2);
        }

        /// <summary>
        /// P3座標観測画面へ移動
        /// </summary>
        private void MoveToThe_MeasureP3Page()
        {
            if (m_MeasureFormP3 == null)
            {
                // The page writes into m_Data.TSRawDataP3, the slot that OnActivated reads back
                // into m_tsRawDataP3.
                m_MeasureFormP3 = new MeasureForm(m_Data.DataCenter,m_Data.TSRawDataP3);
                m_MeasureFormP3.DataHAReset += new MeasureForm.DataHAResetDelegate(m_Data.DataHAReset);
                m_MeasureFormP3.CheckStationSetupDone += new MeasureForm.CheckStationSetupDoneDelegate(m_Data.CheckStationSetupDone);
                m_MeasureFormP3.CheckTSRawData += m_Data.CheckTSRawData;

                m_MeasureFormP3.Text = this.Text;
                this.Add(m_MeasureFormP3);
            }

            this.MoveToThePage(m_MeasureFormP3);
        }

        /// <summary>
        /// P4座標観測画面へ移動
        /// </summary>
        private void MoveToThe_MeasureP4Page()
        {
            if (m_MeasureFormP4 == null)
            {
                // After SetBitmapAndMsg has run in the 3-point definition, button_P4 is hidden, so
                // this page is reached from the 4-point definition.
                m_MeasureFormP4 = new MeasureForm(m_Data.DataCenter,m_Data.TSRawDataP4);
                m_MeasureFormP4.DataHAReset += new MeasureForm.DataHAResetDelegate(m_Data.DataHAReset);
                m_MeasureFormP4.CheckStationSetupDone += new MeasureForm.CheckStationSetupDoneDelegate(m_Data.CheckStationSetupDone);
                m_MeasureFormP4.CheckTSRawData += m_Data.CheckTSRawData;

                m_MeasureFormP4.Text = this.Text;
                this.Add(m_MeasureFormP4);
            }

            this.MoveToThePage(m_MeasureFormP4);
        }

        #endregion

        #region　チェックボックスイベント ************************************************************

        /// <summary>
        /// Changing the selection raises CheckedChanged on both radio buttons. The one that became
        /// unchecked returns early, so the refresh runs once per switch.
        /// </summary>
        private void Event_RadioBtn3PtDef_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // 3点定義
                if (!radioBtn_3PtDef.Checked)
                {
                    return;
                }
                // The definition is stored before the refresh, because the Next checks read
                // m_Data.PointNumDefinition while the display methods read the radio buttons.
                m_Data.PointNumDefinition = 
                    PointNumDefinition.Point3Definition;
                SetBitmapAndMsg();
                this.SetViewData();

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void Event_RadioBtn4PtDef_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // 4点定義
                if (!radioBtn_4PtDef.Checked)
                {
                    return;
                }
                // Example: with P1 to P3 measured and P4 empty, choosing 4 points here makes
                // SetViewData disable OK until P4 is measured.
                m_Data.PointNumDefinition = 
                    PointNumDefinition.Point4Definition;
                SetBitmapAndMsg();
                this.SetViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region　　内部関数 ************************************************************

        /// <summary>
        /// アクティブになった時のイベント処理
        /// </summary>
        protected override void OnActivated()
        {
            // Runs on every activation, including the return from a measure page, so this is where
            // new measurements reach the local slots and the display.
            try
            {
                base.OnActivated();

                // 座標のクリア
                if (m_Data.ClearObservedCoord)
                {
                    m_tsRawDataP1.Empty();
                    m_tsRawDataP2.Empty();
                    m_tsRawDataP3.Empty();
                    m_tsRawDataP4.Empty();
                    // Resetting the flag limits the wipe to one activation per request.
                    m_Data.ClearObservedCoord = false;
                }

                // Shared data overwrites the local copy only when it holds a measurement; an empty
                // shared slot never wipes a point measured on this screen.
                if (m_Data.TSRawDataP1.SlopeDistance != Distance.DataEmpty)
                {
                    // Example: after P2 is measured on its page, m_Data.TSRawDataP2 has a slope
                    // distance, so it replaces m_tsRawDataP2 and P2 then shows as completed.
                    m_tsRawDataP1.Copy(m_Data.TSRawDataP1);
                }
                if (m_Data.TSRawDataP2.SlopeDistance != Distance.DataEmpty)
                {
                    m_tsRawDataP2.Copy(m_Data.TSRawDataP2);
                }
                if (m_Data.TSRawDataP3.SlopeDistance != Distance.DataEmpty)
                {
                    m_tsRawDataP3.Copy(m_Data.TSRawDataP3);
                }
                if (m_Data.TSRawDataP4.SlopeDistance != Distance.DataEmpty)
                {
                    m_tsRawDataP4.Copy(m_Data.TSRawDataP4);
                }
                
                // SetViewData runs before SetBitmapAndMsg; both read the radio buttons, so the
                // order only affects which controls are refreshed first.
                this.SetViewData();

                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// テキストボックスにデータ表示
        /// </summary>
        private void SetViewData()
        {
            // Each text box shows only whether its point is measured, not the measured values.
            if (m_tsRawDataP1.SlopeDistance != Distance.DataEmpty)
            {
                textBox_P1.Text = AppResources.ComboBox_MeasureCompleted;
            }
            else
            {
                textBox_P1.Text = AppResources.ComboBox_MSRNotFinished;
            }

            if (m_tsRawDataP2.SlopeDistance != Distance.DataEmpty)
            {
                textBox_P2.Text = AppResources.ComboBox_MeasureCompleted;
            }
            else
            {
                textBox_P2.Text = AppResources.ComboBox_MSRNotFinished;
            }

            if (m_tsRawDataP3.SlopeDistance != Distance.DataEmpty)
            {
                textBox_P3.Text = AppResources.ComboBox_MeasureCompleted;
            }
            else
            {
                textBox_P3.Text = AppResources.ComboBox_MSRNotFinished;
            }

            // P4's text is set even in the 3-point definition, where its row is hidden, so the
            // text is current when the row reappears.
            if (m_tsRawDataP4.SlopeDistance != Distance.DataEmpty)
            {
                textBox_P4.Text = AppResources.ComboBox_MeasureCompleted;
            }
            else
            {
                textBox_P4.Text = AppResources.ComboBox_MSRNotFinished;
            }

            // OK stays disabled until P1–P3 are measured, plus P4 only when the 4-point definition
            // is chosen; a measurement counts as present when its slope distance is not
            // Distance.DataEmpty. Next then re-validates coordinates, so enabling here is a gate
            // for the user, not the only check.
            if (m_tsRawDataP1.SlopeDistance != Distance.DataEmpty 
                && m_tsRawDataP2.SlopeDistance != Distance.DataEmpty
                && m_tsRawDataP3.SlopeDistance != Distance.DataEmpty 
                && (radioBtn_3PtDef.Checked || m_tsRawDataP4.SlopeDistance != Distance.DataEmpty))
            {
                // Example: in 3-point mode with P1 to P3 measured, OK is enabled whatever P4
                // holds; in 4-point mode with P4 empty, the else branch disables it.
                button_OK.Enabled = true;
            }
            else
            {
                button_OK.Enabled = false;
            }

            // Scrolling the guide text back to the start keeps its beginning in view after the
            // text changes.
            textBox_Mes.SelectionStart = 0;

        }
        

        /// <summary>
        /// メッセージ部するビットマップとメッセージを設定する。
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // The P4 row is shown only for the 4-point definition. Its stored measurement is kept
            // while hidden, so switching back restores it.
            label_P4.Visible = radioBtn_4PtDef.Checked;
            textBox_P4.Visible = radioBtn_4PtDef.Checked;
            button_P4.Visible = radioBtn_4PtDef.Checked;

            // Any style other than Line gets the curve picture and text. The bitmap depends on
            // both the style and the point count.
            if (m_Data.Style==CornerStyle.Line)
            {
                // The point count here comes from the radio button, not from
                // m_Data.PointNumDefinition; the radio handlers keep the two in step.
                if (radioBtn_3PtDef.Checked)
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutLine3pt;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.StakeOutCornerCutLine_3pt);
                }
                else
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutLine4pt;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.StakeOutCornerCutLine_4pt);
                }
            }
            else
            {
                if (radioBtn_3PtDef.Checked)
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutCurve3pt;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.StakeOutCornerCutCurve_3pt);
                }
                else
                {
                    textBox_Mes.Text = Properties.Resources.MsgStakeOut_CornerCutCurve4pt;
                    pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.StakeOutCornerCutCurve_4pt);
                }
            }
            // Invalidate asks the picture box to repaint so the new image is shown.
            pictureBox_Mes.Invalidate();
        }

     	/// <summary>
		/// アプリケーション終了
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e) 
		{
			try
			{
				// Only a Yes answer closes everything; any other answer leaves the screen open.
				DialogResult ret = MesBox.Show(
                    Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question);
				
				if (ret == DialogResult.Yes)
				{
					// アプリケーションの終了
                    CloseAll(true);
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
