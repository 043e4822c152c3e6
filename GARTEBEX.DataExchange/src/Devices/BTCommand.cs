/*
 * Builds and parses the text messages of a file-sync exchange, where each message is a command
 * prefix such as "SendInfo:" followed by data. The sending side formats requests and replies with
 * the instance methods, and the instance's path, date and size fields feed SendInfo and SendFile.
 * The receiving side calls AnalyzeCommand, which finds the prefix with GetCommandType. For
 * directory, file-list and receive requests, it answers from the local file system through
 * BTHelper. Listings go out as SendInfo lines closed by EOF, and SetFileInfo turns such lines back
 * into SyncFileInfo records through GetData and GetSyncData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GARTEBEX.DataExchange.Devices
{
    public class BTCommand
    {
        public enum Type
        {
            GetDirectory,
            GetFiles,
            SendFile,
            RecvFile,
            SendInfo,
            EOF,
            ACK,
            NAK,
            PSH,
        }

        #region private field

        /// <summary>
        /// Every prefix is the enum name plus a colon, and GetData relies on this by cutting the
        /// type name's length plus one characters. PSH has no entry here, so GetCommandType never
        /// reports it.
        /// </summary>
        private static readonly Dictionary<Type, string> _CommandList = new Dictionary<Type, string>()
        {
            {Type.GetDirectory, "GetDirectory:"},
            {Type.GetFiles, "GetFiles:"},
            {Type.SendFile, "SendFile:"},
            {Type.RecvFile, "RecvFile:"},
            {Type.SendInfo, "SendInfo:"},
            {Type.EOF, "EOF:"},
            {Type.ACK, "ACK:"},
            {Type.NAK, "NAK:"},
        };

        #endregion

        #region fields

        private string _relativePath { get; set; }
        public string RelativePath
        {
            get { return this._relativePath; }
        }

        /// <summary>
        /// Kept nullable so SendInfo and SendFile can refuse to build a message when no date is
        /// known.
        /// </summary>
        private DateTime? _modifiedOnRemote { get; set; }
        /// <summary>
        /// Empty for a missing date, otherwise the current culture's DateTime text, which
        /// GetSyncData later reads back with DateTime.Parse.
        /// </summary>
        private string ModifiedOnRemote
        {
            get
            {
                if ((_modifiedOnRemote == null))
                    return String.Empty;
                return _modifiedOnRemote.ToString();
            }
        }

        private Int64 _size { get; set; }
        public string Size
        {
            get { return this._size.ToString(); }
        }

        #endregion

        #region Constructors

        public BTCommand()
        { }

        public BTCommand(string relativePath)
        {
            this._relativePath = relativePath;
        }

        public BTCommand(string relativePath, DateTime? modifiedOnRemote, Int64 size)
        {
            this._relativePath = relativePath;
            this._modifiedOnRemote = modifiedOnRemote;
            this._size = size;
        }

        #endregion

        #region Commands

        public string GetDirectory(string path)
        {
            return this.MakeStr(Type.GetDirectory,path);
        }

        public string GetFiles(string path)
        {
            return this.MakeStr(Type.GetFiles, path);
        }

        public string SendFile(string path)
        {
            return this.MakeStr(Type.SendFile, path);
        }

        public string RecvFile(string path)
        {
            return this.MakeStr(Type.RecvFile, path);
        }

        /// <summary>
        /// Produces "SendInfo:path,date,size". An empty result means there is no path or no date,
        /// and GetFileInfo still adds that empty string to its listing.
        /// </summary>
        public string SendInfo()
        {
            if (string.IsNullOrEmpty(this._relativePath) || ((_modifiedOnRemote == null)))
                return string.Empty;
            return string.Format("{0}{1},{2},{3}", _CommandList[Type.SendInfo], this.RelativePath, this.ModifiedOnRemote, this.Size);
        }

        public string SendFile()
        {
            if (string.IsNullOrEmpty(this._relativePath) || ((_modifiedOnRemote == null)))
                return string.Empty;
            return string.Format("{0}{1},{2},{3}", _CommandList[Type.SendFile], this.RelativePath, this.ModifiedOnRemote, this.Size);
        }

        /// <summary>
        /// Needs only the path; date and size are not part of this message.
        /// </summary>
        public string RecvFile()
        {
            if (string.IsNullOrEmpty(this._relativePath))
                return string.Empty;
            return string.Format("{0}{1}", _CommandList[Type.RecvFile], this.RelativePath);
        }

        public string EOF()
        {
            return _CommandList[Type.EOF];
        }

        public string ACK()
        {
            return _CommandList[Type.ACK];
        }

        /// <summary>
        /// Appends the message text after the prefix when one is given, so "NAK:" alone is a bare
        /// refusal.
        /// </summary>
        public string NAK(string mes)
        {
            if (!string.IsNullOrEmpty(mes))
            {
                return string.Format("{0}{1}", _CommandList[Type.NAK], mes);
            }
            return _CommandList[Type.NAK];
        }


        #endregion

        /// <summary>
        /// sendList must be non-null on entry, or (Type)(-1) comes back and nothing is parsed. For
        /// GetDirectory and GetFiles, sendList is replaced by the reply lines. For RecvFile,
        /// sendInfo is set to the matching local file or null. Every other command, including
        /// SendFile and unknown text, leaves both references unchanged.
        /// </summary>
        public Type AnalyzeCommand(string mes, ref List<string> sendList, ref Models.SyncFileInfo sendInfo)
        {
            if (sendList == null)
                return (Type)(-1);

            Type type = this.GetCommandType(mes);

            switch (type)
            {
                case Type.GetDirectory:
                    sendList = this.GetFileInfo(mes, type, false);
                    break;
                case Type.GetFiles:
                    sendList = this.GetFileInfo(mes, type, true);
                    break;
                case Type.RecvFile:
                    string path = GetData(mes, type);
                    if (!string.IsNullOrEmpty(path))
                    {
                        // The final character of the payload is dropped as a terminator before the
                        // path is used.
                        path = path.Substring(0, path.Length - 1);
                        // Lists the requested file's own folder and matches on the full path, so a
                        // missing file or folder yields null through FirstOrDefault.
                        var local = BTHelper.GetLocalFiles(System.IO.Path.GetDirectoryName(path));

                        sendInfo = local.Where(x => x.FullPath == path).FirstOrDefault();
                    }
                    else
                    {
                        sendInfo = null;
                    }
                    break;
                case Type.SendInfo:
                    //nothing to do
                    break;
                case Type.EOF:
                    //nothing to do
                    break;
                case Type.ACK:
                    //nothing to do
                    break;
                case Type.NAK:
                    //nothing to do
                    break;
            }
            return type;
        }

        /// <summary>
        /// Returns the first command whose prefix starts the message, or (Type)(-1) for empty or
        /// unrecognised text. Because no prefix begins another, dictionary order does not change
        /// the answer.
        /// </summary>
        private Type GetCommandType(string mes)
        {
            if (string.IsNullOrEmpty(mes))
                return (Type)(-1);

            try
            {
                if (_CommandList.Any(x => mes.StartsWith(x.Value)))
                {
                    return _CommandList.Where(x => mes.StartsWith(x.Value)).First().Key;
                }
            }
            catch
            {

            }
            return (Type)(-1);
        }

        /// <summary>
        /// isFile selects GetLocalFiles with relative paths; otherwise the immediate subfolders are
        /// listed by name. The list always ends with "EOF:", so an empty path still yields a
        /// one-line reply.
        /// </summary>
        private List<string> GetFileInfo(string mes, Type type, Boolean isFile)
        {
            List<string> retList = new List<string>();

            string path = this.GetData(mes, type);

            if (!string.IsNullOrEmpty(path))
            {
                path = path.Substring(0, path.Length - 1);
                List<Models.SyncFileInfo> list = null;

                if (isFile)
                {
                    list = Devices.BTHelper.GetLocalFiles(path);
                }
                else
                {
                    list = Devices.BTHelper.GetLocalJobLists(path);
                }
                foreach (var item in list)
                {
                    string name = (isFile ? item.RelativePath : item.FileName);
                    var command = new Devices.BTCommand(name, item.ModifiedOnLocal, item.Size);
                    retList.Add(command.SendInfo());
                }
            }
            retList.Add(new Devices.BTCommand().EOF());
            return retList;
        }

        /// <summary>
        /// Each entry is read as a SendInfo line, and GetData strips the SendInfo prefix length
        /// without checking it. Lines that fail to parse are skipped rather than ending the loop.
        /// </summary>
        public List<Models.SyncFileInfo> SetFileInfo(List<string> list)
        {
            List<Models.SyncFileInfo> retList = new List<Models.SyncFileInfo>();

            if (list == null)
                return retList;

            foreach (var item in list)
            {
                string mes = this.GetData(item, Type.SendInfo);
                if (!string.IsNullOrEmpty(mes))
                {
                    var info = GetSyncData(mes);
                    if (info != null)
                        retList.Add(info);
                }
            }

            return retList;
        }

        /// <summary>
        /// Returns null for empty input, or when nothing is left after the prefix of the given type
        /// is cut.
        /// </summary>
        public Models.SyncFileInfo SetFileInfo(string mes, Type type)
        {
            if (string.IsNullOrEmpty(mes))
                return null;

            string data = GetData(mes, type);
            if (string.IsNullOrEmpty(data))
                return null;
            return GetSyncData(data);
        }

        /// <summary>
        /// Cuts the prefix by length only. For example, "RecvFile:" is nine characters, so
        /// "RecvFile:x.txt" gives "x.txt".
        /// </summary>
        private string GetData(string mes, Type type)
        {
            if (string.IsNullOrEmpty(mes))
                return string.Empty;
            return mes.Substring(type.ToString().Length + 1);
        }

        /// <summary>
        /// Shared by the path-taking request builders; an empty path gives an empty string instead
        /// of a bare prefix.
        /// </summary>
        private string MakeStr(Type type, string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            return string.Format("{0}{1}", _CommandList[type], str);
        }



        /// <summary>
        /// Expects "path,date,size" followed by one terminator character.
        /// </summary>
        private Models.SyncFileInfo GetSyncData(string mes)
        {
            if (string.IsNullOrEmpty(mes))
                return null;

            try
            {
                // For "dir/a,b.txt,D,120" plus a terminator, the split gives four parts. These are
                // rejoined below into the path "dir/a,b.txt", the date "D" and the size "120".
                mes = mes.Substring(0, mes.Length - 1);
                var arry = mes.Split(',');
                // Fewer than three fields means there is no date or no size, so nothing is
                // returned.
                if (arry.Length < 3)
                    return null;
                // The path may hold commas; the date and the size are the last two fields.
                arry = new[] { string.Join(",", arry, 0, arry.Length - 2), arry[arry.Length - 2], arry[arry.Length - 1] };


                DateTime? date;
                // An unreadable date does not reject the line; ModifiedOnRemote and SyncDate both
                // become null.
                try
                {
                    date = DateTime.Parse(arry[1]);
                }
                catch
                {
                    date = null;
                }

                // A size that is not a whole number throws here, and the outer catch turns the
                // whole line into null.
                var size = long.Parse(arry[2]);

                // Records built here describe remote entries not yet on disk, so IsRemoteFile is
                // true and PhysicallyExists is false.
                Models.SyncFileInfo info = new Models.SyncFileInfo()
                {
                    FileName = System.IO.Path.GetFileName(arry[0]),
                    ModifiedOnRemote = date,
                    IsRemoteFile = true,
                    PhysicallyExists = false,
                    RelativePath = arry[0],
                    Size = size,
                    SyncDate = date
                };
                return info;
            }
            catch (Exception)
            {

            }
            return null;
        }
    }
}
