namespace ObveDex.Mobile.App
{
    partial class BaseCogoRoadOffsetForm
    {
        /// <summary>
        /// Dispose override
        /// </summary>
        /// <param name="disposing">Dispose all resources</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows-generated code
        /// <summary>
        /// Designer サポートに必要なメソッドです。
        /// このメソッドの内容をエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BaseCogoRoadOffsetForm ) );
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.comboBox_Center = new ObveDex.Mobile.UIParts.ComboBoxString( this.components );
            this.comboBox_Width = new ObveDex.Mobile.UIParts.ComboBoxDistance( this.components );
            this.comboBox_Way = new ObveDex.Mobile.UIParts.ComboBoxString( this.components );
            this.comboBox_Vertical = new ObveDex.Mobile.UIParts.ComboBoxDistance( this.components );
            this.comboBox_Slope = new ObveDex.Mobile.UIParts.ComboBoxDistance( this.components );
            this.comboBox_CenterHeight = new ObveDex.Mobile.UIParts.ComboBoxDistance( this.components );
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Width = new ObveDex.Mobile.UIParts.BaseButton();
            this.checkBox_3D = new System.Windows.Forms.CheckBox();
            this.label_Center = new System.Windows.Forms.Label();
            this.label_Width = new System.Windows.Forms.Label();
            this.label_Way = new System.Windows.Forms.Label();
            this.label_Vertical = new System.Windows.Forms.Label();
            this.label_CenterHeight = new System.Windows.Forms.Label();
            this.panel_3D = new System.Windows.Forms.Panel();
            this.label_Slope = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_3D.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources( this.pictureBox_Mes, "pictureBox_Mes" );
            // 
            // textBox_Mes
            // 
            resources.ApplyResources( this.textBox_Mes, "textBox_Mes" );
            // 
            // button_First
            // 
            resources.ApplyResources( this.button_First, "button_First" );
            // 
            // button_Second
            // 
            resources.ApplyResources( this.button_Second, "button_Second" );
            // 
            // button_Third
            // 
            resources.ApplyResources( this.button_Third, "button_Third" );
            // 
            // button_Fourth
            // 
            resources.ApplyResources( this.button_Fourth, "button_Fourth" );
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add( this.panel_3D );
            this.panel_Top.Controls.Add( this.comboBox_Width );
            this.panel_Top.Controls.Add( this.comboBox_Center );
            this.panel_Top.Controls.Add( this.checkBox_3D );
            this.panel_Top.Controls.Add( this.button_Width );
            this.panel_Top.Controls.Add( this.button_Map1 );
            this.panel_Top.Controls.Add( this.button_List1 );
            this.panel_Top.Controls.Add( this.label_Width );
            this.panel_Top.Controls.Add( this.label_Center );
            resources.ApplyResources( this.panel_Top, "panel_Top" );
            // 
            // comboBox_Center
            // 
            this.comboBox_Center.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Center.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Center.JobDepend = true;
            resources.ApplyResources( this.comboBox_Center, "comboBox_Center" );
            this.comboBox_Center.Name = "comboBox_Center";
            this.comboBox_Center.Null = true;
            this.comboBox_Center.TwoByte = ObveDex.Mobile.UIParts.StringType.SBCS;
            this.comboBox_Center.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.SelectPoint;
            this.comboBox_Center.UseSIP_NTKeyPad = true;
            this.comboBox_Center.SelectedIndexChanged += new System.EventHandler( this.comboBox_Center_SelectedIndexChanged );
            this.comboBox_Center.Validated += new System.EventHandler( this.comboBox_Center_Validated );
            // 
            // comboBox_Width
            // 
            this.comboBox_Width.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Width.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Width.JobDepend = true;
            resources.ApplyResources( this.comboBox_Width, "comboBox_Width" );
            this.comboBox_Width.Max = 999.999;
            this.comboBox_Width.Min = 0;
            this.comboBox_Width.Name = "comboBox_Width";
            this.comboBox_Width.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Plus;
            // 
            // comboBox_Way
            // 
            this.comboBox_Way.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Way.Items.Add( resources.GetString( "comboBox_Way.Items" ) );
            this.comboBox_Way.Items.Add( resources.GetString( "comboBox_Way.Items1" ) );
            this.comboBox_Way.JobDepend = true;
            resources.ApplyResources( this.comboBox_Way, "comboBox_Way" );
            this.comboBox_Way.Name = "comboBox_Way";
            this.comboBox_Way.TwoByte = ObveDex.Mobile.UIParts.StringType.SBCS;
            this.comboBox_Way.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            this.comboBox_Way.SelectedIndexChanged += new System.EventHandler( this.comboBox_Way_SelectedIndexChanged );
            // 
            // comboBox_Vertical
            // 
            this.comboBox_Vertical.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Vertical.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Vertical.JobDepend = true;
            resources.ApplyResources( this.comboBox_Vertical, "comboBox_Vertical" );
            this.comboBox_Vertical.Max = 9999.99;
            this.comboBox_Vertical.Min = -9999.99;
            this.comboBox_Vertical.Name = "comboBox_Vertical";
            this.comboBox_Vertical.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Plus;
            // 
            // comboBox_Slope
            // 
            this.comboBox_Slope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slope.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slope.JobDepend = true;
            resources.ApplyResources( this.comboBox_Slope, "comboBox_Slope" );
            this.comboBox_Slope.Max = 100;
            this.comboBox_Slope.Min = -100;
            this.comboBox_Slope.Name = "comboBox_Slope";
            this.comboBox_Slope.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Slope;
            this.comboBox_Slope.Unit = false;
            this.comboBox_Slope.UnitString = "%";
            // 
            // comboBox_CenterHeight
            // 
            this.comboBox_CenterHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_CenterHeight.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_CenterHeight.JobDepend = true;
            resources.ApplyResources( this.comboBox_CenterHeight, "comboBox_CenterHeight" );
            this.comboBox_CenterHeight.Max = 9999.99;
            this.comboBox_CenterHeight.Min = -9999.99;
            this.comboBox_CenterHeight.Name = "comboBox_CenterHeight";
            this.comboBox_CenterHeight.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Plus;
            // 
            // button_Map1
            // 
            this.button_Map1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.OneChar;
            this.button_Map1.Icon_Disable = null;
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources( this.button_Map1, "button_Map1" );
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler( this.button_Map1_Click );
            // 
            // button_List1
            // 
            this.button_List1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.OneChar;
            this.button_List1.Icon_Disable = null;
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources( this.button_List1, "button_List1" );
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler( this.button_List1_Click );
            // 
            // button_Width
            // 
            this.button_Width.ButtonType = ObveDex.Mobile.UIParts.ButtonType.OneChar;
            this.button_Width.Icon_Disable = null;
            this.button_Width.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources( this.button_Width, "button_Width" );
            this.button_Width.Name = "button_Width";
            this.button_Width.Click += new System.EventHandler( this.button_Width_Click );
            // 
            // checkBox_3D
            // 
            resources.ApplyResources( this.checkBox_3D, "checkBox_3D" );
            this.checkBox_3D.Name = "checkBox_3D";
            this.checkBox_3D.CheckStateChanged += new System.EventHandler( this.checkBox_3D_CheckStateChanged );
            // 
            // label_Center
            // 
            resources.ApplyResources( this.label_Center, "label_Center" );
            this.label_Center.Name = "label_Center";
            // 
            // label_Width
            // 
            resources.ApplyResources( this.label_Width, "label_Width" );
            this.label_Width.Name = "label_Width";
            // 
            // label_Way
            // 
            resources.ApplyResources( this.label_Way, "label_Way" );
            this.label_Way.Name = "label_Way";
            // 
            // label_Vertical
            // 
            resources.ApplyResources( this.label_Vertical, "label_Vertical" );
            this.label_Vertical.Name = "label_Vertical";
            // 
            // label_CenterHeight
            // 
            resources.ApplyResources( this.label_CenterHeight, "label_CenterHeight" );
            this.label_CenterHeight.Name = "label_CenterHeight";
            // 
            // panel_3D
            // 
            this.panel_3D.BackColor = System.Drawing.Color.White;
            this.panel_3D.Controls.Add( this.comboBox_CenterHeight );
            this.panel_3D.Controls.Add( this.comboBox_Slope );
            this.panel_3D.Controls.Add( this.comboBox_Vertical );
            this.panel_3D.Controls.Add( this.comboBox_Way );
            this.panel_3D.Controls.Add( this.label_CenterHeight );
            this.panel_3D.Controls.Add( this.label_Slope );
            this.panel_3D.Controls.Add( this.label_Vertical );
            this.panel_3D.Controls.Add( this.label_Way );
            resources.ApplyResources( this.panel_3D, "panel_3D" );
            this.panel_3D.Name = "panel_3D";
            // 
            // label_Slope
            // 
            resources.ApplyResources( this.label_Slope, "label_Slope" );
            this.label_Slope.Name = "label_Slope";
            // 
            // BaseCogoRoadOffsetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources( this, "$this" );
            this.Name = "BaseCogoRoadOffsetForm";
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.panel_3D.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Center;
        private System.Windows.Forms.Label label_Center;
        private System.Windows.Forms.Label label_Width;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Way;
        private System.Windows.Forms.Label label_CenterHeight;
        private System.Windows.Forms.Label label_Vertical;
        private System.Windows.Forms.Label label_Way;
        protected System.Windows.Forms.CheckBox checkBox_3D;
        private ObveDex.Mobile.UIParts.BaseButton button_Width;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_CenterHeight;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Vertical;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Width;
        private System.Windows.Forms.Label label_Slope;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Slope;
        protected System.Windows.Forms.Panel panel_3D;
    }
}
