/*
 * Registers a remote survey entry in the application menu with two child items, one per survey
 * kind, each bound to a handler. Both handlers follow the same path: take the data center and
 * station setup from the AppInstanceData sender, require a selected job, set
 * RemoteData.RemoteSurvey, clear the data and initialise its station, then show a RemotePageManage
 * dialog only if its m_SettingStatus is true. AskEndModule and LayerName are static helpers; the
 * forms call AskEndModule from their End menus.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.SharedData;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 離心測量機能を提供するクラスです
    /// </summary>
    public class SurveyRemote : RootModule
    {
        /// <summary>
        /// 機能を登録して、新しいクラスのインスタンスを初期化します
        /// </summary>
        public SurveyRemote()
            : base()
        {
            // One top-level item whose ChildMenu array holds the two survey entries; their
            // ExecFunc delegates route a selection to SurveyRDM or SurveyREM.
            this.AppMenu = new AppMenuItem[1];

            this.AppMenu[0] = new AppMenuItem();
            this.AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.Remote);
            this.AppMenu[0].Title = Resources.TitleSurveyRemote;
            this.AppMenu[0].MenuItemString = MyMenuDefine.SurveyRemote.ToString();
            this.AppMenu[0].HelpContents = "surv_remote";

            this.AppMenu[0].ChildMenu = new AppMenuItem[2];

            this.AppMenu[0].ChildMenu[0] = new AppMenuItem();
            this.AppMenu[0].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.Remote1);
		    this.AppMenu[0].ChildMenu[0].Title     = Resources.TitleSurveyRDM;
            this.AppMenu[0].ChildMenu[0].ExecFunc  = new AppMenuItem.ExecFunction(this.SurveyRDM);
            this.AppMenu[0].ChildMenu[0].MenuItemString = MyMenuDefine.SurveyRDM.ToString();
            this.AppMenu[0].ChildMenu[1] = new AppMenuItem();
            this.AppMenu[0].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.Remote2);
            this.AppMenu[0].ChildMenu[1].Title     = Resources.TitleSurveyREM;
            this.AppMenu[0].ChildMenu[1].ExecFunc  = new AppMenuItem.ExecFunction(this.SurveyREM);
            this.AppMenu[0].ChildMenu[1].MenuItemString = MyMenuDefine.SurveyREM.ToString();
        }

        /// <summary>
        /// 離心測量(RDM)画面表示
        /// </summary>
        private DialogResult SurveyRDM(object sender)
        {
            try
            {
                // sender must be an AppInstanceData; any other type throws InvalidCastException,
                // which the catch shows before the method returns Cancel.
                AppInstanceData appInstanceData = (AppInstanceData)sender;

                RemoteData data = new RemoteData();

                data.DataCenter = appInstanceData.DataCenter;
                data.StationSetup = appInstanceData.StationSetup;

                JobManagerTool jobManager = new JobManagerTool(data.DataCenter);
                // Without a selected job nothing is opened and the method returns DialogResult.OK.
                if (jobManager.CheckSelected_JobInfo())
                {
                    // This mode value is the only difference from SurveyREM, which sets
                    // HeightSurvey.
                    data.RemoteSurvey = RemoteSurvey.RemoteSurvey;

                    // The data is cleared and then its station initialised, both before the page
                    // manager is built from it.
                    data.Clear();
                    data.InitStation();
                    // The using block disposes the page manager once ShowDialog returns or the
                    // Cancel path is taken.
                    using (RemotePageManage form = new RemotePageManage(data))
                    {
                        // If the page manager's setup did not succeed, the dialog is never shown
                        // and Cancel is returned.
                        if (form.m_SettingStatus)
                        {
                            return form.ShowDialog();
                        }
                        return DialogResult.Cancel;
                    }
                }
                return DialogResult.OK;
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// 離心測量（REM)表示
        /// </summary>
        private DialogResult SurveyREM(object sender)
        {
            try
            {
                AppInstanceData appInstanceData = (AppInstanceData)sender;

                RemoteData data = new RemoteData();

                data.DataCenter = appInstanceData.DataCenter;
                data.StationSetup = appInstanceData.StationSetup;

                JobManagerTool jobManager = new JobManagerTool(data.DataCenter);
                if (jobManager.CheckSelected_JobInfo())
                {
                    data.RemoteSurvey = RemoteSurvey.HeightSurvey;

                    data.Clear();
                    data.InitStation();
                    using (RemotePageManage form = new RemotePageManage(data))
                    {
                        if (form.m_SettingStatus)
                        {
                            return form.ShowDialog();
                        }
                        return DialogResult.Cancel;
                    }
                }
                return DialogResult.OK;
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// アプリケーションレイヤの名称
        /// </summary>
        internal static string LayerName
        {
            get { return "SurveyRemoteLayer"; }
        }

        #region メソッド
        /// <summary>
        /// 機能終了メッセージを表示し、終了通知を返す
        /// </summary>
        /// <returns>True:終了許可 False:終了キャンセル</returns>
        internal static bool AskEndModule()
        {
            // Only a Yes answer permits ending; every other dialog result returns false.
            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
