using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The My Menu file: the MenuItemStrings of the chosen menu items, in order, as XML.
    /// </summary>
    public static class MyMenuXML
    {
        private const string RootName = "MyMenu";
        private const string ItemName = "Item";

        /// <summary>
        /// The saved My Menu, beside the jobs.
        /// </summary>
        public static string FullPath
        {
            get { return Path.Combine(JobInfoPrmIO.JobPath, "MyMenu.xml"); }
        }

        /// <summary>
        /// Reads a My Menu file. With no file, the list is empty and isDefaultData is true.
        /// </summary>
        /// <returns>false when the file is absent or is not a My Menu file</returns>
        public static bool Read(string path, ref List<string> list, ref bool isDefaultData)
        {
            list.Clear();
            isDefaultData = !File.Exists(path);
            if (isDefaultData)
                return false;
            try
            {
                XElement root = XDocument.Load(path).Root;
                if (root == null || root.Name != RootName)
                    return false;
                list.AddRange(root.Elements(ItemName).Select(x => x.Value));
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a My Menu file.
        /// </summary>
        /// <returns>false when the file exists and overWrite is false, or it cannot be written</returns>
        public static bool Write(string path, List<string> list, bool overWrite)
        {
            if (!overWrite && File.Exists(path))
                return false;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                new XDocument(new XElement(RootName, list.Select(x => new XElement(ItemName, x)))).Save(path);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
