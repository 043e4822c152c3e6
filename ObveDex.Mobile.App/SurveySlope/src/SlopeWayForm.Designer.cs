namespace ObveDex.Mobile.App
{
    internal sealed partial class SlopeWayForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox_Mes;
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;
        private System.Windows.Forms.MenuItem menuItem_DataEdit;
        private System.Windows.Forms.MenuItem menuItem_Setup;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlopeWayForm));
            this.textBox_Mes = new System.Windows.Forms.TextBox();
            this.roadCadControl = new RoadCadControl();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.menuItem_DataEdit = new System.Windows.Forms.MenuItem();
            this.menuItem_Setup = new System.Windows.Forms.MenuItem();
            this.cadButtonControl = new CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Survey_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.textBox_Mes);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_DataEdit);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Setup);
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            this.textBox_Mes.Name = "textBox_Mes";
            this.textBox_Mes.ReadOnly = true;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.roadCadControl.ShowAzimuth = true;
            // 
            // menuItem_StationSetup
            // 
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // menuItem_DataEdit
            // 
            resources.ApplyResources(this.menuItem_DataEdit, "menuItem_DataEdit");
            this.menuItem_DataEdit.Click += new System.EventHandler(this.menuItem_DataEdit_Click);
            // 
            // menuItem_Setup
            // 
            resources.ApplyResources(this.menuItem_Setup, "menuItem_Setup");
            this.menuItem_Setup.Click += new System.EventHandler(this.menuItem_Setup_Click);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.ZoomPan;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            // 
            // SlopeWayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Esc;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calc;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_slope";
            this.MenuItemEndVisible = true;
            this.Name = "SlopeWayForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Calc_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
