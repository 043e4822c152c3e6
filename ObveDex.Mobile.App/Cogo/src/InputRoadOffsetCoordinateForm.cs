/*
 * Collects an optional elevation on one page of a multi-page road-offset entry and then saves the
 * calculated road-offset point. On page load it hides the inherited 3D panel and loads the
 * elevation history. It then clears the elevation box and shows or hides the elevation row to
 * match the 3D checkbox. On OK it checks the elevation and copies it into the shared m_Data, then
 * runs the base OK step and continues only if that succeeds. It then saves the elevation history,
 * sends a real-time message and adds m_Data.RoadOffsetCoord to the data center before closing
 * every page.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.RoadManager;
using ObveDex.Mobile.DataCenter;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 築造物計算の座標入力フォーム
    /// </summary>
	internal sealed class InputRoadOffsetCoordinateForm : BaseCogoRoadOffsetForm
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Height;
        /// <summary>
        /// Elevation entry limited to -9999.99 to 9999.99; it and its label are visible only while
        /// checkBox_3D is checked.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Height;

        /// <summary>
        /// 標高入力フォーム
        /// </summary>
        public InputRoadOffsetCoordinateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets m_Data before InitializeSelectCoord runs; the parameterless constructor does
        /// neither step.
        /// </summary>
        public InputRoadOffsetCoordinateForm(CogoRoadOffsetData data)
        {
            InitializeComponent();

            m_Data = data;
            InitializeSelectCoord();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputRoadOffsetCoordinateForm));
            this.label_Height = new System.Windows.Forms.Label();
            this.comboBox_Height = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_3D
            // 
            this.checkBox_3D.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.checkBox_3D, "checkBox_3D");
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
            this.panel_Top.Controls.Add(this.comboBox_Height);
            this.panel_Top.Controls.Add(this.label_Height);
            this.panel_Top.Controls.SetChildIndex(this.checkBox_3D, 0);
            this.panel_Top.Controls.SetChildIndex(this.panel_3D, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Height, 0);
            this.panel_Top.Controls.SetChildIndex(this.comboBox_Height, 0);
            // 
            // label_Height
            // 
            resources.ApplyResources(this.label_Height, "label_Height");
            this.label_Height.Name = "label_Height";
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.JobDepend = true;
            resources.ApplyResources(this.comboBox_Height, "comboBox_Height");
            this.comboBox_Height.Max = 9999.99;
            this.comboBox_Height.Min = -9999.99;
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Distance;
            // 
            // InputRoadOffsetCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "input_road_coord";
            this.Name = "InputRoadOffsetCoordinateForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region[InputRoadOffsetCoordinateFormイベント]

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkBox_3D.Checked)
                {
                    // With 3D checked, an empty elevation shows a warning and leaves the form
                    // open; with 3D unchecked, m_Data.Height is not touched.
                    if (comboBox_Height.Data.HasValue == false)
                    {
                        MesBox.Show(Properties.Resources.WarMes_NoHeight, MessageBoxIcon.Warning);
                        return;
                    }
                    m_Data.Height = comboBox_Height.Data;
                }

                // When the base OK step returns false, nothing below runs: no stack write, no
                // message and no database entry.
                if (ButtonOK_Click(sender, e) == false) return;
                // The elevation history is written only after the base OK step has succeeded.
                WriteStack();
                CoordSelectModule.RealTimeMessage(m_Data.RoadOffsetCoord, this);
                // The point is marked three-dimensional, only when 3D is checked, after the
                // real-time message and just before the point is added to the database.
                if (checkBox_3D.Checked) m_Data.RoadOffsetCoord.Type = CoordType.Three_Dimensional;
                // The point goes to m_Data.DataCenter only after the real-time message and, for 3D
                // input, after its type has been set.
                CoordinateControl.AddToDB_Coordinate(m_Data.DataCenter, m_Data.RoadOffsetCoord);

                // Every page is closed with true once the point has been stored.
                CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                //一枚目で閉じる時のみ戻る
                if (Page == 0) CloseAll(false);
                else Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// パネル表示
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The inherited 3D panel stays hidden; on this page the elevation is entered
                // through comboBox_Height.
                panel_3D.Visible = false;
                // ReadStack runs before Empty, so the box is cleared after the history has been
                // loaded into it.
                ReadStack();
                comboBox_Height.Empty();
                // Visibility is set on every page load so that the row matches the checkbox state
                // the page opens with.
                Height_Visible();

                textBox_Mes.Text = Properties.Resources.Mes_RoadOffsetCoord;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 三次元チェックボックスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Event_CheckBox3D_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the elevation row in step with each change of the 3D checkbox.
                Height_Visible();

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region[Private Method]

        /// <summary>
        /// 標高の表示・非表示を設定します
        /// </summary>
        private void Height_Visible()
        {
            if (checkBox_3D.Checked == true)
            {
                this.comboBox_Height.Visible = true;
                this.label_Height.Visible = true;
            }
            else
            {
                this.comboBox_Height.Visible = false;
                this.label_Height.Visible = false;
            }
        }
        
        /// <summary>
        /// 標高スタックの読み込み
        /// </summary>
        private void ReadStack()
        {
            // Loads the elevation history kept under CogoRoadEditReg.StackHeight, passing 0 as the
            // second argument.
            comboBox_Height.ReadStack(CogoRoadEditReg.StackHeight, 0d);
        }

        /// <summary>
        /// 標高スタックを書き込む
        /// </summary>
        private void WriteStack()
        {
            comboBox_Height.WriteStack();
        }
        #endregion

        #region[設計者]
        /// <summary>
        /// 設計者側によって作成されたメソッド
        /// </summary>

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Designer-wired handler that only forwards to Event_ButtonOK_Click, which holds the
            // logic and the exception handling.
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        #endregion
    }
}
