using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    partial class DefinitionLineLineForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionLineLineForm));
            this.label_P2 = new System.Windows.Forms.Label();
            this.label_P1 = new System.Windows.Forms.Label();
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_P4 = new System.Windows.Forms.Label();
            this.label_P3 = new System.Windows.Forms.Label();
            this.comboBox_P4 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P3 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_Map3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map4 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List4 = new ObveDex.Mobile.UIParts.BaseButton();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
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
            this.panel_Top.Controls.Add(this.button_Map4);
            this.panel_Top.Controls.Add(this.button_List4);
            this.panel_Top.Controls.Add(this.button_Map3);
            this.panel_Top.Controls.Add(this.button_List3);
            this.panel_Top.Controls.Add(this.comboBox_P4);
            this.panel_Top.Controls.Add(this.comboBox_P3);
            this.panel_Top.Controls.Add(this.label_P4);
            this.panel_Top.Controls.Add(this.label_P3);
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.label_P1);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_StationSetup);
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.NameAndCoordinates;
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.NameAndCoordinates;
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // button_Map1
            // 
            this.button_Map1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // button_List1
            // 
            this.button_List1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // button_Map2
            // 
            this.button_Map2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // button_List2
            // 
            this.button_List2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // label_P4
            // 
            resources.ApplyResources(this.label_P4, "label_P4");
            this.label_P4.Name = "label_P4";
            // 
            // label_P3
            // 
            resources.ApplyResources(this.label_P3, "label_P3");
            this.label_P3.Name = "label_P3";
            // 
            // comboBox_P4
            // 
            this.comboBox_P4.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P4.JobDepend = true;
            resources.ApplyResources(this.comboBox_P4, "comboBox_P4");
            this.comboBox_P4.Name = "comboBox_P4";
            this.comboBox_P4.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P4.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.NameAndCoordinates;
            this.comboBox_P4.SelectedIndexChanged += new System.EventHandler(this.comboBox_P4_SelectedIndexChanged);
            // 
            // comboBox_P3
            // 
            this.comboBox_P3.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P3.JobDepend = true;
            resources.ApplyResources(this.comboBox_P3, "comboBox_P3");
            this.comboBox_P3.Name = "comboBox_P3";
            this.comboBox_P3.TwoByte = ObveDex.Mobile.UIParts.StringType.Both;
            this.comboBox_P3.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.NameAndCoordinates;
            this.comboBox_P3.SelectedIndexChanged += new System.EventHandler(this.comboBox_P3_SelectedIndexChanged);
            // 
            // button_Map3
            // 
            this.button_Map3.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Map3, "button_Map3");
            this.button_Map3.Name = "button_Map3";
            this.button_Map3.Click += new System.EventHandler(this.button_MapP3_Click);
            // 
            // button_List3
            // 
            this.button_List3.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_List3, "button_List3");
            this.button_List3.Name = "button_List3";
            this.button_List3.Click += new System.EventHandler(this.button_ListP3_Click);
            // 
            // button_Map4
            // 
            this.button_Map4.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map4.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Map4, "button_Map4");
            this.button_Map4.Name = "button_Map4";
            this.button_Map4.Click += new System.EventHandler(this.button_MapP4_Click);
            // 
            // button_List4
            // 
            this.button_List4.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List4.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_List4, "button_List4");
            this.button_List4.Name = "button_List4";
            this.button_List4.Click += new System.EventHandler(this.button_ListP4_Click);
            // 
            // menuItem_StationSetup
            // 
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // DefinitionLineLineForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            this.HelpContents = "cogo_int_4pt";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionLineLineForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private ComboBoxString comboBox_P1;
        private ComboBoxString comboBox_P2;
        private BaseButton button_Map1;
        private BaseButton button_List1;
        private BaseButton button_Map2;
        private BaseButton button_List2;
        private System.Windows.Forms.Label label_P4;
        private System.Windows.Forms.Label label_P3;
        private ComboBoxString comboBox_P4;
        private ComboBoxString comboBox_P3;
        private BaseButton button_Map3;
        private BaseButton button_List3;
        private BaseButton button_Map4;
        private BaseButton button_List4;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;
    }
}
