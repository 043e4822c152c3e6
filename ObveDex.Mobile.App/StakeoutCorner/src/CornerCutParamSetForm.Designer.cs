namespace ObveDex.Mobile.App
{
    partial class CornerCutParamSetForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CornerCutParamSetForm));
            this.label_Style = new System.Windows.Forms.Label();
            this.label_Way = new System.Windows.Forms.Label();
            this.radioBtn_Line = new System.Windows.Forms.RadioButton();
            this.radioBtn_Curve = new System.Windows.Forms.RadioButton();
            this.radioBtn_CurveLength = new System.Windows.Forms.RadioButton();
            this.radioBtn_CurveRadius = new System.Windows.Forms.RadioButton();
            this.label_LineParam1 = new System.Windows.Forms.Label();
            this.cmbBox_LineParam1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_LineParam2 = new System.Windows.Forms.Label();
            this.panel_CurveWay = new System.Windows.Forms.Panel();
            this.panel_LineWay = new System.Windows.Forms.Panel();
            this.radioBtn_LinePointDistance = new System.Windows.Forms.RadioButton();
            this.radioBtn_LinePerpendicular = new System.Windows.Forms.RadioButton();
            this.radioBtn_LineLength = new System.Windows.Forms.RadioButton();
            this.cmbBox_LineParam2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_LineValInput = new System.Windows.Forms.Panel();
            this.panel_CurveValInput = new System.Windows.Forms.Panel();
            this.button_DownDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_UpDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.cmbBox_CurveParam1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.cmbBox_CurveParam2 = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
            this.label_CurveParam2 = new System.Windows.Forms.Label();
            this.label_CurveParam1 = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_CurveWay.SuspendLayout();
            this.panel_LineWay.SuspendLayout();
            this.panel_LineValInput.SuspendLayout();
            this.panel_CurveValInput.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.panel_LineWay);
            this.panel_Top.Controls.Add(this.panel_CurveWay);
            this.panel_Top.Controls.Add(this.panel_CurveValInput);
            this.panel_Top.Controls.Add(this.radioBtn_Curve);
            this.panel_Top.Controls.Add(this.radioBtn_Line);
            this.panel_Top.Controls.Add(this.label_Style);
            this.panel_Top.Controls.Add(this.panel_LineValInput);
            this.panel_Top.Controls.Add(this.label_Way);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // label_Style
            // 
            resources.ApplyResources(this.label_Style, "label_Style");
            this.label_Style.Name = "label_Style";
            // 
            // label_Way
            // 
            resources.ApplyResources(this.label_Way, "label_Way");
            this.label_Way.Name = "label_Way";
            // 
            // radioBtn_Line
            // 
            this.radioBtn_Line.Checked = true;
            resources.ApplyResources(this.radioBtn_Line, "radioBtn_Line");
            this.radioBtn_Line.Name = "radioBtn_Line";
            this.radioBtn_Line.CheckedChanged += new System.EventHandler(this.radioBtn_Line_CheckedChanged);
            // 
            // radioBtn_Curve
            // 
            resources.ApplyResources(this.radioBtn_Curve, "radioBtn_Curve");
            this.radioBtn_Curve.Name = "radioBtn_Curve";
            this.radioBtn_Curve.TabStop = false;
            this.radioBtn_Curve.CheckedChanged += new System.EventHandler(this.radioBtn_Curve_CheckedChanged);
            // 
            // radioBtn_CurveLength
            // 
            this.radioBtn_CurveLength.Checked = true;
            resources.ApplyResources(this.radioBtn_CurveLength, "radioBtn_CurveLength");
            this.radioBtn_CurveLength.Name = "radioBtn_CurveLength";
            this.radioBtn_CurveLength.CheckedChanged += new System.EventHandler(this.radioBtn_CurveLength_CheckedChanged);
            // 
            // radioBtn_CurveRadius
            // 
            resources.ApplyResources(this.radioBtn_CurveRadius, "radioBtn_CurveRadius");
            this.radioBtn_CurveRadius.Name = "radioBtn_CurveRadius";
            this.radioBtn_CurveRadius.CheckedChanged += new System.EventHandler(this.radioBtn_CurveRadius_CheckedChanged);
            // 
            // label_LineParam1
            // 
            resources.ApplyResources(this.label_LineParam1, "label_LineParam1");
            this.label_LineParam1.Name = "label_LineParam1";
            // 
            // cmbBox_LineParam1
            // 
            this.cmbBox_LineParam1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_LineParam1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_LineParam1.JobDepend = true;
            resources.ApplyResources(this.cmbBox_LineParam1, "cmbBox_LineParam1");
            this.cmbBox_LineParam1.Name = "cmbBox_LineParam1";
            this.cmbBox_LineParam1.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Length;
            // 
            // label_LineParam2
            // 
            resources.ApplyResources(this.label_LineParam2, "label_LineParam2");
            this.label_LineParam2.Name = "label_LineParam2";
            // 
            // panel_CurveWay
            // 
            this.panel_CurveWay.BackColor = System.Drawing.Color.White;
            this.panel_CurveWay.Controls.Add(this.radioBtn_CurveRadius);
            this.panel_CurveWay.Controls.Add(this.radioBtn_CurveLength);
            resources.ApplyResources(this.panel_CurveWay, "panel_CurveWay");
            this.panel_CurveWay.Name = "panel_CurveWay";
            // 
            // panel_LineWay
            // 
            this.panel_LineWay.BackColor = System.Drawing.Color.White;
            this.panel_LineWay.Controls.Add(this.radioBtn_LinePointDistance);
            this.panel_LineWay.Controls.Add(this.radioBtn_LinePerpendicular);
            this.panel_LineWay.Controls.Add(this.radioBtn_LineLength);
            resources.ApplyResources(this.panel_LineWay, "panel_LineWay");
            this.panel_LineWay.Name = "panel_LineWay";
            // 
            // radioBtn_LinePointDistance
            // 
            resources.ApplyResources(this.radioBtn_LinePointDistance, "radioBtn_LinePointDistance");
            this.radioBtn_LinePointDistance.Name = "radioBtn_LinePointDistance";
            this.radioBtn_LinePointDistance.TabStop = false;
            this.radioBtn_LinePointDistance.CheckedChanged += new System.EventHandler(this.radioBtn_LinePointDistance_CheckedChanged);
            // 
            // radioBtn_LinePerpendicular
            // 
            resources.ApplyResources(this.radioBtn_LinePerpendicular, "radioBtn_LinePerpendicular");
            this.radioBtn_LinePerpendicular.Name = "radioBtn_LinePerpendicular";
            this.radioBtn_LinePerpendicular.TabStop = false;
            this.radioBtn_LinePerpendicular.CheckedChanged += new System.EventHandler(this.radioBtn_LinePerpendicular_CheckedChanged);
            // 
            // radioBtn_LineLength
            // 
            this.radioBtn_LineLength.Checked = true;
            resources.ApplyResources(this.radioBtn_LineLength, "radioBtn_LineLength");
            this.radioBtn_LineLength.Name = "radioBtn_LineLength";
            this.radioBtn_LineLength.CheckedChanged += new System.EventHandler(this.radioBtn_LineLength_CheckedChanged);
            // 
            // cmbBox_LineParam2
            // 
            this.cmbBox_LineParam2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_LineParam2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_LineParam2.JobDepend = true;
            resources.ApplyResources(this.cmbBox_LineParam2, "cmbBox_LineParam2");
            this.cmbBox_LineParam2.Name = "cmbBox_LineParam2";
            this.cmbBox_LineParam2.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Length;
            // 
            // panel_LineValInput
            // 
            this.panel_LineValInput.BackColor = System.Drawing.Color.White;
            this.panel_LineValInput.Controls.Add(this.cmbBox_LineParam2);
            this.panel_LineValInput.Controls.Add(this.label_LineParam2);
            this.panel_LineValInput.Controls.Add(this.cmbBox_LineParam1);
            this.panel_LineValInput.Controls.Add(this.label_LineParam1);
            resources.ApplyResources(this.panel_LineValInput, "panel_LineValInput");
            this.panel_LineValInput.Name = "panel_LineValInput";
            // 
            // panel_CurveValInput
            // 
            this.panel_CurveValInput.BackColor = System.Drawing.Color.White;
            this.panel_CurveValInput.Controls.Add(this.button_DownDiv);
            this.panel_CurveValInput.Controls.Add(this.button_UpDiv);
            this.panel_CurveValInput.Controls.Add(this.cmbBox_CurveParam1);
            this.panel_CurveValInput.Controls.Add(this.cmbBox_CurveParam2);
            this.panel_CurveValInput.Controls.Add(this.label_CurveParam2);
            this.panel_CurveValInput.Controls.Add(this.label_CurveParam1);
            resources.ApplyResources(this.panel_CurveValInput, "panel_CurveValInput");
            this.panel_CurveValInput.Name = "panel_CurveValInput";
            // 
            // button_DownDiv
            // 
            this.button_DownDiv.ButtonType = ObveDex.Mobile.UIParts.ButtonType.MarkOnly;
            this.button_DownDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.CenterV;
            resources.ApplyResources(this.button_DownDiv, "button_DownDiv");
            this.button_DownDiv.Name = "button_DownDiv";
            this.button_DownDiv.Click += new System.EventHandler(this.button_DownDiv_Click);
            // 
            // button_UpDiv
            // 
            this.button_UpDiv.ButtonType = ObveDex.Mobile.UIParts.ButtonType.MarkOnly;
            this.button_UpDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.CenterV;
            resources.ApplyResources(this.button_UpDiv, "button_UpDiv");
            this.button_UpDiv.Name = "button_UpDiv";
            this.button_UpDiv.Click += new System.EventHandler(this.button_UpDiv_Click);
            // 
            // cmbBox_CurveParam1
            // 
            this.cmbBox_CurveParam1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_CurveParam1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.cmbBox_CurveParam1, "cmbBox_CurveParam1");
            this.cmbBox_CurveParam1.Min = 0.01D;
            this.cmbBox_CurveParam1.Name = "cmbBox_CurveParam1";
            this.cmbBox_CurveParam1.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Length;
            // 
            // cmbBox_CurveParam2
            // 
            this.cmbBox_CurveParam2.Data = 2;
            this.cmbBox_CurveParam2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_CurveParam2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.cmbBox_CurveParam2, "cmbBox_CurveParam2");
            this.cmbBox_CurveParam2.Max = 100;
            this.cmbBox_CurveParam2.Min = 1;
            this.cmbBox_CurveParam2.Name = "cmbBox_CurveParam2";
            this.cmbBox_CurveParam2.SelectedValueChanged += new System.EventHandler(this.cmbBox_CurveParam2_SelectedValueChanged);
            this.cmbBox_CurveParam2.Validated += new System.EventHandler(this.cmbBox_CurveParam2_Validated);
            // 
            // label_CurveParam2
            // 
            resources.ApplyResources(this.label_CurveParam2, "label_CurveParam2");
            this.label_CurveParam2.Name = "label_CurveParam2";
            // 
            // label_CurveParam1
            // 
            resources.ApplyResources(this.label_CurveParam1, "label_CurveParam1");
            this.label_CurveParam1.Name = "label_CurveParam1";
            // 
            // CornerCutParamSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Back;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_cnr";
            this.MenuItemEndVisible = true;
            this.Name = "CornerCutParamSetForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_CurveWay.ResumeLayout(false);
            this.panel_LineWay.ResumeLayout(false);
            this.panel_LineValInput.ResumeLayout(false);
            this.panel_CurveValInput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UIParts.BaseButton button_StationSetup;
        private System.Windows.Forms.Label label_Style;
		private System.Windows.Forms.Label label_LineParam1;
        private System.Windows.Forms.RadioButton radioBtn_CurveRadius;
        private System.Windows.Forms.RadioButton radioBtn_CurveLength;
        private System.Windows.Forms.RadioButton radioBtn_Curve;
        private System.Windows.Forms.RadioButton radioBtn_Line;
		private System.Windows.Forms.Label label_Way;
		private System.Windows.Forms.Label label_LineParam2;
		private UIParts.ComboBoxDistance cmbBox_LineParam1;
		private System.Windows.Forms.Panel panel_CurveWay;
		private System.Windows.Forms.Panel panel_LineWay;
		private System.Windows.Forms.RadioButton radioBtn_LinePointDistance;
		private System.Windows.Forms.RadioButton radioBtn_LinePerpendicular;
		private System.Windows.Forms.RadioButton radioBtn_LineLength;
		private UIParts.ComboBoxDistance cmbBox_LineParam2;
		private System.Windows.Forms.Panel panel_LineValInput;
		private System.Windows.Forms.Panel panel_CurveValInput;
		private UIParts.ComboBoxInt cmbBox_CurveParam2;
		private UIParts.BaseButton button_DownDiv;
		private UIParts.BaseButton button_UpDiv;
		private System.Windows.Forms.Label label_CurveParam2;
		private UIParts.ComboBoxDistance cmbBox_CurveParam1;
		private System.Windows.Forms.Label label_CurveParam1;


    }
}
