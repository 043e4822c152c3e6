using System;
using System.IO;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The program's start.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The job opened when the command line names none, under the job path.
        /// </summary>
        private const string DefaultJobName = "DEFAULT";

        /// <summary>
        /// Opens the job folder named on the command line, else the default job, and shows the main menu.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string jobFolder = args.Length > 0 ? args[0] : Path.Combine(JobInfoPrmIO.JobPath, DefaultJobName);
            Application.Run(new MainForm(CreateAppMainData(jobFolder)));
        }

        /// <summary>
        /// The modules, a row per menu category (MainForm's categories, in order), over the job in the folder.
        /// </summary>
        internal static AppMainData CreateAppMainData(string jobFolder)
        {
            DataCenter dataCenter = new DataCenter(jobFolder);
            return new AppMainData()
            {
                RootModule = new RootModule[][]
                {
                    new RootModule[] { new SurveyRemote(), new SurveySlope() },
                    new RootModule[] { new StakeoutCorner() },
                    new RootModule[] { new Cogo() },
                },
                AppInstanceData = new AppInstanceData()
                {
                    DataCenter = dataCenter,
                    StationSetup = new StationSetup(dataCenter),
                },
            };
        }
    }
}
