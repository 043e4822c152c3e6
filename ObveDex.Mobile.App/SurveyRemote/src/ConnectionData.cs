/*
 * Holds one connection between two survey points: the start and end SurveyCoordinate objects, the
 * CAD icons at each end, the CAD line joining them, and a selection flag. CoordinateStart and
 * CoordinateEnd read and write the Coordinate inside whichever SurveyCoordinate objects are held
 * at the time, so assigning a new SurveyCoordinateStart changes what CoordinateStart reaches. The
 * constructor creates both SurveyCoordinate objects so these pass-through properties work before
 * anything is assigned.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    class ConnectionData
    {
        // 起点 座標データ
        public SurveyCoordinate SurveyCoordinateStart
        {
            get
            {
                return m_CoordStart;
            }
            set
            {
                m_CoordStart = value;
            }
        }

        // 終点 座標データ
        public SurveyCoordinate SurveyCoordinateEnd
        {
            get
            {
                return m_CoordEnd;
            }
            set
            {
                m_CoordEnd = value;
            }
        }

        // 後 座標
        public Coordinate CoordinateStart
        {
            get
            {
                // Reaches through m_CoordStart, so if SurveyCoordinateStart has been set to null
                // this access throws a NullReferenceException.
                return m_CoordStart.Coordinate;
            }
            set
            {
                m_CoordStart.Coordinate = value;
            }
        }

        // 前 座標
        public Coordinate CoordinateEnd
        {
            get
            {
                // Same pass-through as CoordinateStart, applied to m_CoordEnd.
                return m_CoordEnd.Coordinate;
            }
            set
            {
                m_CoordEnd.Coordinate = value;
            }
        }

        // Cad 起点
        public CadIconEntity CadIconEntityStart
        {
            get
            {
                return m_CadIconEntityStart;
            }
            set
            {
                m_CadIconEntityStart = value;
            }
        }

        // Cad 終点
        public CadIconEntity CadIconEntityEnd
        {
            get
            {
                return m_CadIconEntityEnd;
            }
            set
            {
                m_CadIconEntityEnd = value;
            }
        }

        // Cad 線分
        public CadLineEntity CadLineEntity
        {
            get
            {
                return m_CadLineEntity;
            }
            set
            {
                m_CadLineEntity = value;
            }
        }

        // Cad 点フラグ
        public bool SelectFlag
        {
            get
            {
                return m_SelectFlag;
            }
            set
            {
                m_SelectFlag = value;
            }
        }

        private SurveyCoordinate m_CoordStart;
        private SurveyCoordinate m_CoordEnd;
        /// <summary>
        /// The three CAD entities are not created by the constructor and stay null until a caller
        /// assigns them.
        /// </summary>
        private CadIconEntity m_CadIconEntityStart;
        private CadIconEntity m_CadIconEntityEnd;
        private CadLineEntity m_CadLineEntity;
        private bool m_SelectFlag;

        public ConnectionData()
        {
            m_CoordStart = new SurveyCoordinate();

            m_CoordEnd = new SurveyCoordinate();

            // A new connection always starts unselected.
            m_SelectFlag = false;
        }
    }
}
