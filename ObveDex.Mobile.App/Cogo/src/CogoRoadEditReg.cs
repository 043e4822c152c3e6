using System.IO;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataCenter;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Reg for Cogo (RoadCalc...)
	/// </summary>
    internal static class CogoRoadEditReg
    {
        //-----------------------------------------------------
        //ROOT　in Register
        //-----------------------------------------------------
        static private string m_Root = "Cogo";              //Cogo

        /// <summary>
        /// READ ONLY　REG ROOT PATH STRING
        /// REG = App/Cogo
        /// </summary>
        internal static string RegRoot
        {
            // Path.Combine joins with the platform separator, so on Windows this yields "App\Cogo"
            // rather than a slash form.
            get { return  System.IO.Path.Combine("App",  m_Root) ; }
        }

        /// <summary>
        /// RegKey for Road Offset Computation includs full path of Register
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private static string GetRegKey(string keyName)
        {
            // Unlike RegRoot, these keys start at "Cogo" without the "App" prefix, so callers
            // combine them with a base themselves.
            return System.IO.Path.Combine(m_Root, keyName);
        }

        /// <summary>
        /// Cogo Specific Options
        /// </summary>
        internal static string RegCogoRoadInputWay { get { return "CogoRoadInputWay"; } }
        /// <summary>
        /// Cogo option keys are bare names with no root prepended, unlike the stakeout keys below.
        /// </summary>
        internal static string RegCogoRoadDirection { get { return "CogoRoadDirection"; } }
        internal static string RegCogoRoadDimention { get { return "CogoRoadDimention"; } }

        /// <summary>
        /// for StackOut
        /// </summary>
        internal static string StackCenterName { get { return GetRegKey("CenterName"); } }
        /// <summary>
        /// Each stakeout key comes out as "Cogo" joined to the name, for example "Cogo\Width".
        /// </summary>
        internal static string StackWidth { get { return GetRegKey("Width"); } }
        internal static string StackVertical { get { return GetRegKey("Vertical"); } }
        internal static string StackSlope { get { return GetRegKey("Slope"); } }
        internal static string StackCenterHeight { get { return GetRegKey("CenterHeight"); } }
        internal static string StackHeight { get { return GetRegKey("Height"); } }
    }
}
