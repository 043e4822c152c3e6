/*
 * Carries the slope survey's shared working state between its forms: the job manager (DataCenter),
 * the station setup object, the chosen calculation way, the measured point list and a back
 * reference to SlopeWayForm. The instrument and target coordinates depend on the current station's
 * state: set up, pure and not set up, or neither. A pure, not-set-up station is treated as
 * standing at the origin with zero instrument height, so targets come out relative to the
 * instrument. Clear resets the coordinate check and empties the point list; the module entry point
 * and SlopeWayForm call it on start and after the station is set up again.
 */
using System.Collections.Generic;
using CommDev = ObveDex.Mobile.Communications;
using Common = ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    internal class SlopeData
    {
        #region フィールド
        /// <summary>JOB管理</summary>
        private DataCenter m_DataCenter;

        /// <summary>器械設置共有オブジェクト</summary>
        private StationSetup m_StationSetup;

        /// <summary>計算方式</summary>
        private MeasureWay m_MeasureWay = MeasureWay.BetweenInstAndTarget;

        /// <summary>地形点入力データリスト</summary>
        private List<PointData> m_ListPoint = new List<PointData>();

        /// <summary>参照WayForm</summary>
        private SlopeWayForm m_SlopeWayForm;

        #endregion フィールド

        #region プロパティ

        /// <summary>
        /// DataCenter。
        /// </summary>
        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }

        /// <summary>
        /// StationSetupオブジェクト
        /// </summary>
        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }

        /// <summary>
        /// 計算方式
        /// </summary>
        public MeasureWay MeasureWay
        {
            set { m_MeasureWay = value; }
            get { return m_MeasureWay; }
        }

        /// <summary>
        /// 測定データリスト
        /// </summary>
        public List<PointData> ListPoint
        {
            // There is no setter, so every form works on this same list instance and edits made on
            // one page are seen by the others.
            get { return m_ListPoint; }
        }


        /// <summary>
        /// 器械座標
        /// </summary>
        public Common.Coordinate InstrumentCoordinate
        {
            get
            {
                // DataCenter must be assigned before this getter runs, or it throws a
                // NullReferenceException.
                CommDev.Station stn = DataCenter.CurrentStation;
                Common.Coordinate coord;

                if (stn.SetupDone)
                {
                    coord = stn.InstrumentCoordinate;
                }
                else if (stn.IsPureNotSetupDone) // ピュア器械は特別処理(再設置すると器械座標が変化)
                {
                    // Only this case ignores the station's stored coordinate; the set-up case and
                    // the remaining case both return stn.InstrumentCoordinate.
                    coord = new Common.Coordinate(
                        0, 0, 0);
                }
                else
                {
                    coord = stn.InstrumentCoordinate;
                }

                return coord;
            }
        }

        /// <summary>
        /// Way画面を設定
        /// </summary>
        public SlopeWayForm SlopeWayForm
        {
            get { return m_SlopeWayForm; }
            set { m_SlopeWayForm = value; }
        }

        #endregion プロパティ

        /// <summary>
        /// 目標点+2Dの場合を考慮して、観測値から目標座標を求める
        /// </summary>
        /// <param name="tsRawData"></param>
        /// <returns></returns>
        public Common.Coordinate GetTargetCoordinate(CommDev.TSRawData tsRawData)
        {
            // getTargetCoordinate計算用の器械座標
            CommDev.Station stn = null;

            // 器械設置有の場合は無条件
            if (DataCenter.CurrentStation.SetupDone)
            {
                stn = DataCenter.CurrentStation;
            }
            // ピュア器械設置の場合、座標変換用疑似器械
            else if (DataCenter.CurrentStation.IsPureNotSetupDone) // ピュア器械の場合特殊処理
            {
                Common.Coordinate coord = InstrumentCoordinate; // 現在設定されている器械座標を取得します

                // A temporary station, never stored in DataCenter, with backsight 0, instrument at
                // the origin from InstrumentCoordinate and height 0, so a raw observation converts
                // to coordinates relative to the instrument.
                stn = new CommDev.Station();
                stn.SetBackSightAngle(new Common.Angle(0)); // 角度は不要
                stn.SetInstrumentCoordinate(coord);
                stn.SetInstrumentHeight(new Common.Distance(0)); // 器械高は0で計算
            }
            // ピュア後前方のとき
            else
            {
                stn = DataCenter.CurrentStation; // ピュア後前方の場合の処理
            }

            // In the set-up case and the remaining case this uses the real current station with
            // its own backsight and instrument height.
            return stn.GetTargetCoordinate(tsRawData); // 目標点座標を求める
        }

        #region プライベートメソッド

        /// <summary>
        /// データを削除。器械設置チェックを未実施に戻す。
        /// </summary>
        public void Clear()
        {
            // 強制器械設置
            StationSetup.CoordCheckDone = false;

            // Setting CoordCheckDone to false first means the next station check runs again;
            // StationSetup must already be assigned or the method throws before the list is
            // touched.
            if (ListPoint != null)
            {
                ListPoint.Clear();
            }
        }
        #endregion プライベートメソッド
    }
}
