/*
 * Lists local sync entries under a folder, which BTCommand uses to answer directory and file-list
 * requests. GetLocalJobLists returns one entry per immediate subfolder, while GetLocalFiles hands
 * the folder to LocalDevice and returns its file list. Both return an empty list for an empty
 * path, and GetLocalJobLists also does so for a folder that does not exist.
 */
using System.Collections.Generic;
using System.Linq;

namespace GARTEBEX.DataExchange.Devices
{
    public class BTHelper
    {
        public static List<Models.SyncFileInfo> GetLocalJobLists(string rootPath)
        {
            List<Models.SyncFileInfo> retList = new List<Models.SyncFileInfo>();
            if (!string.IsNullOrEmpty(rootPath) && System.IO.Directory.Exists(rootPath))
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(rootPath);

                // Only the top level is read, so files and deeper subfolders are not listed. Each
                // entry carries a name and a last write time but no relative path, which is why
                // GetFileInfo sends FileName for these.
                var subDirs = di.GetDirectories();

                foreach (var item in subDirs)
                {
                    var fileInfo = new Models.SyncFileInfo();
                    fileInfo.FileName = item.Name;
                    fileInfo.ModifiedOnLocal = item.LastWriteTime;
                    fileInfo.IsDirectory = true;
                    fileInfo.IsRemoteFile = false;
                    retList.Add(fileInfo);
                }
            }

            return retList;
        }


        public static List<Models.SyncFileInfo> GetLocalFiles(string rootPath)
        {
            List<Models.SyncFileInfo> list = new List<Models.SyncFileInfo>();

            if (string.IsNullOrEmpty(rootPath))
                return list;

            Devices.LocalDevice ld = new Devices.LocalDevice(rootPath);

            list = ld.GetFiles().ToList();

            return list;
        }

    }
}
