/*
 * Holds the road reference point job's own state on top of the as-built base data: the station
 * setup, the road type and the reference point CoordRef. It also reads and writes the tab to open
 * first, kept in the registry.
 */
namespace ObveDex.Mobile.App {
    using ObveDex.Mobile.Common;

    internal class CogoRoadData : BaseCalcAsBuiltData {
        StationSetup m_StationSetup = null;

        public CogoRoadData() : base() {
        }

        public StationSetup StationSetup {
            get {
                return m_StationSetup;
            }
            set {
                m_StationSetup = value;
            }
        }


        CogoRoadType m_CogoRoadType;
        public CogoRoadType CogoRoadType {
            get {
                return m_CogoRoadType;
            }
            set {
                m_CogoRoadType = value;
            }
        }


        SurveyCoordinate m_CoordRef = new SurveyCoordinate();
        public SurveyCoordinate CoordRef {
            get {
                return m_CoordRef;
            }
            set {
                m_CoordRef = value;
            }
        }

        /// <summary>
        /// Empties the reference, BP and EP points in place rather than replacing them, so any
        /// holder of the same SurveyCoordinate objects sees them emptied too.
        /// </summary>
        public void Clear(){
            CoordRef.Empty();
            CoordBP.Empty();
            CoordEP.Empty();
        }

        /// <summary>
        /// Uses the same key and value name as WriteReg_DefaultTab, with 1 passed as the fallback.
        /// </summary>
        public int ReadReg_DefaultTab(){
            return (int)RegistryMgr.GetValue("App.Stack\\Cogo\\RoadTab" ,"TabPage" ,1);
        }
        public void WriteReg_DefaultTab(int defaultTab){
            RegistryMgr.SetValue("App.Stack\\Cogo\\RoadTab" ,"TabPage" ,defaultTab);
        }
    }
}
