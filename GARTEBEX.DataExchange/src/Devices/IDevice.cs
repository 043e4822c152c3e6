using System.Collections.Generic;
using System.IO;
using GARTEBEX.DataExchange.Models;

namespace GARTEBEX.DataExchange.Devices
{
    /// <summary>
    /// A place that files are synced to or from.
    /// </summary>
    public interface IDevice
    {
        Stream ReadFile(SyncFileInfo file);

        void WriteFile(SyncFileInfo file, Stream fileStream);

        void DeleteFile(SyncFileInfo file);

        void PostCleanup(SyncFileInfo file, bool writeSuccess);

        bool ValidateMD5(SyncFileInfo file);

        IEnumerable<SyncFileInfo> GetDirectories();

        IEnumerable<SyncFileInfo> GetFiles();

        long FreeDiskSpace { get; }

        void Cancel();
    }
}
