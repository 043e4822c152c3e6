using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Checks that the module has the job, or the job's road, that it works on.
    /// </summary>
    public class JobManagerTool
    {
        private readonly DataCenter m_DataCenter;

        public JobManagerTool(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
        }

        /// <summary>
        /// True when a job is open; otherwise tells the user.
        /// </summary>
        public bool CheckSelected_JobInfo()
        {
            if (m_DataCenter != null && Directory.Exists(m_DataCenter.JobFolder))
                return true;
            MesBox.Show("No job is selected.", MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// True when the open job holds a road whose centre line can be read (road.xml, see
        /// <see cref="AppCmn.RoadManager.LandXML.CenterLine"/>); otherwise tells the user.
        /// </summary>
        public bool CheckSelected_JobRoad()
        {
            if (!this.CheckSelected_JobInfo())
                return false;
            if (!File.Exists(m_DataCenter.GetPath(DataCenter.RoadFile)))
            {
                MesBox.Show("The job holds no road.", MessageBoxIcon.Warning);
                return false;
            }
            AppCmn.RoadManager.LandXML.CenterLine centerLine;
            string error;
            if (AppCmn.RoadManager.LandXML.CenterLine.TryRead(m_DataCenter, out centerLine, out error))
                return true;
            MesBox.Show("The job's road cannot be read. " + error, MessageBoxIcon.Warning);
            return false;
        }
    }
}
