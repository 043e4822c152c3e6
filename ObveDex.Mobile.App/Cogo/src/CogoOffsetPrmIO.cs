/*
 * Holds five settings for the distance-direction calculation input and persists them through
 * RegistryMgr under one key. Read fetches each value by name and converts the stored int into an
 * enum or bool. Write stores each setting back as an int under the same names. Booleans go out as
 * 1 or 0 through BoolToInt, and IntToBool reads any non-zero number as true. Until Read runs, the
 * properties keep their field initializers.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 品名：観測分野 距離方向計算入力パラメータ入出力クラス
	/// 概要：観測分野の距離方向計算入力パラメータの入出力を行うクラス
	///       レジストリ入出力は、レジストリアクセスユニットを使用する
	/// 名前空間 ObveDex.Mobile.App
	/// </summary>
	class CogoOffsetPrmIO
	{
        #region フィールド
		/// <summary>
		/// レジストリ用定数：観測方法
		/// </summary>
		const string RegDirection = "Direction";

		/// <summary>
		/// レジストリ用定数：距離入力方法
		/// </summary>
		const string RegDimention = "Dimention";

		/// <summary>
		/// レジストリ用定数：勾配・高低選択
		/// </summary>
		const string RegSelectWayHeight = "SelectWayHeight";

		/// <summary>
		/// レジストリ用定数：直線のときの指定点
		/// </summary>
		const string RegSelectWayRefPoint = "SelectWayRefPoint";
		
		/// <summary>
		/// レジストリ用定数：P1の高さ固定
		/// </summary>
		const string RegP1HeightConst = "P1HeightConst";
		#endregion

		#region プロパティ
		/// <summary>
		/// 観測方法種類プロパティ
		/// </summary>
		private Dimention m_Dimention = Dimention._3D;

		/// <summary>
		/// 観測方法プロパティ
		/// </summary>
		private bool m_Direction = true;

		public Dimention Dimention
		{
			set
			{
				this.m_Dimention = value;
			}
			get
			{
				return this.m_Dimention;
			}
		}

		public bool Direction
		{
			set
			{
				this.m_Direction = value;
			}
			get
			{
				return this.m_Direction;
			}
		}

		private DefSelectWayHeight m_SelectWayHeight = DefSelectWayHeight.Height;
		public DefSelectWayHeight SelectWayHeight
		{
			set
			{
				this.m_SelectWayHeight = value;
			}
			get
			{
				return this.m_SelectWayHeight;
			}
		}

		private bool m_SelectWayRefPoint = false;
        public bool SelectWayRefPoint
		{
			set
			{
				this.m_SelectWayRefPoint = value;
			}
			get
			{
				return this.m_SelectWayRefPoint;
			}
		}

		private bool m_P1HeightConst = false;
		public bool P1HeightConst
		{
			set
			{
				this.m_P1HeightConst = value;
			}
			get
			{
				return this.m_P1HeightConst;
			}
		}
		#endregion

		/// <summary>
		/// レジストリキー名称
		/// </summary>
		static string RegKeyName {
			get {
				// All five values share this subkey, so Read and Write must use the same names for
				// a value to round-trip.
				return "App\\CogoOffset";
			}
		}

		#region 外部メソッド
		/// <summary>
		/// レジストリを読み込む
		/// </summary>
		public void Read()
		{
			// Reused as scratch for each boolean setting, which is stored as an int and converted
			// after the fetch.
			int storedValue = 0;

			// 座標入力/角度・距離入力の読込
			Dimention = (Dimention)RegistryMgr.GetValue(RegKeyName, RegDimention, 1);
			// 観測方法の読込
			storedValue = (int)RegistryMgr.GetValue(RegKeyName, RegDirection, 1);
			// Stored 0 gives false; any other integer, such as 1 or 5, gives true.
			Direction = (IntToBool(storedValue));

			// 勾配・高低選択の読込
			SelectWayHeight = (DefSelectWayHeight)RegistryMgr.GetValue(RegKeyName, RegSelectWayHeight, 0);			
			// 直線のときの指定点読込
			storedValue = (int)RegistryMgr.GetValue(RegKeyName, RegSelectWayRefPoint, 0);			
			// Same int-to-bool conversion as Direction; 0 is passed as the third argument here,
			// where Direction passes 1.
			SelectWayRefPoint = (IntToBool(storedValue));									
			
			// P1の高さ固定読込
			storedValue = (int)RegistryMgr.GetValue(RegKeyName, RegP1HeightConst, 0);			
			// Converted like the other flags, so only a stored 0 leaves the P1 height unfixed.
			P1HeightConst = (IntToBool(storedValue));									
		}

		/// <summary>
		/// レジストリを書き込む
		/// </summary>
		public void Write()
		{
			// 座標入力/角度・距離入力の書込			
			RegistryMgr.SetValue(RegKeyName, RegDimention, (int)Dimention);
			// 観測方法の書込
			RegistryMgr.SetValue(RegKeyName, RegDirection, BoolToInt(Direction));

			// 勾配・高低選択の書込
			RegistryMgr.SetValue(RegKeyName, RegSelectWayHeight, (int)SelectWayHeight);
			// 直線のときの指定点書込
			RegistryMgr.SetValue(RegKeyName, RegSelectWayRefPoint, BoolToInt(SelectWayRefPoint));
			// P1の高さ固定の書込
			RegistryMgr.SetValue(RegKeyName, RegP1HeightConst, BoolToInt(P1HeightConst));

		}
        #endregion

		#region private メソッド
		/// <summary>
		/// int型値をbool型値に変換する
		/// </summary>
		/// <param name="input">int型値</param>
		/// <returns>bool：int型値が0の場合false、それ以外はtrue</returns>
		static bool IntToBool(int input)
		{
			// Only zero maps to false, so values Write never produces, like 2 or -1, still read
			// back as true.
			if (input == 0) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Inverse of IntToBool for the values Write stores: true gives 1 and false gives 0, so
		/// writing then reading returns the same bool.
		/// </summary>
		static int BoolToInt(bool input)
		{
			if (input) {
				return 1;
			}
			return 0;
		}
		#endregion
	}
}
