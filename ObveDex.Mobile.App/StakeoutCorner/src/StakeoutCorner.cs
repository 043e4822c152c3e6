/*
 * Registers the corner cut-off entry in the app menu and runs its session. A session builds a
 * CornerCutData from the app instance and requires a selected job. It then resets the data and
 * station, shows the page form modally, and clears the station afterwards. The class also defines
 * the registry key names and the layer name used by the module.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataCenter;
using AppResource = ObveDex.Mobile.App.Properties.Resources;
using BasicCalc2D = ObveDex.Mobile.Common.Calculation.BasicCalc2D;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Window角切り機能コントロールクラス
	/// </summary>
	public class StakeoutCorner : RootModule
	{
		// コンストラクタ
		public StakeoutCorner()
		{
			// A single menu item, whose exec function is CornerCut.
			AppMenu = new AppMenuItem[1];

			AppMenu[0] = new AppMenuItem();
			AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.WindowCorner);
			AppMenu[0].Title = AppResource.TitleStakeoutCorner;

			AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(CornerCut);
			AppMenu[0].MenuItemString = MyMenuDefine.WindowFeatureMenu.ToString();
		}

		//Window角切り実行部
		private DialogResult CornerCut(object sender)
		{
			// The sender is expected to be the app instance; its data center and station setup are
			// shared with the new data object.
			AppInstanceData instance = (AppInstanceData)sender;

			CornerCutData stakeoutData = new CornerCutData();
			stakeoutData.DataCenter = instance.DataCenter;
			stakeoutData.StationSetup = instance.StationSetup;

			JobManagerTool tool = new JobManagerTool(stakeoutData.DataCenter);
			if (tool.CheckSelected_JobInfo() == false)
			{
				// Without a selected job the form is never shown, but OK is still returned.
				return DialogResult.OK;
			}

			// Reset order is the coordinate check flag, then the data, then station
			// initialization, all before the form opens.
			stakeoutData.StationSetup.CoordCheckDone = false;
			stakeoutData.Clear();
			stakeoutData.InitStation();
			
			using (CornerCutPageForm form = new CornerCutPageForm(stakeoutData))
			{
				form.ShowDialog();
			}
			// Runs after the modal form has closed and been disposed.
			stakeoutData.ClearStation();

			return DialogResult.OK;
		}

		//Module内共通変数として使う。使用するレジストリキー名を定義
		//Window角切り追加
		internal static String RegRoot { get { return "StakeoutCorner"; } }
		/// <summary>
		/// Joins RegRoot and the key with the platform path separator, so on Windows StackCoordP1
		/// is "StakeoutCorner\CoordP1".
		/// </summary>
		private static String GetRegKey(String keyName) { return System.IO.Path.Combine(RegRoot, keyName); }
		internal static String StackCoordP1 { get { return GetRegKey("CoordP1"); } }
		internal static String StackCoordP2 { get { return GetRegKey("CoordP2"); } }
		internal static String StackCoordP3 { get { return GetRegKey("CoordP3"); } }
		internal static String StackCoordP4 { get { return GetRegKey("CoordP4"); } }
		internal static String StackLine1 { get { return GetRegKey("Line1"); } }
		internal static String StackLine2 { get { return GetRegKey("Line2"); } }
		internal static String StackCurve1 { get { return GetRegKey("Curve1"); } }
		internal static String StackCurve2 { get { return GetRegKey("Curve2"); } }

		internal static string GetLayerName()
		{
			return "CornerCutOff";
		}
	}
}
