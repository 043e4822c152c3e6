/*
 * Holds one connection edge: a start and an end SurveyCoordinate, the CAD icons drawn at each end,
 * the CAD line joining them, and a delete flag. Both coordinates begin as new empty
 * SurveyCoordinate objects. The icon and line references stay null until a caller assigns them,
 * and the flag starts false.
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
    /// 接続辺クラス
    /// </summary>
    class ConnectionData{
        #region　メンバ変数
        /// <summary>観測点データクラス</summary>
        private SurveyCoordinate m_CoordStart = new SurveyCoordinate();
        private SurveyCoordinate m_CoordEnd = new SurveyCoordinate();
        /// <summary>CAD点アイコン</summary>
        private CadIconEntity m_CadIconEntityStart;
        private CadIconEntity m_CadIconEntityEnd;
        /// <summary>CAD線</summary>
        private CadLineEntity m_CadLineEntity;
        /// <summary>削除フラグ</summary>
        private bool m_DeleteFlag;
        #endregion

        #region プロパティ
        /// <summary>開始座標</summary>
        public SurveyCoordinate SurveyCoordinateStart {
            get { return m_CoordStart; }
            set { m_CoordStart = value; }
        }

        /// <summary>終了座標</summary>
        public SurveyCoordinate SurveyCoordinateEnd {
            get { return m_CoordEnd; }
            set { m_CoordEnd = value; }
        }

        /// <summary>
        /// 座標
        /// </summary>
        public Coordinate CoordinateStart {
            // Reads and writes go through the current start SurveyCoordinate, so setting this
            // changes that object's Coordinate instead of replacing the object. If
            // SurveyCoordinateStart is null, both accessors throw.
            get { return m_CoordStart.Coordinate; }
            set { m_CoordStart.Coordinate = value; }
        }

        /// <summary>
        /// 座標
        /// </summary>
        public Coordinate CoordinateEnd {
            // This is the same pass-through as CoordinateStart, applied to the end
            // SurveyCoordinate.
            get { return m_CoordEnd.Coordinate; }
            set { m_CoordEnd.Coordinate = value; }
        }

        /// <summary>
        /// CAD点アイコン
        /// </summary>
        public CadIconEntity CadIconEntityStart {
            get { return m_CadIconEntityStart; }
            set { m_CadIconEntityStart = value; }
        }

        /// <summary>
        /// CAD点アイコン
        /// </summary>
        public CadIconEntity CadIconEntityEnd {
            get { return m_CadIconEntityEnd; }
            set { m_CadIconEntityEnd = value; }
        }

        /// <summary>
        /// CAD線
        /// </summary>
        public CadLineEntity CadLineEntity {
            // Only the reference is stored, and nothing here redraws or removes the line when
            // either coordinate changes.
            get { return m_CadLineEntity; }
            set { m_CadLineEntity = value; }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        public bool DeleteFlag {
            get { return m_DeleteFlag; }
            set { m_DeleteFlag = value; }
        }
        #endregion
    }
}
