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
        protected PagePanel panel_Top;
        protected PagePanel panel_Bottom;
        protected PagePanel panel_Button;
        protected Panel panel_OKCancel;
        public BaseButton button_First;
        public BaseButton button_Second;
        public BaseButton button_Third;
        public BaseButton button_Fourth;
        private BaseButton button_TS;
        private MenuItem menuItem_End;
        private bool m_PanelBottom = true;
        private bool m_PanelButton = true;

        public BaseFormNextPrev()
        {
            this.panel_Top = new PagePanel() { Name = "panel_Top", Dock = DockStyle.Fill };
            this.panel_Bottom = new PagePanel() { Name = "panel_Bottom", Dock = DockStyle.Bottom, Height = 48 };
            this.panel_Button = new PagePanel() { Name = "panel_Button", Dock = DockStyle.Bottom, Height = 26 };
            this.panel_OKCancel = new Panel() { Name = "panel_OKCancel", Dock = DockStyle.Bottom, Height = 28, CausesValidation = false };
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
            this.button_TS = new BaseButton() { Name = "button_TS", Text = "TS", Bounds = new Rectangle(82, 2, 76, 24), Visible = false };
            this.button_TS.Click += (sender, e) => this.OnButtonTSClicked();
            this.panel_OKCancel.Controls.Add(this.ButtonOK);
            this.panel_OKCancel.Controls.Add(this.button_TS);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Button);
            this.Controls.Add(this.panel_OKCancel);

            this.menuItem_End = new MenuItem("End");
            this.menuItem_End.Click += (sender, e) => this.OnMenuItemEndClick(sender, e);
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

        /// <summary>
        /// The instrument button at the page's foot; it shows on a page that handles OnButtonTSClicked.
        /// </summary>
        public MapTsType MapTsIcon { get; set; }

        public bool MenuItemEndVisible
        {
            get { return this.menuItem_End.Visible; }
            set { this.menuItem_End.Visible = value; }
        }

        /// <summary>
        /// The page manager that shows this page; null for a page shown on its own.
        /// </summary>
        public BaseFormPageManage PageManage { get; internal set; }

        /// <summary>
        /// The page's number in its page manager.
        /// </summary>
        public int Page
        {
            get { return this.PageManage == null ? 0 : this.PageManage.IndexOf(this); }
        }

        /// <summary>
        /// Converts a position on the 96-dpi page to the screen's.
        /// </summary>
        public Point NewLocation(int x, int y)
        {
            return new Point(DPITool.GetWidth(x), DPITool.GetHeight(y));
        }

        /// <summary>
        /// Converts positions on the 96-dpi page to the screen's.
        /// </summary>
        public FormLocation FormLocation
        {
            get { return new FormLocation(); }
        }

        /// <summary>
        /// The width a context menu takes: its widest item's text and the menu's margins.
        /// </summary>
        public int CalcContextMenuWidth(ContextMenu menu)
        {
            int width = 0;
            foreach (MenuItem item in menu.MenuItems)
                width = Math.Max(width, TextRenderer.MeasureText(item.Text, SystemInformation.MenuFont).Width);
            return width + DPITool.GetWidth(32);
        }

        /// <summary>
        /// Opens the context menu at the point of the page.
        /// </summary>
        public void ShowContextMenu(ContextMenu menu, Point point)
        {
            menu.Show(this, point);
        }

        /// <summary>
        /// Puts a titled field on the page's content, a row of 48 a field: its title, and the control below it.
        /// </summary>
        protected T AddRow<T>(int row, string title, T control) where T : Control
        {
            this.panel_Top.Controls.Add(new Label() { Text = title, Bounds = new Rectangle(4, 6 + row * 48, 232, 16) });
            control.Bounds = new Rectangle(4, 24 + row * 48, 232, 20);
            this.panel_Top.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Moves a control up (negative) or down by the 96-dpi distance.
        /// </summary>
        public void ShiftControlVertical(Control control, int shift)
        {
            control.Top += DPITool.GetHeight(shift);
        }

        /// <summary>
        /// Adds a page to this page's page manager.
        /// </summary>
        public void Add(BaseFormNextPrev page)
        {
            this.PageManage.Add(page);
        }

        /// <summary>
        /// Shows the page over this one; closing it comes back here.
        /// </summary>
        public void MoveToThePage(BaseFormNextPrev page)
        {
            this.PageManage.MoveTo(page, true);
        }

        /// <summary>
        /// Goes to the page of that number, closing the pages over it, and loads it anew.
        /// </summary>
        public void MoveToThePage(int page)
        {
            this.MoveToThePage(page, true);
        }

        /// <summary>
        /// Goes to the page of that number, closing the pages over it; reload loads it anew.
        /// </summary>
        public void MoveToThePage(int page, bool reload)
        {
            this.PageManage.MoveTo(this.PageManage[page], reload);
        }

        /// <summary>
        /// Ends the page with OK: in a page manager the next page (in the order they were added)
        /// follows, and after the last page the dialog ends with OK; a page shown on its own closes.
        /// </summary>
        public new void CloseOK()
        {
            if (this.PageManage == null)
                base.CloseOK();
            else if (this.Page + 1 < this.PageManage.Count)
                this.MoveToThePage(this.PageManage[this.Page + 1]);
            else
                this.CloseAll(true);
        }

        /// <summary>
        /// Closes every page and ends the page manager's dialog: with OK when mode is true, else Cancel.
        /// </summary>
        public void CloseAll(bool mode)
        {
            if (this.PageManage != null)
            {
                this.PageManage.CloseAll(mode);
            }
            else
            {
                this.DialogResult = mode ? DialogResult.OK : DialogResult.Cancel;
                this.Close();
            }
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
        /// Called each time the page becomes the active window; in a page manager, each time the
        /// page is shown, or shows again when the page or dialog over it closes.
        /// </summary>
        protected virtual void OnActivated()
        {
        }

        /// <summary>
        /// Called each time the page stops being the active window.
        /// </summary>
        protected virtual void OnDeactivate()
        {
        }

        /// <summary>
        /// Called when the page shows again, the page over it having gone back.
        /// </summary>
        protected virtual void OnPageDecrement()
        {
        }

        /// <summary>
        /// The instrument button at the page's foot was tapped.
        /// </summary>
        protected virtual void OnButtonTSClicked()
        {
        }

        internal void PageLoad()
        {
            this.OnPageLoad();
        }

        internal void PageDecrement()
        {
            this.OnPageDecrement();
        }

        internal void PageActivated()
        {
            this.OnActivated();
        }

        /// <summary>
        /// End in the menu closes the page, or all the pages of its page manager, with Cancel.
        /// </summary>
        protected virtual void OnMenuItemEndClick(object sender, EventArgs e)
        {
            this.CloseAll(false);
        }

        /// <summary>
        /// OK with no handler ends the page with OK (CloseOK).
        /// </summary>
        protected override void OnButtonOKClick(EventArgs e)
        {
            if (this.HasButtonOKClick)
                base.OnButtonOKClick(e);
            else
                this.CloseOK();
        }

        /// <summary>
        /// In a page manager, Cancel with no handler goes back to the page before.
        /// </summary>
        protected override void OnButtonCancelClick(EventArgs e)
        {
            if (this.PageManage == null || this.HasButtonCancelClick)
                base.OnButtonCancelClick(e);
            else
                this.Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            System.Reflection.MethodInfo handler = this.GetType().GetMethod("OnButtonTSClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            this.button_TS.Visible = this.MapTsIcon != MapTsType.None && handler.DeclaringType != typeof(BaseFormNextPrev);
            base.OnLoad(e);
            if (this.PageManage == null)
                this.OnPageLoad();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (this.PageManage == null)
                this.OnActivated();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible && this.PageManage != null)
                this.BeginInvoke(new MethodInvoker(this.OnActivated));
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Mono disables the open forms while a dialog shows and enables them as it closes: the
            // top page of its page manager (a page over it is still there then) had opened it.
            if (this.Enabled && this.PageManage != null && this.PageManage.IsTop(this))
                this.BeginInvoke(new MethodInvoker(this.OnActivated));
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.OnDeactivate();
        }
    }

    /// <summary>
    /// A page's panel; the pages' designer code brackets its set-up with BeginInit and EndInit. A
    /// panel has nothing to hold back until EndInit (the designer code suspends its layout itself).
    /// </summary>
    public class PagePanel : Panel, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
