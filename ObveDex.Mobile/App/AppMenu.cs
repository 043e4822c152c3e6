using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// A module of the main menu: the menu items it adds.
    /// </summary>
    public class RootModule
    {
        public AppMenuItem[] AppMenu { get; set; }
    }

    /// <summary>
    /// One item of the main menu: it opens its child items, or runs its function.
    /// </summary>
    public class AppMenuItem
    {
        /// <summary>
        /// Runs a menu item; the sender is the program's AppInstanceData.
        /// </summary>
        public delegate DialogResult ExecFunction(object sender);

        public Icon LargeIcon { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// The item's name in the saved My Menu (a MyMenuDefine name).
        /// </summary>
        public string MenuItemString { get; set; }

        public string HelpContents { get; set; }

        public AppMenuItem[] ChildMenu { get; set; }

        public ExecFunction ExecFunc { get; set; }
    }

    /// <summary>
    /// What the program holds: the modules, a row per menu category, and the data they work on.
    /// </summary>
    public class AppMainData
    {
        public RootModule[][] RootModule { get; set; }

        public AppInstanceData AppInstanceData { get; set; }
    }

    /// <summary>
    /// The data every menu function is given: the current job and the station.
    /// </summary>
    public class AppInstanceData
    {
        public DataCenter DataCenter { get; set; }

        public StationSetup StationSetup { get; set; }
    }

    /// <summary>
    /// A tree node that stands for a menu item.
    /// </summary>
    public class AppMenuTreeNode : TreeNode
    {
        public AppMenuTreeNode(AppMenuItem appMenuItem)
            : base(appMenuItem.Title)
        {
            this.AppMenuItem = appMenuItem;
        }

        public AppMenuItem AppMenuItem { get; private set; }

        public override string ToString()
        {
            return this.AppMenuItem.Title;
        }
    }

    /// <summary>
    /// The names of the menu items, as the My Menu file keeps them.
    /// </summary>
    public enum MyMenuDefine
    {
        COGO_XPOINT,
        COGO_XPOINT_4POINT,
        COGO_XPOINT_2LINE,
        COGO_XPOINT_CIRCLELINE,
        COGO_XPOINT_2CIRCLE,
        COGO_XPOINT_2LINE_PERPENDICULARS,
        COGO_OFFSET,
        COGO_AREA,
        COGO_EXCHANGE,
        COGO_EXCHANGE_COORD2RAW,
        COGO_EXCHANGE_RAW2COORD,
        COGO_ROAD_REFPOINT,
        COGO_ROAD_WIDTHSTAKE,
        WindowFeatureMenu,
        SurveyRemote,
        SurveyRDM,
        SurveyREM,
        SurveySlopeMeasure,
    }

    /// <summary>
    /// Walks the modules' menus.
    /// </summary>
    public static class MyMenuTool
    {
        public static int GetLength<T>(T[] array)
        {
            return array == null ? 0 : array.Length;
        }

        public static AppMenuItem[] GetAppMenuItems(RootModule[][] rootModule, int categoryNumber, int moduleNumber)
        {
            if (categoryNumber >= GetLength(rootModule) || moduleNumber >= GetLength(rootModule[categoryNumber]))
                return null;
            RootModule module = rootModule[categoryNumber][moduleNumber];
            return module == null ? null : module.AppMenu;
        }
    }
}
