using System.IO;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The current job: a folder under the job path, whose files hold the job's data.
    /// </summary>
    public class DataCenter
    {
        /// <summary>
        /// Opens the job in the folder, creating the folder when it is absent.
        /// </summary>
        public DataCenter(string jobFolder)
        {
            this.JobFolder = Path.GetFullPath(jobFolder);
            Directory.CreateDirectory(this.JobFolder);
        }

        public string JobFolder { get; private set; }

        public string JobName
        {
            get { return Path.GetFileName(this.JobFolder); }
        }
    }
}
