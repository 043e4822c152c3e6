/*
 * Bundles one survey point: its CAD point and CAD icon entities, its SurveyCoordinate, and a
 * TSRawData measurement record.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    class PointData
    {
        // Cad 点
        public CadPointEntity CadPointEntity
        {
            get
            {
                return m_CadPointEntity;
            }
            set
            {
                m_CadPointEntity = value;
            }
        }

        // 座標データ
        public SurveyCoordinate SurveyCoordinate
        {
            get
            {
                return m_Coord;
            }
            set
            {
                m_Coord = value;
            }
        }

        // Cad 記号点
        public CadIconEntity CadIconEntity
        {
            get
            {
                return m_CadIconEntity;
            }
            set
            {
                m_CadIconEntity = value;
            }
        }

        // 計測データ
        public TSRawData TsRawData
        {
            get
            {
                return m_TsRawData;
            }
            set
            {
                m_TsRawData = value;
            }
        }

        private CadPointEntity m_CadPointEntity;
        private SurveyCoordinate m_Coord;
        private CadIconEntity m_CadIconEntity;
        private TSRawData m_TsRawData;

        /// <summary>
        /// Only the coordinate and raw-data objects are created here, so callers can fill them in
        /// place; both CAD entities stay null until assigned.
        /// </summary>
        public PointData()
        {
            m_Coord = new SurveyCoordinate();
            m_TsRawData = new TSRawData();
        }
    }
}
