using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    partial class MyMenuEditForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyMenuEditForm));
            this.treeView_Basis = new TreeView();
            this.button_Add = new BaseButton();
            this.button_Del = new BaseButton();
            this.listBox_Selected = new ListBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.menuItem_Read = new MenuItem();
            this.menuItem_Write = new MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.label2);
            this.panel_Top.Controls.Add(this.label1);
            this.panel_Top.Controls.Add(this.listBox_Selected);
            this.panel_Top.Controls.Add(this.button_Del);
            this.panel_Top.Controls.Add(this.button_Add);
            this.panel_Top.Controls.Add(this.treeView_Basis);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Read);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Write);
            // 
            // treeView_Basis
            // 
            resources.ApplyResources(this.treeView_Basis, "treeView_Basis");
            this.treeView_Basis.Name = "treeView_Basis";
            this.treeView_Basis.GotFocus += new System.EventHandler(this.treeView_Basis_GotFocus);
            // 
            // button_Add
            // 
            this.button_Add.ButtonType = default(ButtonType);
            this.button_Add.ImagePosition = default(ImagePosition);
            resources.ApplyResources(this.button_Add, "button_Add");
            this.button_Add.Name = "button_Add";
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Del
            // 
            this.button_Del.ButtonType = default(ButtonType);
            this.button_Del.ImagePosition = default(ImagePosition);
            resources.ApplyResources(this.button_Del, "button_Del");
            this.button_Del.Name = "button_Del";
            this.button_Del.Click += new System.EventHandler(this.button_Del_Click);
            // 
            // listBox_Selected
            // 
            resources.ApplyResources(this.listBox_Selected, "listBox_Selected");
            this.listBox_Selected.Name = "listBox_Selected";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // menuItem_Read
            // 
            resources.ApplyResources(this.menuItem_Read, "menuItem_Read");
            this.menuItem_Read.Click += new System.EventHandler(this.menuItem_Read_Click);
            // 
            // menuItem_Write
            // 
            resources.ApplyResources(this.menuItem_Write, "menuItem_Write");
            this.menuItem_Write.Click += new System.EventHandler(this.menuItem_Write_Click);
            // 
            // MyMenuEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "main_mymenu_edit";
            this.Name = "MyMenuEditForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TreeView treeView_Basis;
        private BaseButton button_Del;
        private BaseButton button_Add;
        private ListBox listBox_Selected;
        private Label label1;
        private Label label2;
        private MenuItem menuItem_Read;
        private MenuItem menuItem_Write;
    }
}
