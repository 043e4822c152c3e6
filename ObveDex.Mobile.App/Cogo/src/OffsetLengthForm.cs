/*
 * Collects offset length, width, side and reference point on one page of a multi-page coordinate
 * calculation, runs the offset calculation on the shared CogoData and moves on. On page load it
 * restores the length and width history and reads the saved parameters through CogoOffsetPrmIO. It
 * enables the reference-point choice and the 3D and P1-height options only where the input points
 * allow them. On Calc it copies the entries into m_Data, makes the width negative for the left
 * side, saves the history, calls CalcOffset, stores the parameters and moves to the next page.
 * With 3D it goes to an elevation-selection page, which is created once on first use; otherwise it
 * goes to page 2. A BasicCalc2DException is shown as an error, but the page still moves on.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// リモートライン計算入力部
    /// </summary>
    internal sealed class OffsetLengthForm : BaseFormNextPrevPicture
    {
        #region フィールド
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_RefPoint;
        private System.Windows.Forms.Label label_Length;
        private System.Windows.Forms.Label label_Width;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_RefPoint;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Width;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;
        private ObveDex.Mobile.UIParts.BaseButton button_Width;
        private System.Windows.Forms.CheckBox checkBox_3D;
        private System.Windows.Forms.CheckBox checkBox_P1Const;

        /// <summary>
        /// Shared calculation data, filled by the OK handler, read by the setup methods and drawn
        /// through CogoDraw in OnPaintDraw.
        /// </summary>
        CogoData m_Data;

        /// <summary>
        /// Created on the first 3D move and added to the page set only once, so later moves reuse
        /// the same page.
        /// </summary>
        OffsetPrmSelectForm m_PrmSelectForm;

        //方向 true：右方向, false：左方向
        bool m_Direction = true;
        #endregion

        #region パブリック メソッド

        /// <summary>
        /// フォームのインスタンスを初期化します
        /// </summary>
        private OffsetLengthForm()
        {
            InitializeComponent();

            //Alt+F4で落とした時のために保持しておく
            m_Data = new CogoData();
            m_Data.CogoType = CogoType.Offset;
        }

        /// <summary>
        /// フォームのインスタンスを初期化します
        /// </summary>
        public OffsetLengthForm(CogoData data)
        {
            m_Data = data;
            InitializeComponent();
        }
        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetLengthForm));
            this.label_RefPoint = new System.Windows.Forms.Label();
            this.label_Length = new System.Windows.Forms.Label();
            this.label_Width = new System.Windows.Forms.Label();
            this.comboBox_RefPoint = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Width = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.button_Width = new ObveDex.Mobile.UIParts.BaseButton();
            this.checkBox_3D = new System.Windows.Forms.CheckBox();
            this.checkBox_P1Const = new System.Windows.Forms.CheckBox();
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
            this.panel_Top.Controls.Add(this.checkBox_P1Const);
            this.panel_Top.Controls.Add(this.checkBox_3D);
            this.panel_Top.Controls.Add(this.button_Width);
            this.panel_Top.Controls.Add(this.comboBox_Width);
            this.panel_Top.Controls.Add(this.comboBox_Length);
            this.panel_Top.Controls.Add(this.comboBox_RefPoint);
            this.panel_Top.Controls.Add(this.label_Width);
            this.panel_Top.Controls.Add(this.label_Length);
            this.panel_Top.Controls.Add(this.label_RefPoint);
            // 
            // label_RefPoint
            // 
            resources.ApplyResources(this.label_RefPoint, "label_RefPoint");
            this.label_RefPoint.Name = "label_RefPoint";
            // 
            // label_Length
            // 
            resources.ApplyResources(this.label_Length, "label_Length");
            this.label_Length.Name = "label_Length";
            // 
            // label_Width
            // 
            resources.ApplyResources(this.label_Width, "label_Width");
            this.label_Width.Name = "label_Width";
            // 
            // comboBox_RefPoint
            // 
            this.comboBox_RefPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RefPoint.Items.Add(resources.GetString("comboBox_RefPoint.Items"));
            this.comboBox_RefPoint.Items.Add(resources.GetString("comboBox_RefPoint.Items1"));
            resources.ApplyResources(this.comboBox_RefPoint, "comboBox_RefPoint");
            this.comboBox_RefPoint.Name = "comboBox_RefPoint";
            this.comboBox_RefPoint.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_RefPoint.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Length, "comboBox_Length");
            this.comboBox_Length.Max = 9999.99;
            this.comboBox_Length.Min = -9999.99;
            this.comboBox_Length.Name = "comboBox_Length";
            this.comboBox_Length.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Distance;
            // 
            // comboBox_Width
            // 
            this.comboBox_Width.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Width.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Width, "comboBox_Width");
            this.comboBox_Width.Max = 9999.99;
            this.comboBox_Width.Min = 0D;
            this.comboBox_Width.Name = "comboBox_Width";
            this.comboBox_Width.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Distance;
            // 
            // button_Width
            // 
            this.button_Width.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Width.Icon_Disable = null;
            this.button_Width.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Width, "button_Width");
            this.button_Width.Name = "button_Width";
            this.button_Width.Click += new System.EventHandler(this.button_Width_Click);
            // 
            // checkBox_3D
            // 
            resources.ApplyResources(this.checkBox_3D, "checkBox_3D");
            this.checkBox_3D.Name = "checkBox_3D";
            this.checkBox_3D.CheckStateChanged += new System.EventHandler(this.checkBox_3D_CheckStateChanged);
            // 
            // checkBox_P1Const
            // 
            resources.ApplyResources(this.checkBox_P1Const, "checkBox_P1Const");
            this.checkBox_P1Const.Name = "checkBox_P1Const";
            // 
            // OffsetLengthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calc;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_ofs";
            this.MenuItemEndVisible = true;
            this.Name = "OffsetLengthForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Calc_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region プライベート メソッド

        private void button_Width_Click(object sender, EventArgs e)
        {
            Event_ButtonWidth_Click(sender, e);
        }
        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void button_Calc_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void checkBox_3D_CheckStateChanged(object sender, EventArgs e)
        {
            Event_CheckBox3D_CheckStateChanged(sender, e);
        }

        /// <summary>
        /// 方向ボタンクリック
        /// </summary>
        private void Event_ButtonWidth_Click(object sender, EventArgs e)
        {
            try
            {
                //変数切り替え
                m_Direction = !m_Direction;
                // Updates the button label on every toggle so that it always matches m_Direction.
                SetButton_WithText(m_Direction);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 方向ボタンの文字を切り替えます
        /// </summary>
        private void SetButton_WithText(bool direction)
        {
            // true shows the right label and false shows the left label.
            button_Width.Text = direction ? AppResources.ButtonLabel_Right : AppResources.ButtonLabel_Left;
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.OffsetLength = comboBox_Length.Data;
                m_Data.OffsetWidth = comboBox_Width.Data;
                // The width box allows only values from 0 upward, and the sign comes from the
                // direction button: for example, 2.5 entered with Left selected is stored as -2.5.
                if (!m_Direction) m_Data.OffsetWidth = -1d * m_Data.OffsetWidth;
                m_Data.OffsetHeight = Distance.DataEmpty;//３次元は使用しない
                // Index 1 maps to true and index 0 to false; WriteReg and SetComboBox_RefPoint use
                // the same mapping.
                m_Data.SelectWayRefPoint = comboBox_RefPoint.SelectedIndex == 1 ? true : false;
                // A disabled P1 box always gives false, whatever its checked state.
                m_Data.P1HeightConst = checkBox_P1Const.Enabled ? checkBox_P1Const.Checked : false;

                //スタックに保存
                comboBox_Length.WriteStack();
                comboBox_Width.WriteStack();

                // CalcOffset runs before WriteReg, so if it throws a BasicCalc2DException the
                // parameters are not saved, although the stacks already have been.
                m_Data.CalcOffset();

                WriteReg();
                MoveToTheNext_ResultPage();
            }
            catch (BasicCalc2DException ex)
            {
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
                // After the error message the flow still moves on, choosing the next page by the
                // same 3D rule.
                MoveToTheNext_ResultPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 結果画面に進みます
        /// </summary>
        private void MoveToTheNext_ResultPage()
        {
            //入力が有効で三次元なら、高さ指定に進みます
            if (checkBox_3D.Enabled == true && checkBox_3D.Checked == true)
            {
                // Both conditions are needed: SetCheckBox_3D unchecks and disables the box when
                // the points lack 3D data.
                MoveToTheSelectPage();
            }
            else
            {
                // Without usable 3D, goes straight to page index 2.
                MoveToThePage(2);
            }
        }

        /// <summary>
        /// 高さ指定画面に進みます
        /// </summary>
        private void MoveToTheSelectPage()
        {
            // Lazy creation keeps a single elevation-selection page bound to the same m_Data.
            if (m_PrmSelectForm == null)
            {
                m_PrmSelectForm = new OffsetPrmSelectForm(m_Data);
                Add(m_PrmSelectForm);
            }
            MoveToThePage(m_PrmSelectForm);
        }

        /// <summary>
        /// レジストリ書き込み
        /// </summary>
        private void WriteReg()
        {
            CogoOffsetPrmIO io = new CogoOffsetPrmIO();
            // The stored parameters are read first, so any values not assigned below keep their
            // saved contents when Write runs.
            io.Read();

            io.Dimention = checkBox_3D.Checked ? Dimention._3D : Dimention._2D;
            io.Direction = m_Direction;
            io.SelectWayRefPoint = comboBox_RefPoint.SelectedIndex == 1 ? true : false;
            // Unlike the OK handler, this saves the raw checked state even if the box is disabled.
            io.P1HeightConst = checkBox_P1Const.Checked;

            io.Write();
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                //Selfである自分を閉じる
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 3Dチェックボックス
        /// </summary>
        private void Event_CheckBox3D_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ButtonOKType okType = checkBox_3D.Checked ?
                    ButtonOKType.MovePage : ButtonOKType.Calc;
                // With 3D checked, the OK button becomes a move-page button; otherwise it stays a
                // calculate button.
                ButtonOKType = okType;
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
                //Dialogメッセージ呼び出し
                if (Cogo.AskEndModule())
                {
                    // Every page is closed only when AskEndModule returns true; otherwise the page
                    // stays open.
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
                // Draws the current state of m_Data, including values set by the last calculation.
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページ開始イベント
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // History is loaded before the parameters are read; the reference-point box is
                // then set before the 3D and direction settings.
                ReadStack();
                
                SetBitmapAndMsg();

                CogoOffsetPrmIO prm = new CogoOffsetPrmIO();
                prm.Read();

                SetComboBox_RefPoint(prm);

                SetCheckBox_3D(prm);

                SetButton_Direction(prm);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 初期ロード時のスタックの読み込み
        /// </summary>
        private void ReadStack()
        {
            comboBox_Length.ReadStack(Cogo.StackLength, 5.0);
            comboBox_Width.ReadStack(Cogo.StackWidth, 0.0);
        }

        /// <summary>
        /// イラストとメッセージの設定
        /// </summary>
        private void SetBitmapAndMsg()
        {
            Text = Properties.Resources.View_Title_Offset;

            textBox_Mes.Text = Properties.Resources.Help_OffsetLength;
            textBox_Mes.SelectionStart = 0;
        }

        private void SetComboBox_RefPoint(CogoOffsetPrmIO prm)
        {
            // A selection already made is kept, and the saved parameter only fills an empty
            // selection, for example the first time the page loads.
            if (comboBox_RefPoint.SelectedIndex == -1)
            {
                comboBox_RefPoint.SelectedIndex = prm.SelectWayRefPoint == false ? 0 : 1;
            }

            bool coordinateWay = m_Data.CogoWay1 == CogoWay.Coordinate ? true : false;

            // The reference point can only be chosen for a line through two points; the other way
            // is forced to the first entry and the box is locked.
            if (coordinateWay == false) comboBox_RefPoint.SelectedIndex = 0;

            // The box can be edited only for the coordinate way; every other way leaves it locked
            // at index 0.
            comboBox_RefPoint.Enabled = coordinateWay;
        }

        /// <summary>
        /// 三次元チェックボックスの設定を行います
        /// </summary>
        private void SetCheckBox_3D(CogoOffsetPrmIO prm)
        {
            SetCheckBox_3D(prm, IsExist3D());
        }

        /// <summary>
        /// 計算に必要な全座標が三次元座標かどうかを取得します
        /// </summary>
        private bool IsExist3D()
        {
            bool exist3D;

            if (m_Data.CogoWay1 == CogoWay.Coordinate)
            {
                // A line through two points needs both P1 and P2 to be 3D; other ways only need P1.
                exist3D = m_Data.CoordP1.IsExist3D() && m_Data.CoordP2.IsExist3D();
            }
            else
            {
                exist3D = m_Data.CoordP1.IsExist3D();
            }

            return exist3D;
        }

        /// <summary>
        /// 三次元チェックボックスの設定を行います
        /// </summary>
        private void SetCheckBox_3D(CogoOffsetPrmIO prm, bool exist3D)
        {
            prm.Read();

            // When the points lack 3D data, both options are unchecked and disabled, so the OK
            // handler stores false for P1 and the next-page choice takes the 2D route.
            if (exist3D == false)
            {
                checkBox_3D.Checked = false;
                checkBox_3D.Enabled = false;

                checkBox_P1Const.Checked = false;
                checkBox_P1Const.Enabled = false;
            }
            else
            {
                // With 3D data available, both boxes get their saved checked states and are
                // enabled.
                checkBox_3D.Checked = prm.Dimention == Dimention._3D ? true : false;
                checkBox_3D.Enabled = true;

                checkBox_P1Const.Checked = prm.P1HeightConst;
                checkBox_P1Const.Enabled = true;
            }

            // The P1 option is shown only when AngleP2 is empty, whether or not it is enabled.
            checkBox_P1Const.Visible = m_Data.AngleP2 == Angle.DataEmpty;
        }

        /// <summary>
        /// 方向ボタンを設定を行います
        /// </summary>
        private void SetButton_Direction(CogoOffsetPrmIO prm)
        {
            // Restores the saved side each time the page loads, overwriting any toggle made
            // before.
            m_Direction = prm.Direction;
            SetButton_WithText(m_Direction);
        }
        #endregion
    }
}
