/*
 * A small browser for picking a file, or just a folder, within the app's own form. OnPageLoad
 * shows the starting folder. ShowFolder lists a folder and records it in InitialDirectory, so that
 * property always names the folder on screen. SelectItem reacts to clicks: it copies file names
 * into the text box and enters folders on double-click. Choose checks the choice on OK and closes
 * the form. Folders are told apart from files only by their surrounding brackets.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// Chooses a file to open, or a folder, in a list of the folder's subfolders ([name]) and files.
    /// On OK, InitialDirectory is the folder chosen and FileName the file.
    /// </summary>
    public class FilerForm : BaseFormNextPrev
    {
        public enum ChoceType
        {
            FileOpen,
            ReferenceFolder,
        }

        private const string ParentFolder = "[..]";
        private readonly Label label_Folder;
        private readonly ListBox listBox_Files;
        private readonly TextBox textBox_FileName;

        public FilerForm()
        {
            this.Text = "Select";
            this.label_Folder = new Label() { Name = "label_Folder", Bounds = new Rectangle(4, 4, 232, 30) };
            this.listBox_Files = new ListBox() { Name = "listBox_Files", Bounds = new Rectangle(4, 36, 232, 120), IntegralHeight = false };
            this.textBox_FileName = new TextBox() { Name = "textBox_FileName", Bounds = new Rectangle(4, 160, 232, 20) };
            this.listBox_Files.SelectedIndexChanged += (sender, e) => this.SelectItem(false);
            this.listBox_Files.DoubleClick += (sender, e) => this.SelectItem(true);
            this.panel_Top.Controls.Add(this.label_Folder);
            this.panel_Top.Controls.Add(this.listBox_Files);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.PanelBottom = false;
            this.PanelButton = false;
            this.FileName = string.Empty;
            this.Filter = string.Empty;
            this.ButtonOKClick += (sender, e) => this.Choose();
        }

        public ChoceType FileChoice { get; set; }

        /// <summary>
        /// Text|pattern pairs, e.g. "XML (*.xml)|*.xml"; FilterIndex picks the pair.
        /// </summary>
        public string Filter { get; set; }

        public int FilterIndex { get; set; }

        public string InitialDirectory { get; set; }

        public string FileName { get; set; }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            // The file name box is hidden when only a folder is being chosen.
            this.textBox_FileName.Visible = this.FileChoice == ChoceType.FileOpen;
            this.textBox_FileName.Text = this.FileName;
            string folder = this.InitialDirectory;
            // A missing or null InitialDirectory makes Directory.Exists false, so the listing
            // falls back to the user's Personal folder.
            this.ShowFolder(Directory.Exists(folder) ? folder : Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }

        private string Pattern
        {
            get
            {
                string[] parts = this.Filter.Split('|');
                int index = this.FilterIndex * 2 + 1;
                // Pairs are text|pattern, so pair n's pattern sits at 2n + 1. With "XML
                // (*.xml)|*.xml|All (*.*)|*.*" and FilterIndex 1 the index is 3, giving "*.*". An
                // empty Filter splits into a single part, so the pattern falls back to "*".
                return index < parts.Length ? parts[index] : "*";
            }
        }

        private void ShowFolder(string folder)
        {
            this.InitialDirectory = folder;
            this.label_Folder.Text = folder;
            this.listBox_Files.Items.Clear();
            // A root folder has no parent, so "[..]" is offered only below the root.
            if (Directory.GetParent(folder) != null)
                this.listBox_Files.Items.Add(ParentFolder);
            foreach (string dir in Directory.GetDirectories(folder).OrderBy(x => x))
                this.listBox_Files.Items.Add("[" + Path.GetFileName(dir) + "]");
            // In ReferenceFolder mode only folders are listed.
            if (this.FileChoice == ChoceType.FileOpen)
            {
                foreach (string file in Directory.GetFiles(folder, this.Pattern).OrderBy(x => x))
                    this.listBox_Files.Items.Add(Path.GetFileName(file));
            }
        }

        private void SelectItem(bool open)
        {
            string item = this.listBox_Files.SelectedItem as string;
            if (item == null)
                return;
            // A single click on a file fills the name box. Folders open only on double-click, and
            // the brackets are stripped to get the subfolder name.
            if (!item.StartsWith("["))
                this.textBox_FileName.Text = item;
            else if (open)
                this.ShowFolder(item == ParentFolder ? Directory.GetParent(this.InitialDirectory).FullName
                    : Path.Combine(this.InitialDirectory, item.Substring(1, item.Length - 2)));
        }

        private void Choose()
        {
            if (this.FileChoice == ChoceType.FileOpen)
            {
                this.FileName = this.textBox_FileName.Text;
                // If the typed name does not exist in the current folder, the form stays open.
                if (!File.Exists(Path.Combine(this.InitialDirectory, this.FileName)))
                    return;
            }
            this.CloseOK();
        }
    }
}
