/*
 * Application-specific enums for the coordinate geometry code: input way, angle form, calculation
 * type, road calculation type, and a height-or-slope choice.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 品名：アプリケーション列挙型等クラス
    /// アプリケーション独自の列挙型定義
	/// ObveDex.Mobile.App名前空間
    /// </summary>
    enum CogoWay
    {
        Coordinate, Angle
    }

	/// <summary>
	/// 角度計算
	/// </summary>
	enum AngleWay
	{
		HA, dHA
	}

    enum CogoType
    {
        CrossPoint, Offset, Areas, Road
		, CrossPoint_4Point
		, CrossPoint_LineLine, CrossPoint_LineCircle, CrossPoint_CircleCircle, CrossPoint_Line_Perpendicurars
		, AngleDistance_Angle, AngleDistance_Coord
		, RoadOffset
    }

	enum CogoRoadType
	{
		CrossPoint
	}

	/// <summary>
	/// 勾配・高低選択
	/// </summary>
	enum DefSelectWayHeight
	{
		/// <summary>
		/// CogoOffsetPrmIO writes this enum to the registry as its int, so Height is 0 and Slope 1;
		/// reordering members changes what saved values mean.
		/// </summary>
		Height, Slope
	}
}
