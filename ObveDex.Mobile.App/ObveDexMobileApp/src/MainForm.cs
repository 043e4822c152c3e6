/*
 * Builds the main menu window: one tab per category from RootModule plus a final My Menu tab, each
 * tab a large-icon list with a Back button. Choosing an item either descends into its children or
 * runs its ExecFunc on the instance data. Descending pushes the page's current items onto that
 * page's own stack so that Back can pop them. m_PageItems holds what each page shows now and
 * m_PageParents the way back, and ShowItems keeps both in step with the controls. My Menu is
 * rebuilt from the saved names whenever its edit dialog reports OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The main menu: a page of menu items per category and one for My Menu.
    /// Choosing an item opens its child items, or runs it on the program's instance data.
    /// </summary>
    internal sealed class MainForm : Form
    {
        private readonly AppMainData m_Data;
        private readonly TabControl tabControl_Category;
        private readonly ImageList imageList_Icon;
        /// <summary>
        /// Keyed by page so each tab keeps its own current list and its own history, apart from the
        /// other tabs.
        /// </summary>
        private readonly Dictionary<TabPage, AppMenuItem[]> m_PageItems = new Dictionary<TabPage, AppMenuItem[]>();
        private readonly Dictionary<TabPage, Stack<AppMenuItem[]>> m_PageParents = new Dictionary<TabPage, Stack<AppMenuItem[]>>();

        public MainForm(AppMainData data)
        {
            m_Data = data;
            this.Text = Resources.TitleMain + " - " + data.AppInstanceData.DataCenter.JobName;
            this.Font = new Font(FontFamily.GenericSansSerif, 8.25F);
            this.ClientSize = new Size(240, 294);
            this.imageList_Icon = new ImageList() { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit };
            this.tabControl_Category = new TabControl() { Dock = DockStyle.Fill };
            // Category i takes the i-th of these names. All modules of a category go on one page,
            // and a null item array from GetAppMenuItems counts as no items.
            string[] categories = { Resources.CategorySurvey, Resources.CategoryStakeout, Resources.CategoryCogo };
            for (int category = 0; category < MyMenuTool.GetLength(data.RootModule); category++)
            {
                List<AppMenuItem> items = new List<AppMenuItem>();
                for (int module = 0; module < MyMenuTool.GetLength(data.RootModule[category]); module++)
                    items.AddRange(MyMenuTool.GetAppMenuItems(data.RootModule, category, module) ?? new AppMenuItem[0]);
                this.AddPage(categories[category], items.ToArray());
            }
            // Added last, which EditMyMenu relies on when it takes the final tab as My Menu.
            this.AddPage(Resources.CategoryMyMenu, this.ReadMyMenu());
            this.Controls.Add(this.tabControl_Category);

            MenuItem menuItem_Main = new MenuItem(Resources.MenuMain);
            menuItem_Main.MenuItems.Add(Resources.MenuMyMenuEdit, (sender, e) => this.EditMyMenu());
            menuItem_Main.MenuItems.Add(Resources.MenuAbout, (sender, e) => this.ShowAbout());
            menuItem_Main.MenuItems.Add(Resources.MenuExit, (sender, e) => this.Close());
            this.Menu = new MainMenu(new MenuItem[] { menuItem_Main });
        }

        /// <summary>
        /// Opens the item's child items on the current page, or runs its function with the instance data.
        /// </summary>
        internal DialogResult Choose(AppMenuItem item)
        {
            // Children take precedence: an item with both children and ExecFunc opens its
            // children. The items shown now are pushed before the change so Back returns to
            // exactly them.
            if (item.ChildMenu != null)
            {
                TabPage page = this.tabControl_Category.SelectedTab;
                m_PageParents[page].Push(m_PageItems[page]);
                this.ShowItems(page, item.ChildMenu);
                return DialogResult.None;
            }
            if (item.ExecFunc != null)
                return item.ExecFunc(m_Data.AppInstanceData);
            return DialogResult.None;
        }

        private void AddPage(string title, AppMenuItem[] items)
        {
            TabPage page = new TabPage(title);
            ListView listView = new ListView() { Dock = DockStyle.Fill, View = View.LargeIcon, LargeImageList = this.imageList_Icon, MultiSelect = false };
            listView.ItemActivate += (sender, e) => this.Choose((AppMenuItem)listView.SelectedItems[0].Tag);
            Button button_Back = new Button() { Text = Resources.ButtonBack, Dock = DockStyle.Top, Visible = false };
            button_Back.Click += (sender, e) => this.ShowItems(page, m_PageParents[page].Pop());
            // The list is added first and the Back button second, because ShowItems finds them as
            // Controls[0] and Controls[1].
            page.Controls.Add(listView);
            page.Controls.Add(button_Back);
            // The stack must exist before ShowItems runs, since ShowItems reads its Count to show
            // or hide Back.
            m_PageParents[page] = new Stack<AppMenuItem[]>();
            this.tabControl_Category.TabPages.Add(page);
            this.ShowItems(page, items);
        }

        private void ShowItems(TabPage page, AppMenuItem[] items)
        {
            // Records the items first so that Choose later pushes what is really on screen.
            m_PageItems[page] = items;
            ListView listView = (ListView)page.Controls[0];
            page.Controls[1].Visible = m_PageParents[page].Count > 0;
            listView.Items.Clear();
            foreach (AppMenuItem item in items)
            {
                int image = -1;
                if (item.LargeIcon != null)
                {
                    // Every showing appends the item's icon again and points the item at the new
                    // last index; an item without an icon gets image -1.
                    this.imageList_Icon.Images.Add(item.LargeIcon);
                    image = this.imageList_Icon.Images.Count - 1;
                }
                listView.Items.Add(new ListViewItem(item.Title, image) { Tag = item });
            }
        }

        /// <summary>
        /// The saved My Menu's items, found among the categories' items and their children.
        /// </summary>
        private AppMenuItem[] ReadMyMenu()
        {
            List<string> names = new List<string>();
            bool isDefaultData = false;
            MyMenuXML.Read(MyMenuXML.FullPath, ref names, ref isDefaultData);
            // Indexes top items and their direct children by MenuItemString, a later item
            // replacing an earlier one with the same string. The saved names then pick from this
            // index in saved order. Names not found are dropped, and a name saved twice appears
            // twice.
            Dictionary<string, AppMenuItem> items = new Dictionary<string, AppMenuItem>();
            for (int category = 0; category < MyMenuTool.GetLength(m_Data.RootModule); category++)
            {
                for (int module = 0; module < MyMenuTool.GetLength(m_Data.RootModule[category]); module++)
                {
                    foreach (AppMenuItem item in MyMenuTool.GetAppMenuItems(m_Data.RootModule, category, module) ?? new AppMenuItem[0])
                    {
                        items[item.MenuItemString] = item;
                        foreach (AppMenuItem child in item.ChildMenu ?? new AppMenuItem[0])
                            items[child.MenuItemString] = child;
                    }
                }
            }
            List<AppMenuItem> myMenu = new List<AppMenuItem>();
            foreach (string name in names)
            {
                if (items.ContainsKey(name))
                    myMenu.Add(items[name]);
            }
            return myMenu.ToArray();
        }

        private void EditMyMenu()
        {
            using (MyMenuEditForm form = new MyMenuEditForm(m_Data))
            {
                TabPage page = this.tabControl_Category.TabPages[this.tabControl_Category.TabCount - 1];
                // On the edit form's OK the My Menu page's history is cleared and its list reread,
                // so Back cannot return to items from before the edit.
                form.ButtonOK_Click += (sender, e) => { m_PageParents[page].Clear(); this.ShowItems(page, this.ReadMyMenu()); };
                form.ShowDialog(this);
            }
        }

        private void ShowAbout()
        {
            using (AboutForm form = new AboutForm())
            {
                form.ShowDialog(this);
                // Only after the About form has closed does its Confirmation decide whether the
                // warning follows.
                if (form.Confirmation)
                    MesBox.Show(Resources.WarMes_PassCodeNotAccepted, MessageBoxIcon.Warning);
            }
        }
    }
}
