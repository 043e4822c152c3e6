/*
 * Holds one measured target point for the slope survey: its surveyed coordinate plus the CAD point
 * and icon entities tied to it. SlopeData keeps these in ListPoint, and SlopeWayForm.DrawCadData
 * overwrites CadPointEntity on every redraw, so that reference always belongs to the latest
 * drawing. The coordinate starts as a new SurveyCoordinate, while both entity references start
 * null.
 */
using CommDev = ObveDex.Mobile.Communications;
using Cad = ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    internal class PointData
    {        
        #region フィールド
        /// <summary>カドポイントエンティティ</summary>
        private Cad.CadPointEntity m_CadPointEntity = null;

        /// <summary>測定座標</summary>
        private SurveyCoordinate m_Coord = new SurveyCoordinate();
        /// <summary>Cadアイコンエンティティ</summary>
        private Cad.CadIconEntity m_CadIconEntity = null;
        #endregion フィールド
        #region プロパティ

        /// <summary>
        /// Cadポイントエンティティ
        /// </summary>
        public Cad.CadPointEntity CadPointEntity
        {
            get { return m_CadPointEntity; }
            set { m_CadPointEntity = value; }
        }

        /// <summary>
        /// 測定座標
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            get { return m_Coord; }
            set { m_Coord = value; }
        }

        /// <summary>
        /// CADアイコンエンティティ
        /// </summary>
        public Cad.CadIconEntity CadIconEntity
        {
            get { return m_CadIconEntity; }
            set { m_CadIconEntity = value; }        
        }
        #endregion プロパティ
    }
}
