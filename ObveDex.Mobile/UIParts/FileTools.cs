using System.IO;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// Checks and messages for the files the user writes.
    /// </summary>
    public static class FileTools
    {
        /// <summary>
        /// Tells the user and answers false when the name is empty or holds a character a file name cannot.
        /// </summary>
        public static bool CheckFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || fileName.Trim().Length == 0)
            {
                MesBox.Show("Enter a file name.", MessageBoxIcon.Warning);
                return false;
            }
            if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || fileName.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
            {
                MesBox.Show("The file name holds a character that is not allowed.", MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the file is absent, or the user agrees to overwrite it.
        /// </summary>
        public static bool CheckOverWrite(string fullPath)
        {
            return !File.Exists(fullPath)
                || MesBox.Show(Path.GetFileName(fullPath) + " exists. Overwrite it?", MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// The first of name, name_1, name_2 … with the extension that the folder does not hold.
        /// </summary>
        /// <returns>false when the folder or the name is missing</returns>
        public static bool GetDefaultFileName(string directory, string fileName, string extension, ref string defaultFile)
        {
            if (string.IsNullOrEmpty(fileName) || !Directory.Exists(directory))
                return false;
            defaultFile = fileName + extension;
            for (int i = 1; File.Exists(Path.Combine(directory, defaultFile)); i++)
                defaultFile = fileName + "_" + i + extension;
            return true;
        }

        public static void ShowFileOutputMessage()
        {
            MesBox.Show("The file has been written.", MessageBoxIcon.Asterisk);
        }

        public static void ShowFileOutputFailedMessage()
        {
            MesBox.Show("The file could not be written.", MessageBoxIcon.Error);
        }
    }
}
