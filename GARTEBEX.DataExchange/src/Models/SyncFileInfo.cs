using System;

namespace GARTEBEX.DataExchange.Models
{
    /// <summary>
    /// A file or folder that takes part in a sync, on this device or on the remote one.
    /// </summary>
    public class SyncFileInfo
    {
        public string FileName { get; set; }

        /// <summary>
        /// The path below the synced root folder.
        /// </summary>
        public string RelativePath { get; set; }

        /// <summary>
        /// The path on this device; empty for a remote file.
        /// </summary>
        public string FullPath { get; set; }

        public DateTime? ModifiedOnLocal { get; set; }

        public DateTime? ModifiedOnRemote { get; set; }

        public DateTime? SyncDate { get; set; }

        public long Size { get; set; }

        public bool IsDirectory { get; set; }

        public bool IsRemoteFile { get; set; }

        public bool PhysicallyExists { get; set; }
    }
}
