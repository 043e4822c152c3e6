/*
 * Holds the inputs and results for a corner cut-off stakeout: up to four corner coordinates with
 * their raw total-station observations, the cut style, distances, division count and point-count
 * mode, and the list of points to stake out. CalcMsrPoints turns observations into the corner
 * coordinates. CalcStakeOutCorner then passes those coordinates to BasicCalc2D and rebuilds
 * StakeoutInfoList from the result. The clear methods empty the coordinates, raw data and result
 * list, and DataHAReset also clears the current station setup. ClearObservedCoord is shared state,
 * raised here when the coordinate selection way changes or the setup is reset.
 */
using System.Collections.Generic;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DataCenter;
using AppResource = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Window角切りデータ格納クラス
	/// </summary>
	internal class CornerCutData : BaseStakeoutData
	{
		/// <summary>
		/// Rebuilt on every calculation and emptied by each clear method; it holds one entry per
		/// point to stake out.
		/// </summary>
		private List<BaseStakeoutInfo> m_stakeoutInfoList = new List<BaseStakeoutInfo>();

		private CornerStyle m_Style;
		private CornerCutOffLineType m_LineStyle;
		private CornerCutOffCurveType m_CurveStyle;

		private PointNumDefinition m_PointNumDefinition;

		/// <summary>
		/// Two distance parameters; the straight cut passes both to BasicCalc2D, while the curve
		/// uses only the first one, as its radius.
		/// </summary>
		private Distance[] m_DistancePrms = new Distance[2];

		/// <summary>
		/// Number of points the curve cut produces; each point's name is built from its index and
		/// this value.
		/// </summary>
		private int m_divNum = 1;

		private CoordSelectWay m_CoordSelectWay;

		private bool m_reStationSetup;

		private bool m_clearOservedCoord = true;

		/// <summary>
		/// Corner points P1 to P4; CalcMsrPoints passes these by ref, so it may replace the
		/// instances, and CalcStakeOutCorner reads P4 only in four-point mode.
		/// </summary>
		private SurveyCoordinate m_CoordP1 = new SurveyCoordinate();
		private SurveyCoordinate m_CoordP2 = new SurveyCoordinate(0, 0, 0);
		private SurveyCoordinate m_CoordP3 = new SurveyCoordinate();
		private SurveyCoordinate m_CoordP4 = new SurveyCoordinate();


		/// <summary>
		/// Raw observations kept per corner; CheckTSRawData reads their slope distances.
		/// </summary>
		private TSRawData m_TSRawDataP1 = new TSRawData();
		private TSRawData m_TSRawDataP2 = new TSRawData();
		private TSRawData m_TSRawDataP3 = new TSRawData();
		private TSRawData m_TSRawDataP4 = new TSRawData();


		/// <summary>
		/// 切り直角点の設定をします。
		/// </summary>
		public CornerStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; }
		}

		/// <summary>
		/// 切り直線の設定をします。
		/// </summary>
		public CornerCutOffLineType LineStyle
		{
			get { return m_LineStyle; }
			set { m_LineStyle = value; }
		}

		/// <summary>
		///  切り曲線の設定をします。
		/// </summary>
		public CornerCutOffCurveType CurveStyle
		{
			get { return m_CurveStyle; }
			set { m_CurveStyle = value; }
		}

		/// <summary>
		/// 図形の定義点に関するモード変数
		/// </summary>
		public PointNumDefinition PointNumDefinition
		{
			get { return m_PointNumDefinition; }
			set { m_PointNumDefinition = value; }
		}
		
		/// <summary>
		/// 計算結果を保持する
		/// </summary>
		public List<BaseStakeoutInfo> StakeoutInfoList
		{
			get { return m_stakeoutInfoList; }
			set { m_stakeoutInfoList = value; }
		}

		/// <summary>
		/// 座標取得方法
		/// </summary>
		public CoordSelectWay CoordSelectWay
		{
			get { return m_CoordSelectWay; }
			set
			{
				// Only an actual change of method raises ClearObservedCoord; assigning the current
				// value leaves the flag as it was.
				if (m_CoordSelectWay != value)
				{
					ClearObservedCoord = true;
				}

				m_CoordSelectWay = value;
			}
		}

		/// <summary>
		/// 数値距離を取得または設定します。
		/// </summary>
		public Distance[] DistancePrms
		{
			get { return m_DistancePrms; }
			set { m_DistancePrms = value; }
		}

		/// <summary>
		/// 分割数を取得または設定します。
		/// </summary>
		public int DivNum
		{
			get { return m_divNum; }
			set { m_divNum = value; }
		}

		/// <summary>
		/// 前方交会などを選択して初期化に遷移してきたときに、既存の観測座標の取得を行わないようにする変数
		/// </summary>
		public bool ClearObservedCoord
		{
			get { return m_clearOservedCoord; }
			set { m_clearOservedCoord = value; }
		}

		/// <summary>
		/// 測定終了後の再器械設置に関わる変数
		/// </summary>
		public bool ReStationSetup
		{
			get { return m_reStationSetup; }
			set { m_reStationSetup = value; }
		}

		#region 座標、TSRawDataの取得･設定
		public SurveyCoordinate CoordP1
		{
			get { return m_CoordP1; }
			set { m_CoordP1 = value; }
		}

		public SurveyCoordinate CoordP2
		{
			get { return m_CoordP2; }
			set { m_CoordP2 = value; }
		}

		public SurveyCoordinate CoordP3
		{
			get { return m_CoordP3; }
			set { m_CoordP3 = value; }
		}

		public SurveyCoordinate CoordP4
		{
			get { return m_CoordP4; }
			set { m_CoordP4 = value; }
		}

		
		public TSRawData TSRawDataP1
		{
			get { return m_TSRawDataP1; }
			set { m_TSRawDataP1 = value; }
		}

		public TSRawData TSRawDataP2
		{
			get { return m_TSRawDataP2; }
			set { m_TSRawDataP2 = value; }
		}

		public TSRawData TSRawDataP3
		{
			get { return m_TSRawDataP3; }
			set { m_TSRawDataP3 = value; }
		}

		public TSRawData TSRawDataP4
		{
			get { return m_TSRawDataP4; }
			set { m_TSRawDataP4 = value; }
		}
		#endregion

		/// <summary>
		/// Window角切りの計算を行い、計算結果を取得します。
		/// </summary>
		/// <returns>StatusOK：正常　それ以外：異常</returns>
		public BasicCalc2D.Status CalcStakeOutCorner()
		{
			// Three slots for the three-point definition; any other definition gets four.
			Coordinate[] PtList;

			if (PointNumDefinition == PointNumDefinition.Point3Definition)
			{
				PtList = new Coordinate[3];
			}
			else
			{
				PtList = new Coordinate[4];
			}

			//配列に座標値を代入
			PtList[0] = m_CoordP1.Coordinate;
			PtList[1] = m_CoordP2.Coordinate;
			PtList[2] = m_CoordP3.Coordinate;

			if (PointNumDefinition == PointNumDefinition.Point4Definition)
			{
				PtList[3] = m_CoordP4.Coordinate;
			}
			
			// Emptied before the calculation, so a failed status leaves the list empty instead of
			// holding the previous results.
			m_stakeoutInfoList.Clear();

			// 計算部
			if (Style == CornerStyle.Line)
			{
				// 角切り（直線）
				CornerCutOffLineResult resultLine = new CornerCutOffLineResult();
				// The two output slots are allocated here before the call fills them through the
				// ref parameter.
				resultLine.CornerCutOffPtArray = new Coordinate[2];
				resultLine.CornerCutOffPtArray[0] = new Coordinate();
				resultLine.CornerCutOffPtArray[1] = new Coordinate();

				BasicCalc2D.Status status = BasicCalc2D.CalcCornerCutOffLine(m_LineStyle, m_DistancePrms, PtList, ref resultLine);

				// On failure the status is returned unchanged and no stakeout points are added.
				if (status != BasicCalc2D.Status.Normally) return status;

				SurveyCoordinate pointA = new SurveyCoordinate(resultLine.CornerCutOffPtArray[0]);
				SurveyCoordinate pointB = new SurveyCoordinate(resultLine.CornerCutOffPtArray[1]);

				// The two ends of the cut line become the stakeout points, named from resources.
				pointA.PointName = AppResource.StakeOutPoint1;
				pointB.PointName = AppResource.StakeOutPoint2;

				m_stakeoutInfoList.Add(new BaseStakeoutInfo(pointA));
				m_stakeoutInfoList.Add(new BaseStakeoutInfo(pointB));

				return status;
			}
			else 
			{
				// m_DivNum分割
				CornerCutOffCurveResult resultCurve = new CornerCutOffCurveResult();
				resultCurve.CornerCutOffPtArray = new Coordinate[m_divNum];

				for (int index = 0; index < m_divNum - 1; index++)
				{
					resultCurve.CornerCutOffPtArray[index] = new Coordinate();
				}

				// The curve branch takes its radius from the first distance parameter.
				Distance r = m_DistancePrms[0];

				BasicCalc2D.Status status = BasicCalc2D.CalcCornerCutOffCurve(
					m_CurveStyle, r, m_divNum, PtList, ref resultCurve);

				if (status != BasicCalc2D.Status.Normally) return status;

				for (int index = 0; index < resultCurve.CornerCutOffPtArray.Length; index++)
				{
					SurveyCoordinate point = new SurveyCoordinate(resultCurve.CornerCutOffPtArray[index]);
					// Names are the zero-based index over the division count; for example, the
					// third point with DivNum 4 is named "2/4".
					point.PointName = index.ToString() + "/" + m_divNum.ToString();

					m_stakeoutInfoList.Add(new BaseStakeoutInfo(point));
				}

				return status;
			}
		}

		#region 各種観測
		/// <summary>
		/// 角点観測データの計算
		/// </summary>
		public void CalcMsrPoints(TSRawData tsRawDataP1, TSRawData tsRawDataP2, TSRawData tsRawDataP3, TSRawData tsRawDataP4)
		{
			// Each raw observation is reduced against the current station to a 2D coordinate. The
			// coordinate is written into the matching corner field and labelled P1 to P4.
			StakeoutTools.CalcMsrPoint2D(Station, tsRawDataP1, AppResources.Draw_P1, ref m_CoordP1);
			StakeoutTools.CalcMsrPoint2D(Station, tsRawDataP2, AppResources.Draw_P2, ref m_CoordP2);
			StakeoutTools.CalcMsrPoint2D(Station, tsRawDataP3, AppResources.Draw_P3, ref m_CoordP3);
			StakeoutTools.CalcMsrPoint2D(Station, tsRawDataP4, AppResources.Draw_P4, ref m_CoordP4);
		}

		#endregion

		#region クリア処理
		/// <summary>
		/// 内部データのクリア処理
		/// </summary>
		public void Clear()
		{
			// Coordinates are cleared first, then raw data; both calls also empty the result list.
			CoordClear();
			TsRawDataClear();
		}

		public void CoordClear()
		{
			//幾何図形の座標のクリア
			m_CoordP1.Empty();
			m_CoordP2.Empty();
			m_CoordP3.Empty();
			m_CoordP4.Empty();

			m_stakeoutInfoList.Clear();
		}

		public void TsRawDataClear()
		{
			//TSRawDataのクリア（器高の情報は除く）
			m_TSRawDataP1.Empty();
			m_TSRawDataP2.Empty();
			m_TSRawDataP3.Empty();
			m_TSRawDataP4.Empty();
			m_stakeoutInfoList.Clear();
		}

		/// <summary>
		/// 器械設置データの初期化
		/// </summary>
		public void DataHAReset()
		{
			// データをクリアする
			Clear();
			// Set after clearing so that the next initialization does not reuse observed
			// coordinates.
			ClearObservedCoord = true;
			
			// Also discards the shared station setup held by the data center, not only this
			// object's own data.
			DataCenter.CurrentStation.ClearSetup();
		}
		#endregion // クリア処理

		#region その他の処理

		/// <summary>
		/// True when at least one of the four corners has a measured slope distance, and false when
		/// all four are empty.
		/// </summary>
		public bool CheckTSRawData()
		{
			if (TSRawDataP1.SlopeDistance != Distance.DataEmpty
				|| TSRawDataP2.SlopeDistance != Distance.DataEmpty
				|| TSRawDataP3.SlopeDistance != Distance.DataEmpty
				|| TSRawDataP4.SlopeDistance != Distance.DataEmpty)
			{
				return true;
			}

			return false;
		}
		#endregion //その他の処理
	}
}
