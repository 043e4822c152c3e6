using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The height page of the offset point, reached from OffsetLengthForm when 3D is chosen: the
    /// point's height is given either as a height difference (Height) or as a cross slope in
    /// percent over the offset width (Slope), as CogoOffsetPrmIO.SelectWayHeight keeps it. OK
    /// computes the offset point again with that height and goes on to the results.
    /// </summary>
    internal sealed class OffsetPrmSelectForm : BaseFormNextPrevPicture
    {
        #region フィールド
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private System.Windows.Forms.RadioButton radioButton_Height;
        private System.Windows.Forms.RadioButton radioButton_Slope;
        private System.Windows.Forms.Label label_Height;
        private System.Windows.Forms.Label label_Slope;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Height;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Slope;

        /// <summary>
        /// The offset calculation this page completes.
        /// </summary>
        CogoData m_Data;
        #endregion

        #region パブリック メソッド

        /// <summary>
        /// フォームのインスタンスを初期化します
        /// </summary>
        public OffsetPrmSelectForm(CogoData data)
        {
            m_Data = data;
            InitializeComponent();
        }
        #endregion

        #region デザイナ

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetPrmSelectForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_Height = new System.Windows.Forms.RadioButton();
            this.radioButton_Slope = new System.Windows.Forms.RadioButton();
            this.label_Height = new System.Windows.Forms.Label();
            this.label_Slope = new System.Windows.Forms.Label();
            this.comboBox_Height = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Slope = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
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
            this.panel_Top.Controls.Add(this.comboBox_Slope);
            this.panel_Top.Controls.Add(this.comboBox_Height);
            this.panel_Top.Controls.Add(this.label_Slope);
            this.panel_Top.Controls.Add(this.label_Height);
            this.panel_Top.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_Slope);
            this.groupBox.Controls.Add(this.radioButton_Height);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // radioButton_Height
            // 
            resources.ApplyResources(this.radioButton_Height, "radioButton_Height");
            this.radioButton_Height.Name = "radioButton_Height";
            this.radioButton_Height.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Slope
            // 
            resources.ApplyResources(this.radioButton_Slope, "radioButton_Slope");
            this.radioButton_Slope.Name = "radioButton_Slope";
            this.radioButton_Slope.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // label_Height
            // 
            resources.ApplyResources(this.label_Height, "label_Height");
            this.label_Height.Name = "label_Height";
            // 
            // label_Slope
            // 
            resources.ApplyResources(this.label_Slope, "label_Slope");
            this.label_Slope.Name = "label_Slope";
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Height, "comboBox_Height");
            this.comboBox_Height.Max = 999.99;
            this.comboBox_Height.Min = -999.99;
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.PlusMinus;
            // 
            // comboBox_Slope
            // 
            this.comboBox_Slope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slope.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Slope, "comboBox_Slope");
            this.comboBox_Slope.Max = 100;
            this.comboBox_Slope.Min = -100;
            this.comboBox_Slope.Name = "comboBox_Slope";
            this.comboBox_Slope.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Slope;
            this.comboBox_Slope.Unit = false;
            this.comboBox_Slope.UnitString = "%";
            // 
            // OffsetPrmSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calc;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_ofs";
            this.MenuItemEndVisible = true;
            this.Name = "OffsetPrmSelectForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Calc_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region イベント

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButton_CheckedChanged(sender, e);
        }

        private void button_Calc_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// 高低/勾配の切り替え: only the box of the chosen way is shown.
        /// </summary>
        private void Event_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetVisibleWay();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 計算: the height of the chosen way goes into the data, the offset point is computed
        /// again, the way and the values are kept for next time, and the results page follows.
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.OffsetHeight = HeightOfWay();

                comboBox_Height.WriteStack();
                comboBox_Slope.WriteStack();

                m_Data.CalcOffset();

                WriteReg();
                MoveToTheResultPage();
            }
            catch (BasicCalc2DException ex)
            {
                // As on the length page, the results page follows a calculation error too; it
                // shows that there is no result.
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
                MoveToTheResultPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 戻る: back to the length page.
        /// </summary>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページ終了通知
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                if (Cogo.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 描画
        /// </summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページ開始イベント: the values and the way last used are read each time the page
        /// shows.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                comboBox_Height.ReadStack(Cogo.StackHeight, (Distance)0.0);
                comboBox_Slope.ReadStack(Cogo.StackSlope, (Distance)0.0);

                CogoOffsetPrmIO prm = new CogoOffsetPrmIO();
                prm.Read();
                if (prm.SelectWayHeight == DefSelectWayHeight.Slope)
                {
                    radioButton_Slope.Checked = true;
                }
                else
                {
                    radioButton_Height.Checked = true;
                }
                SetVisibleWay();

                textBox_Mes.Text = Properties.Resources.Help_OffsetLength;
                textBox_Mes.SelectionStart = 0;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region private メソッド

        /// <summary>
        /// The height the offset point rises above the line's height at its foot: the height
        /// typed, or for a slope the offset width times the slope, so 2.5 m aside at 4 % gives
        /// 0.100 m. The width is taken without its side, so one slope rises the same to the left
        /// and to the right. An empty value counts as 0.
        /// </summary>
        private Distance HeightOfWay()
        {
            if (radioButton_Slope.Checked)
            {
                Distance slope = comboBox_Slope.Data;
                Distance width = m_Data.OffsetWidth;
                if (!slope.HasValue || !width.HasValue)
                {
                    return (Distance)0.0;
                }
                return (Distance)(Math.Abs(width) * slope / 100.0);
            }

            Distance height = comboBox_Height.Data;
            return height.HasValue ? height : (Distance)0.0;
        }

        private void SetVisibleWay()
        {
            bool slope = radioButton_Slope.Checked;
            label_Slope.Visible = slope;
            comboBox_Slope.Visible = slope;
            label_Height.Visible = !slope;
            comboBox_Height.Visible = !slope;
        }

        /// <summary>
        /// レジストリ書き込み: only the way is this page's; the other settings are written back
        /// as read.
        /// </summary>
        private void WriteReg()
        {
            CogoOffsetPrmIO io = new CogoOffsetPrmIO();
            io.Read();
            io.SelectWayHeight = radioButton_Slope.Checked ? DefSelectWayHeight.Slope : DefSelectWayHeight.Height;
            io.Write();
        }

        /// <summary>
        /// 結果画面に進みます
        /// </summary>
        private void MoveToTheResultPage()
        {
            for (int i = 0; i < PageManage.Count; i++)
            {
                if (PageManage[i] is CogoResultsForm)
                {
                    MoveToThePage(i);
                    return;
                }
            }
        }
        #endregion
    }
}
