namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The instrument's set-up in the current job.
    /// </summary>
    public class StationSetup
    {
        public StationSetup(DataCenter dataCenter)
        {
            this.DataCenter = dataCenter;
        }

        public DataCenter DataCenter { get; private set; }
    }
}
