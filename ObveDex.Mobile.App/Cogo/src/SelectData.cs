/*
 * Holds one picked survey coordinate together with the CAD icon and point entities that show it on
 * the map. The coordinate setter stores a newly built SurveyCoordinate from the given value rather
 * than the caller's instance.
 */
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Cad描画エンティティ保持クラス
    /// </summary>
    class SelectData
    {
        // データプロパティ
        private SurveyCoordinate m_Coord = new SurveyCoordinate();
        public SurveyCoordinate SurveyCoordinate
        {
            get { return m_Coord; }
            // A new object is built from the value here, so reading the property does not give
            // back the same instance that was assigned.
            set { m_Coord = new SurveyCoordinate(value); }
        }
        // アイコンCadEntityプロパティ
        private CadIconEntity m_CadIconEntity = null;
        public CadIconEntity CadIconEntity
        {
            set { m_CadIconEntity = value; }
            get { return m_CadIconEntity; }
        }
        // 点のメモリープロパティ
        private CadPointEntity m_CadPointEntity = null;
        public CadPointEntity CadPointEntity
        {
            set { m_CadPointEntity = value; }
            get { return m_CadPointEntity; }
        }
    }
}
