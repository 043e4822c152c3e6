/*
 * Builds the menu tree for the coordinate geometry tools and opens a dialog for whichever entry
 * the user picks. The constructor fills a top-level array of four entries, or six when the road
 * package check passes. Entries 0 and 3 only open child menus, while every other entry binds an
 * ExecFunc delegate. Each delegate casts its sender to AppInstanceData and copies its DataCenter
 * and StationSetup into a new data object. It then checks that the needed job is selected, clears
 * the data and shows a page manager, returning that dialog's result. Static members build storage
 * key paths rooted at "Cogo" for the tools' input values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DataCenter;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class Cogo : RootModule
    {
        #region Constructor
        public Cogo()
        {
            // The base menu has four entries. Two more road entries (indices 4 and 5) exist only
            // when CheckPackageRoad is true, and the same check at the end of the constructor
            // fills them, so both checks must agree for every slot to be set.
            int cnt = 4;
            if (AppPackageTool.CheckPackageRoad())
            {
                cnt = 6;
            }
            this.AppMenu = new AppMenuItem[cnt];

            // Entry 0 has no ExecFunc of its own. It carries the HelpContents key and a five-item
            // child menu, one child per intersection method.
            this.AppMenu[0] = new AppMenuItem();
            this.AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.CogoIntersection);
            this.AppMenu[0].Title = Properties.Resources.TitleIntersection;
            this.AppMenu[0].MenuItemString = MyMenuDefine.COGO_XPOINT.ToString();
            this.AppMenu[0].HelpContents = "cogo_int";

            this.AppMenu[0].ChildMenu = new AppMenuItem[5];

            this.AppMenu[0].ChildMenu[0] = new AppMenuItem();
            this.AppMenu[0].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.CogoIntersection4P);
            this.AppMenu[0].ChildMenu[0].Title = Properties.Resources.TitleIntersection4P;
            // Each child binds a delegate to an instance method that only picks the CogoType
            // passed to CogoModule. The title, icon and MenuItemString of a child describe the
            // same command.
            this.AppMenu[0].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(this.Intersection4P);
            this.AppMenu[0].ChildMenu[0].MenuItemString = MyMenuDefine.COGO_XPOINT_4POINT.ToString();

            this.AppMenu[0].ChildMenu[1] = new AppMenuItem();
            this.AppMenu[0].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.CogoIntersection2L);
            this.AppMenu[0].ChildMenu[1].Title = Properties.Resources.TitleIntersection2L;
            this.AppMenu[0].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.Intersection2L);
            this.AppMenu[0].ChildMenu[1].MenuItemString = MyMenuDefine.COGO_XPOINT_2LINE.ToString();

            this.AppMenu[0].ChildMenu[2] = new AppMenuItem();
            this.AppMenu[0].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.CogoIntersectionCL);
            this.AppMenu[0].ChildMenu[2].Title = Properties.Resources.TitleIntersectionCL;
            this.AppMenu[0].ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(this.IntersectionCL);
            this.AppMenu[0].ChildMenu[2].MenuItemString = MyMenuDefine.COGO_XPOINT_CIRCLELINE.ToString();

            this.AppMenu[0].ChildMenu[3] = new AppMenuItem();
            this.AppMenu[0].ChildMenu[3].LargeIcon = AppResources.LoadIcon(IconType.CogoIntersectionCC);
            this.AppMenu[0].ChildMenu[3].Title = Properties.Resources.TitleIntersectionCC;
            this.AppMenu[0].ChildMenu[3].ExecFunc = new AppMenuItem.ExecFunction(this.IntersectionCC);
            this.AppMenu[0].ChildMenu[3].MenuItemString = MyMenuDefine.COGO_XPOINT_2CIRCLE.ToString();

            this.AppMenu[0].ChildMenu[4] = new AppMenuItem();
            this.AppMenu[0].ChildMenu[4].LargeIcon = AppResources.LoadIcon(IconType.CogoIntersectionPT);
            this.AppMenu[0].ChildMenu[4].Title = Properties.Resources.TitleIntersectionPT;
            this.AppMenu[0].ChildMenu[4].ExecFunc = new AppMenuItem.ExecFunction(this.IntersectionPT);
            this.AppMenu[0].ChildMenu[4].MenuItemString = MyMenuDefine.COGO_XPOINT_2LINE_PERPENDICULARS.ToString();

            // Entries 1 and 2 are direct commands without a child menu. They run CogoModule with
            // CogoType.Offset and CogoType.Areas.
            this.AppMenu[1] = new AppMenuItem();
            this.AppMenu[1].LargeIcon = AppResources.LoadIcon(IconType.CogoOffsetPoint);
            this.AppMenu[1].Title = Properties.Resources.TitleOffsetPoint;
            this.AppMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.OffsetPoint);
            this.AppMenu[1].MenuItemString = MyMenuDefine.COGO_OFFSET.ToString();

            this.AppMenu[2] = new AppMenuItem();
            this.AppMenu[2].LargeIcon = AppResources.LoadIcon(IconType.CogoArea);
            this.AppMenu[2].Title = Properties.Resources.TitleArea;
            this.AppMenu[2].ExecFunc = new AppMenuItem.ExecFunction(this.Area);
            this.AppMenu[2].MenuItemString = MyMenuDefine.COGO_AREA.ToString();

            this.AppMenu[3] = new AppMenuItem();
            this.AppMenu[3].LargeIcon = AppResources.LoadIcon(IconType.CogoExchange);
            this.AppMenu[3].Title = Properties.Resources.TitleRawCoordExchange;
            this.AppMenu[3].MenuItemString = MyMenuDefine.COGO_EXCHANGE.ToString();
            this.AppMenu[3].HelpContents = "cogo_exchg";

            // The two exchange children map raw-to-coordinate conversions onto CogoType values:
            // Coord2Raw uses AngleDistance_Angle and Raw2Coord uses AngleDistance_Coord.
            this.AppMenu[3].ChildMenu = new AppMenuItem[2];

            this.AppMenu[3].ChildMenu[0] = new AppMenuItem();
            this.AppMenu[3].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.CogoCoord2Raw);
            this.AppMenu[3].ChildMenu[0].Title = Properties.Resources.TitleCoord2Raw;
            this.AppMenu[3].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(this.Coord2Raw);
            this.AppMenu[3].ChildMenu[0].MenuItemString = MyMenuDefine.COGO_EXCHANGE_COORD2RAW.ToString();

            this.AppMenu[3].ChildMenu[1] = new AppMenuItem();
            this.AppMenu[3].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.CogoRaw2Coord);
            this.AppMenu[3].ChildMenu[1].Title = Properties.Resources.TitleRaw2Coord;
            this.AppMenu[3].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(this.Raw2Coord);
            this.AppMenu[3].ChildMenu[1].MenuItemString = MyMenuDefine.COGO_EXCHANGE_RAW2COORD.ToString();

            if (AppPackageTool.CheckPackageRoad())
            {
                // Both road entries go through CheckSelected_JobRoad rather than
                // CheckSelected_JobInfo. They open CogoRoadPageManage instead of CogoPageManage.
                this.AppMenu[4] = new AppMenuItem();
                this.AppMenu[4].LargeIcon = AppResources.LoadIcon(IconType.CacOffset);
                this.AppMenu[4].Title = Properties.Resources.TitleRoadRefPoint;
                this.AppMenu[4].ExecFunc = new AppMenuItem.ExecFunction(this.CalcAsBuild);
                this.AppMenu[4].MenuItemString = MyMenuDefine.COGO_ROAD_REFPOINT.ToString();

                this.AppMenu[5] = new AppMenuItem();
                this.AppMenu[5].LargeIcon = AppResources.LoadIcon(IconType.CacWidth);
                this.AppMenu[5].Title = Properties.Resources.TitleRoadWidthStake;
                this.AppMenu[5].ExecFunc = new AppMenuItem.ExecFunction(this.CalcRoadOffset);
                this.AppMenu[5].MenuItemString = MyMenuDefine.COGO_ROAD_WIDTHSTAKE.ToString();
            }
        }
        #endregion

        #region Intersection

        /// <summary>
        /// The five intersection handlers differ only in the CogoType they pass, so adding a method
        /// needs a handler here plus a child slot in the constructor.
        /// </summary>
        private DialogResult Intersection4P(object sender)
        {
            return this.CogoModule(sender, CogoType.CrossPoint_4Point);
        }
        private DialogResult Intersection2L(object sender)
        {
            return this.CogoModule(sender, CogoType.CrossPoint_LineLine);
        }
        private DialogResult IntersectionCL(object sender)
        {
            return this.CogoModule(sender, CogoType.CrossPoint_LineCircle);
        }
        private DialogResult IntersectionCC(object sender)
        {
            return this.CogoModule(sender, CogoType.CrossPoint_CircleCircle);
        }

        private DialogResult IntersectionPT(object sender)
        {
            return this.CogoModule(sender, CogoType.CrossPoint_Line_Perpendicurars);
        }
        #endregion

        #region Others
        private DialogResult OffsetPoint(object sender)
        {
            return this.CogoModule(sender, CogoType.Offset);
        }
        private DialogResult Area(object sender)
        {
            return this.CogoModule(sender, CogoType.Areas);
        }
        private DialogResult Coord2Raw(object sender)
        {
            return this.CogoModule(sender, CogoType.AngleDistance_Angle);
        }
        private DialogResult Raw2Coord(object sender)
        {
            return this.CogoModule(sender, CogoType.AngleDistance_Coord);
        }
        #endregion

        #region COGO MAIN

        private DialogResult CogoModule(object sender, CogoType type)
        {
            // The direct cast throws InvalidCastException when the menu passes anything other than
            // AppInstanceData.
            AppInstanceData appInstanceData = (AppInstanceData)sender;

            // A fresh CogoData is built on every call, so no field set by an earlier session
            // carries over. Only DataCenter and StationSetup come from the instance data.
            CogoData data = new CogoData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;

            JobManagerTool job = new JobManagerTool(data.DataCenter);
            // If no job is selected, the method returns Cancel before any dialog is created.
            if (!job.CheckSelected_JobInfo()) return DialogResult.Cancel;

            return CogoModuleMain(data, type);
        }
        private DialogResult CogoModuleMain(CogoData data, CogoType type)
        {
            // The type is stored before Clear and before the manager is built, because the manager
            // receives the data in its constructor. CoordCheckDone is forced to false at the start
            // of every session.
            data.CogoType = type;
            data.StationSetup.CoordCheckDone = false;
            data.Clear();

            // The using block disposes the manager after ShowDialog returns. The caller gets
            // exactly the dialog's result.
            using (CogoPageManage manager = new CogoPageManage(data))
            {
                return manager.ShowDialog();
            }
        }

        private DialogResult CalcAsBuild(object sender)
        {
            // This is the handler for road entry 4. It follows the same cast-and-copy pattern as
            // CogoModule, but with CogoRoadData.
            AppInstanceData appInstanceData = (AppInstanceData)sender;

            CogoRoadData data = new CogoRoadData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;

            return CogoCalcAsBuild(data);
        }

        private DialogResult CogoCalcAsBuild(CogoRoadData data)
        {
            JobManagerTool job = new JobManagerTool(data.DataCenter);
            if (!job.CheckSelected_JobRoad()) return DialogResult.Cancel;

            return CalcAsBuildMain(data);
        }

        private DialogResult CalcAsBuildMain(CogoRoadData data)
        {
            // The result starts as Cancel. An early return, an exception before ShowDialog or a
            // failed BP/EP lookup all yield Cancel to the menu.
            DialogResult result = DialogResult.Cancel;
            try
            {
                data.StationSetup.CoordCheckDone = false;
                data.Clear();

                BaseCalcAsBuildModule baseCalcAsBuildModule = new BaseCalcAsBuildModule(data.DataCenter);
                // When FindDefaultBPEP fails, the dialog is never shown. The return happens inside
                // the try block and still returns Cancel.
                if (!baseCalcAsBuildModule.FindDefaultBPEP()) return DialogResult.Cancel;
                // The begin and end point coordinates and their cumulative values are copied onto
                // the data before the manager is constructed with it.
                data.CoordBP = baseCalcAsBuildModule.CoordBP;
                data.CoordEP = baseCalcAsBuildModule.CoordEP;
                data.CumulativeBP = baseCalcAsBuildModule.CumulativeBP;
                data.CumulativeEP = baseCalcAsBuildModule.CumulativeEP;

                using (CogoRoadPageManage manager = new CogoRoadPageManage(data))
                {
                    result = manager.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                // Exceptions are shown to the user and swallowed. If the exception happens while
                // disposing the manager, result still holds what ShowDialog returned.
                UIParts.ExceptionMessage.Show(exception);
            }
            return result;
        }

        private DialogResult CalcRoadOffset(object sender)
        {
            // This is the instance handler for road entry 5. It delegates to the static path with
            // inputCoordinate false.
            AppInstanceData appInstanceData = (AppInstanceData)sender;

            CogoRoadOffsetData data = new CogoRoadOffsetData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;

            return CogoCalcRoadOffset(data);
        }

        /// <summary>
        /// This is a static entry point for callers outside the menu. It runs the same road offset
        /// dialog with inputCoordinate true. It writes coord only when the dialog ends with OK and
        /// returns true only then. In every other case coord keeps the value the caller passed in.
        /// </summary>
        public static bool CalcRoadOffset(object sender, ref SurveyCoordinate coord)
        {
            AppInstanceData appInstanceData = (AppInstanceData)sender;

            CogoRoadOffsetData data = new CogoRoadOffsetData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;

            JobManagerTool job = new JobManagerTool(data.DataCenter);
            DialogResult dlgResult = DialogResult.Cancel;
            // When no road job is selected, the dialog is skipped and the method returns false.
            if (job.CheckSelected_JobRoad())
            {
                dlgResult = CogoCalcRoadOffsetMain(data, true);
                if (dlgResult == DialogResult.OK)
                {
                    coord = data.RoadOffsetCoord;
                }
                if (dlgResult == DialogResult.OK)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reached from the menu handler. It performs the same road job check before running the
        /// shared dialog code.
        /// </summary>
        private static DialogResult CogoCalcRoadOffset(CogoRoadOffsetData data)
        {
            JobManagerTool job = new JobManagerTool(data.DataCenter);
            if (!job.CheckSelected_JobRoad()) return DialogResult.Cancel;

            return CogoCalcRoadOffsetMain(data, false);
        }

        /// <summary>
        /// The inputCoordinate flag is the only difference between the menu path (false) and the
        /// static coord path (true). It is passed straight to the CogoRoadPageManage constructor.
        /// Reset, BP/EP lookup and exception handling match CalcAsBuildMain.
        /// </summary>
        private static DialogResult CogoCalcRoadOffsetMain(CogoRoadOffsetData data, bool inputCoordinate)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                data.StationSetup.CoordCheckDone = false;
                data.Clear();

                BaseCalcAsBuildModule baseCalcAsBuildModule = new BaseCalcAsBuildModule(data.DataCenter);
                if (!baseCalcAsBuildModule.FindDefaultBPEP()) return DialogResult.Cancel;
                data.CoordBP = baseCalcAsBuildModule.CoordBP;
                data.CoordEP = baseCalcAsBuildModule.CoordEP;
                data.CumulativeBP = baseCalcAsBuildModule.CumulativeBP;
                data.CumulativeEP = baseCalcAsBuildModule.CumulativeEP;

                using (CogoRoadPageManage manager = new CogoRoadPageManage(data, inputCoordinate))
                {
                    result = manager.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                UIParts.ExceptionMessage.Show(exception);
            }
            return result;
        }

        #endregion

        #region Common

        /// <summary>
        /// This is the shared first path segment for all Stack* keys and for RegRoot.
        /// </summary>
        private static string m_Root = "Cogo";

        /// <summary>
        /// 該当のRegistryKeyに変換する
        /// </summary>
        private static string GetRegKey(string keyName)
        {
            // Path.Combine inserts the platform directory separator, so "CoordP1" becomes
            // "Cogo\CoordP1" on Windows. A rooted keyName would replace the root entirely.
            return System.IO.Path.Combine(m_Root, keyName);
        }

        /// <summary>
        /// Each Stack* property recomputes its key on every get. The strings are fixed, so repeated
        /// reads return equal values.
        /// </summary>
        internal static string StackCoordP1
        {
            get { return GetRegKey("CoordP1"); }
        }
        internal static string StackCoordP2
        {
            get { return GetRegKey("CoordP2"); }
        }
        internal static string StackCoordP3
        {
            get { return GetRegKey("CoordP3"); }
        }
        internal static string StackCoordP4
        {
            get { return GetRegKey("CoordP4"); }
        }
        internal static string StackCoordC1
        {
            get { return GetRegKey("CoordC1"); }
        }
        internal static string StackCoordC2
        {
            get { return GetRegKey("CoordC2"); }
        }

        internal static string StackRadius1
        {
            get { return GetRegKey("Radius1"); }
        }
        internal static string StackRadius2
        {
            get { return GetRegKey("Radius2"); }
        }

        internal static string StackAngle
        {
            get { return GetRegKey("Angle"); }
        }

        internal static string StackdHA
        {
            get { return GetRegKey("dHA"); }
        }
        internal static string StackLength
        {
            get { return GetRegKey("Length"); }
        }

        internal static string StackWidth
        {
            get { return GetRegKey("Width"); }
        }
        internal static string StackHeight
        {
            get { return GetRegKey("Height"); }
        }

        internal static string StackSlope
        {
            get { return GetRegKey("Slope"); }
        }

        internal static string StackCoordRef
        {
            get { return GetRegKey("CoordRef"); }
        }
        internal static string StackAngLineOffset
        {
            get { return GetRegKey("AngLineOffset"); }
        }
        internal static string StackLDistLineOffset
        {
            get { return GetRegKey("DistLineOffset"); }
        }

        /// <summary>
        /// The layer names are plain constants. They are not placed under m_Root.
        /// </summary>
        internal static string LayerName
        {
            get { return "CogoLayer"; }
        }
        internal static string LayerNameDB
        {
            get { return "CogoLayerDB"; }
        }

        internal static string RegRoot
        {
            // This gives "App\Cogo" on Windows, a separate prefix from the Stack* keys, which
            // start at "Cogo".
            get { return System.IO.Path.Combine("App", m_Root); }
        }

        internal static bool AskEndModule()
        {
            // The question is the same end-survey message that CogoRoadOffsetForm shows from its
            // End menu item.
            DialogResult result = UIParts.MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question);
            // Only Yes ends the module. No, Cancel or any other result returns false.
            if (DialogResult.Yes == result)
            {
                return true;
            }

            return false;
        }

        #region Combo Box 1 Items

        /// <summary>
        /// ComboBoxのListを作成する
        /// </summary>
        /// <returns></returns>
        static internal List<string> GetComoboBoxList()
        {
            // The order is significant: callers index the list, where 0 means a new point and 1
            // means measure.
            List<string> list = new List<string>();
            list.Clear();
            list.Add(AppResources.ComboBox_NewPoint);       //0
            list.Add(AppResources.ComboBox_Measure);        //1
            return list;
        }

        #endregion
        #endregion

    }
}
