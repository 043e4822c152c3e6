/*
 * Registers the slope survey as one menu module and starts it. The constructor builds a single
 * menu entry whose function is Slope; Slope takes the job manager and station setup from the
 * AppInstanceData it receives, builds a SlopeData and, only when a job is selected, shows
 * SlopePageManage modally. The class also provides the CAD layer names and registry key names used
 * by the module's forms, and the end confirmation used by SlopeWayForm's End menu.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Common = ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 高低変動測量モジュールのエントリポイント。
    /// </summary>
    public class SurveySlope : RootModule
    {
        /// <summary>ルート</summary>
        private static string m_Root = "SurveySlope";

        /// <summary>
        /// Slope測量モジュールが使用するCADレイヤ名[Survey]。
        /// </summary>
        internal static string LayerName
        {
            // The three layer names differ, so each drawing purpose gets its own layer;
            // SlopeWayForm draws and deletes LayerNameSv.
            get { return "SurveySlopeLayer"; }
        }
        /// <summary>
        /// Slope測量モジュールが使用するCADレイヤ名[Survey]。
        /// </summary>
        internal static string LayerNameSv
        {
            get { return "SurveySlopeLayerSv"; }
        }
        /// <summary>
        /// Slope測量モジュールが使用するCADレイヤ名[Edit]。
        /// </summary>
        internal static string LayerNameEdit
        {
            get { return "SurveySlopeLayerEdit"; }
        }
               
        /// <summary>ルートキー</summary>

        internal static string RegRoot
        {
            // Path.Combine joins the parts with the platform separator, giving App\SurveySlope on
            // Windows.
            get { return Path.Combine("App", m_Root); }
        }        

        /// <summary>パラメータ：名前</summary>
        internal static string RegWay
        {
            get { return "Way"; }
        }

        /// <summary>コンストラクタ</summary>
        public SurveySlope()
        {
            //メニュー設定
            AppMenu = new AppMenuItem[1];
            // The array holds exactly one entry, so the module appears as a single menu item.
            AppMenu[0] = new AppMenuItem();
            AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.SurveySlope);
            AppMenu[0].Title = Properties.Resources.TitleSurveySlope;
            AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(Slope);
            AppMenu[0].MenuItemString = MyMenuDefine.SurveySlopeMeasure.ToString();
        }

        /// <summary>
        /// モジュールタイトルの表示・起動。
        /// </summary>
        /// <param name="sender">ジョブ管理共有インスタンス。</param>
        private DialogResult Slope(object sender)
        {
            try
            {
                // sender must be an AppInstanceData; any other type throws InvalidCastException,
                // which is caught below and yields Cancel.
                AppInstanceData inst = (AppInstanceData)sender;
                SlopeData data = new SlopeData();
                data.DataCenter = inst.DataCenter;
                data.StationSetup = inst.StationSetup;

                //ジョブ選択済みか
                JobManagerTool jb = new JobManagerTool(data.DataCenter);
                if (jb.CheckSelected_JobInfo())
                {
                    // Cleared before the page manager opens; SlopeWayForm's constructor clears the
                    // same data again.
                    data.Clear();

                    //高低変動測量PageManege画面
                    using (SlopePageManage sframe = new SlopePageManage(data))
                    {
                        // The page manager's dialog result is returned, and the using block
                        // disposes it once ShowDialog returns.
                        return sframe.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // Reached when no job is selected or an exception was shown.
            return DialogResult.Cancel;
        }

        /// <summary>
        /// 測定を終了するかどうかの確認を行う
        /// </summary>
        /// <returns>確認結果</returns>
        internal static bool AskEndModule()
        {
            //取り込みの前にコマンドを終了しても良いかの確認
            if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
            {
                // Only Yes ends the module; any other answer keeps it open.
                return true;
            }

            return false;
        }
    }
}
