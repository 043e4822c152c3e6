using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The debug settings, kept in the registry under Debug: how the pages reach the instrument
    /// (CommWay; TSCom, through TSControl, unless set otherwise).
    /// </summary>
    public class DebugPrmIO
    {
        private const string RegRoot = "Debug";
        private const string RegCommWay = "CommWay";

        public DebugPrmIO()
        {
            this.CommWay = DebugWay.TSCom;
        }

        public DebugWay CommWay { get; set; }

        public void Read()
        {
            this.CommWay = (DebugWay)(int)RegistryMgr.GetValue(RegRoot, RegCommWay, (int)DebugWay.TSCom);
        }
    }
}
