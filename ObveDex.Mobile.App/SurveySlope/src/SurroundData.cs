/*
 * Holds one surround point: its SurveyCoordinate together with the CAD point and CAD icon drawn
 * for it. The coordinate begins as a new empty SurveyCoordinate, and both CAD references stay null
 * until assigned.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Log;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.StationSetup;
using ObveDex.Mobile.UIParts;
using System.Windows.Forms;

namespace ObveDex.Mobile.App{
    /// <summary>
    /// 周囲辺クラス
    /// </summary>
    class SurroundData{
        #region　メンバ変数
        /// <summary>観測点データクラス</summary>
        private SurveyCoordinate m_Coord = new SurveyCoordinate();
        /// <summary>CAD点アイコン</summary>
        private CadIconEntity m_CadIconEntity;
        /// <summary>CAD点</summary>
        private CadPointEntity m_CadPointEntity;
        #endregion

        #region プロパティ
        /// <summary>観測点</summary>
        public SurveyCoordinate SurveyCoordinate {
            get { return m_Coord; }
            set { m_Coord = value; }
        }

        /// <summary>
        /// 座標
        /// </summary>
        public Coordinate Coordinate {
            // Passes through to the held SurveyCoordinate, so setting this changes that object's
            // Coordinate. If SurveyCoordinate is set to null, both accessors throw.
            get { return m_Coord.Coordinate; }
            set { m_Coord.Coordinate = value; }
        }

        /// <summary>
        /// CAD点アイコン
        /// </summary>
        public CadIconEntity CadIconEntity {
            get { return m_CadIconEntity; }
            set { m_CadIconEntity = value; }
        }

        /// <summary>
        /// CAD点
        /// </summary>
        public CadPointEntity CadPointEntity {
            // Only the reference is stored, and nothing here keeps it in step with the coordinate
            // or the icon.
            get { return m_CadPointEntity; }
            set { m_CadPointEntity = value; }
        }
        #endregion
    }
}
