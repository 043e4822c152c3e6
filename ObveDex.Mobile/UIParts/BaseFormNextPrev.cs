using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A page: its content in panel_Top, a message area (panel_Bottom), four buttons (panel_Button),
    /// Cancel and OK at the foot, and a menu (BaseFormMenu) that ends with End.
    /// </summary>
    public class BaseFormNextPrev : BaseForm
    {
        protected Panel panel_Top;
        protected Panel panel_Bottom;
        protected Panel panel_Button;
        protected Panel panel_OKCancel;
        protected BaseButton button_First;
        protected BaseButton button_Second;
        protected BaseButton button_Third;
        protected BaseButton button_Fourth;
        private MenuItem menuItem_End;
        private bool m_PanelBottom = true;
        private bool m_PanelButton = true;

        public BaseFormNextPrev()
        {
            this.panel_Top = new Panel() { Name = "panel_Top", Dock = DockStyle.Fill };
            this.panel_Bottom = new Panel() { Name = "panel_Bottom", Dock = DockStyle.Bottom, Height = 48 };
            this.panel_Button = new Panel() { Name = "panel_Button", Dock = DockStyle.Bottom, Height = 26 };
            this.panel_OKCancel = new Panel() { Name = "panel_OKCancel", Dock = DockStyle.Bottom, Height = 28 };
            this.button_First = new BaseButton() { Name = "button_First" };
            this.button_Second = new BaseButton() { Name = "button_Second" };
            this.button_Third = new BaseButton() { Name = "button_Third" };
            this.button_Fourth = new BaseButton() { Name = "button_Fourth" };
            BaseButton[] buttons = { this.button_First, this.button_Second, this.button_Third, this.button_Fourth };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Bounds = new Rectangle(i * 60, 1, 60, 24);
                this.panel_Button.Controls.Add(buttons[i]);
            }
            this.ButtonCancel.Location = new Point(2, 2);
            this.ButtonOK.Location = new Point(162, 2);
            this.panel_OKCancel.Controls.Add(this.ButtonCancel);
            this.panel_OKCancel.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Button);
            this.Controls.Add(this.panel_OKCancel);

            this.menuItem_End = new MenuItem("End");
            this.menuItem_End.Click += (sender, e) => this.OnMenuItemEndClick(e);
            this.BaseFormMenu = new MenuItem("Menu");
            this.BaseFormMenu.MenuItems.Add(this.menuItem_End);
            this.Menu = new MainMenu(new MenuItem[] { this.BaseFormMenu });
        }

        /// <summary>
        /// The page's menu; the items a page adds come before End.
        /// </summary>
        public MenuItem BaseFormMenu { get; private set; }

        public bool PanelBottom
        {
            get { return m_PanelBottom; }
            set { m_PanelBottom = value; this.panel_Bottom.Visible = value; }
        }

        public bool PanelButton
        {
            get { return m_PanelButton; }
            set { m_PanelButton = value; this.panel_Button.Visible = value; }
        }

        public bool MenuItemEndVisible
        {
            get { return this.menuItem_End.Visible; }
            set { this.menuItem_End.Visible = value; }
        }

        /// <summary>
        /// Called when the page is shown, in place of Form_Load.
        /// </summary>
        protected virtual void OnPageLoad()
        {
            this.BaseFormMenu.MenuItems.Remove(this.menuItem_End);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_End);
        }

        /// <summary>
        /// End in the menu closes the page with Cancel.
        /// </summary>
        protected virtual void OnMenuItemEndClick(EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.OnPageLoad();
        }
    }
}
