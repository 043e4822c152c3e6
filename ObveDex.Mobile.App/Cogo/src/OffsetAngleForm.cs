/*
 * A calculator page that takes an angle, a length and an optional height, puts them into the COGO
 * data as the offset and runs the data's offset calculation. Each page load refills the three
 * boxes from their stacks and sets the angle's label and range from the data's AngleWay. The
 * height row shows only when P1 has a height. The sketch beside the message is drawn by CogoDraw
 * from the same data.
 */
namespace ObveDex.Mobile.App {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;

    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.Common;
    
    
    internal sealed class OffsetAngleForm : BaseFormNextPrevPicture {
        CogoData m_Data;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Angle;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_Angle;
        private System.Windows.Forms.Label label_Height;
        private System.Windows.Forms.Label label_Length;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Height;
        
        /// <summary>
        /// Without a caller's data, the page makes its own, set to the line-and-line intersection,
        /// and sets its labels here rather than on page load.
        /// </summary>
        private OffsetAngleForm() {
            InitializeComponent();
            m_Data = new CogoData();
            m_Data.CogoType = CogoType.CrossPoint_LineLine;
            SetBitmapAndMsg();
        }
        
        /// <summary>
        /// 初期化
        /// </summary>
        public OffsetAngleForm(CogoData data) {
            try {
                m_Data = data;
                
                InitializeComponent();
                
                // Typing starts in the angle box, the first value asked for.
                ActiveControl = comboBox_Angle;
            }
            catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// All three values go into the data before CalcOffset works from them. The stacks are
        /// written only after the calculation returns, so a failed calculation leaves them as they
        /// were.
        /// </summary>
        void Event_ButtonOK_Click(object sender, EventArgs e) {
            try{
                m_Data.OffsetAngle = comboBox_Angle.Data;
                m_Data.OffsetLength = comboBox_Length.Data;
                m_Data.OffsetHeight = comboBox_Height.Data;
                m_Data.CalcOffset();



                comboBox_Angle.WriteStack();
                comboBox_Length.WriteStack();
                comboBox_Height.WriteStack();

                CloseOK();
            }
            catch(BasicCalc2DException ex) {
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
                CloseOK();
            }
            catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        
        void Event_ButtonCancel_Click(object sender, System.EventArgs e) {
            try {
                Close();
            }
            catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        
        protected override void OnPageLoad() {
            try {
                base.OnPageLoad();
                // This runs on every page load, so returning to the page refills the boxes and
                // resets the angle range for the current AngleWay.
                ReadStack();

                SetBitmapAndMsg();
                SetVisibleHeight();
            }
            catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        void ReadStack() {
            comboBox_Angle.SetRoundDecimalMax();

            // Only HA is told apart here; every other AngleWay, present or future,
            // takes the default branch, reads StackdHA and allows -180 to 360.
            switch(m_Data.AngleWay) {
                case AngleWay.HA:
                    comboBox_Angle.ReadStack(Cogo.StackAngle, (Angle)0.0);
                    comboBox_Angle.Min = 0;
                    comboBox_Angle.Max = 360;
                    break;

                default:
                    comboBox_Angle.ReadStack(Cogo.StackdHA, (Angle)0.0);
                    comboBox_Angle.Min = -180;
                    comboBox_Angle.Max = 360;
                    break;
            }
            
            // Length passes 5.0 as its fallback. Height passes no value, then selects its first
            // stacked item.
            comboBox_Length.ReadStack(Cogo.StackLength, (Distance)5.0);

            comboBox_Height.ReadStack(Cogo.StackHeight, Distance.DataEmpty);
            comboBox_Height.SelectFirstStackItem();
        }
        
        void SetBitmapAndMsg() {

            // Matches ReadStack: HA gets the HA label, and every other AngleWay gets the dHA
            // label.
            switch(m_Data.AngleWay) {
                case AngleWay.HA:
                    label_Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngleHA);
                    break;

                default:
                    label_Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngledHA);
                    break;
            }

            this.textBox_Mes.Text = Properties.Resources.Help_OffsetLength;
            this.textBox_Mes.SelectionStart = 0;
        }
        
        void SetVisibleHeight() {
            // Hidden when P1 has no Z. Even then the box keeps its stacked value, which OK still
            // copies to OffsetHeight.
            Boolean visible = (m_Data.CoordP1.Coordinate.Z != Distance.DataEmpty);
                
            comboBox_Height.Visible = visible;
            label_Height.Visible = visible;
        }
        
        protected override void OnMenuItemEndClick(object sender, EventArgs e) {
            try{
                // CloseAll(true) runs only after the user confirms leaving the module.
                if(Cogo.AskEndModule()) {
                    CloseAll(true);
                }
            }
            catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        protected override void OnPaintDraw(ObveDex.Mobile.UIParts.DrawDraw draw) {
            try{
                // With no data there is no sketch; CogoDraw picks the figure from the data's
                // CogoType.
                if(m_Data == null){
                    return;
                }
                CogoDraw.Draw(draw , m_Data);
            }
            catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        private void form_ButtonOK_Click(object sender, EventArgs e) {
            Event_ButtonOK_Click(sender, e);
        }
        
        private void form_ButtonCancel_Click(object sender, System.EventArgs e) {
            Event_ButtonCancel_Click(sender, e);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Length accepts -9999.99 to 9999.99 and height -999.99 to 999.99, both signed, and height
        /// may be left empty.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetAngleForm));
            this.label_Angle = new System.Windows.Forms.Label();
            this.label_Length = new System.Windows.Forms.Label();
            this.label_Height = new System.Windows.Forms.Label();
            this.comboBox_Angle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Height = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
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
            this.panel_Top.Controls.Add(this.comboBox_Height);
            this.panel_Top.Controls.Add(this.comboBox_Length);
            this.panel_Top.Controls.Add(this.comboBox_Angle);
            this.panel_Top.Controls.Add(this.label_Height);
            this.panel_Top.Controls.Add(this.label_Length);
            this.panel_Top.Controls.Add(this.label_Angle);
            // 
            // label_Angle
            // 
            resources.ApplyResources(this.label_Angle, "label_Angle");
            this.label_Angle.Name = "label_Angle";
            // 
            // label_Length
            // 
            resources.ApplyResources(this.label_Length, "label_Length");
            this.label_Length.Name = "label_Length";
            // 
            // label_Height
            // 
            resources.ApplyResources(this.label_Height, "label_Height");
            this.label_Height.Name = "label_Height";
            // 
            // comboBox_Angle
            // 
            this.comboBox_Angle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Angle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Angle, "comboBox_Angle");
            this.comboBox_Angle.Name = "comboBox_Angle";
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Length, "comboBox_Length");
            this.comboBox_Length.Max = 9999.99;
            this.comboBox_Length.Min = -9999.99;
            this.comboBox_Length.Name = "comboBox_Length";
            this.comboBox_Length.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.PlusMinus;
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Height, "comboBox_Height");
            this.comboBox_Height.Max = 999.99;
            this.comboBox_Height.Min = -999.99;
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.Null = true;
            this.comboBox_Height.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.PlusMinus;
            // 
            // OffsetAngleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Back;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calc;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "cogo_exchg_raw2coord";
            this.MenuItemEndVisible = true;
            this.Name = "OffsetAngleForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
