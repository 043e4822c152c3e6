/*
 * Exercises the application shell against a temporary job folder: building the main data for a
 * job, choosing menu items in the main window, the about box, and reading and writing the user's
 * menu list. Each test instance gets its own job path, which the code under test creates and
 * Dispose removes. A shared field records the sender passed to a menu item's function, so a test
 * can see which object the main window hands to the item it runs. The menu-edit test keeps
 * whatever file sits at MyMenuXML.FullPath and puts it back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.App
{
    public class MainProgramTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance, since xUnit builds a fresh instance for every test, so no two
        /// tests share a job folder; nothing creates the folder here.
        /// </summary>
        private readonly string _job = Path.Combine(Path.GetTempPath(), "job-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by the ExecFunc of items made by Item and null until one runs, so a test can tell
        /// whether choosing a node executed anything.
        /// </summary>
        private object _sender;

        public void Dispose()
        {
            // Guarded because a test may end without anything having created the folder.
            if (Directory.Exists(_job)) Directory.Delete(_job, true);
        }

        /// <summary>
        /// Root module whose menu is exactly the items given, so a test controls what the main
        /// window and the edit form list.
        /// </summary>
        private class Module : RootModule
        {
            public Module(params AppMenuItem[] items)
            {
                this.AppMenu = items;
            }
        }

        private AppMenuItem Item(string name)
        {
            // Title and MenuItemString are both the name; the function records its sender and
            // returns OK so the result of Choose can be checked.
            return new AppMenuItem() { Title = name, MenuItemString = name, ExecFunc = sender => { _sender = sender; return DialogResult.OK; } };
        }

        [Fact]
        public void TheMainWindowOpensTheJobAndRunsAMenuItemWithTheInstanceData()
        {
            AppMainData data = Program.CreateAppMainData(_job);
            AppMenuItem child = Item("CHILD");
            AppMenuItem parent = new AppMenuItem() { Title = "PARENT", MenuItemString = "PARENT", ChildMenu = new[] { child } };
            // Replaces the first group of root modules with one holding only PARENT, so the
            // window's menu is fully known.
            data.RootModule[0] = new RootModule[] { new Module(parent) };

            using (MainForm form = new MainForm(data))
            {
                // Choosing a node that has a child menu runs nothing: the result is None and
                // _sender stays null.
                Assert.Equal(DialogResult.None, form.Choose(parent));
                Assert.Null(_sender);
                Assert.Equal(DialogResult.OK, form.Choose(child));
            }

            Assert.True(Directory.Exists(_job));
            // The item received the very object held in data.AppInstanceData, not some other
            // instance.
            Assert.Same(data.AppInstanceData, _sender);
            // The job name is the last segment of the folder path, e.g. job-<guid> for this test's
            // folder.
            Assert.Equal(Path.GetFileName(_job), data.AppInstanceData.DataCenter.JobName);
        }

        [Fact]
        public void AboutShowsTheVersionAndThePassCodeButtonAsksForConfirmation()
        {
            using (AboutForm form = new AboutForm())
            {
                form.Show();
                Version version = typeof(AboutForm).Assembly.GetName().Version;
                Assert.Equal(version.Major + "." + version.Minor + "." + version.Build, form.Controls["label_Version"].Text);
                Assert.Equal(string.Empty, form.Controls["label_Package"].Text);
                Assert.False(form.Confirmation);
                ((Button)form.Controls["Btn_PassCode"]).PerformClick();
                Assert.True(form.Confirmation);
            }
            // Checked after the form is disposed; this environment is expected to report false.
            Assert.False(AppPackageTool.CheckPackageRoad());
        }

        [Fact]
        public void MyMenuIsEditedAndWrittenThroughTheEditForm()
        {
            AppMainData data = Program.CreateAppMainData(_job);
            string saved = MyMenuXML.FullPath;
            // Null records that no file existed, which the finally block turns back into a delete.
            string before = File.Exists(saved) ? File.ReadAllText(saved) : null;
            try
            {
                using (MyMenuEditForm form = new MyMenuEditForm(data))
                {
                    form.Show();
                    TreeView tree = (TreeView)form.Controls.Find("treeView_Basis", true)[0];
                    ListBox list = (ListBox)form.Controls.Find("listBox_Selected", true)[0];
                    Button add = (Button)form.Controls.Find("button_Add", true)[0];
                    // The tree has one top node per menu item of every root module, counted across
                    // all groups.
                    Assert.Equal(data.RootModule.SelectMany(x => x).Sum(x => x.AppMenu.Length), tree.Nodes.Count);
                    Assert.Equal(2, tree.Nodes[0].Nodes.Count);

                    tree.SelectedNode = tree.Nodes[1];
                    add.PerformClick();
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    add.PerformClick();
                    // Adding the same child again shows exactly one dialog, which Dismiss closes
                    // and counts, and adds nothing, so the list stays at two.
                    Assert.Equal(1, Dialogs.Dismiss(() => add.PerformClick()));
                    Assert.Equal(2, list.Items.Count);

                    // A menu that cannot be written is told, and the form stays with the edits.
                    if (File.Exists(saved)) File.Delete(saved);
                    // A directory at the file's path makes the write fail.
                    Directory.CreateDirectory(saved);
                    Assert.Equal(1, Dialogs.Dismiss(() => form.ButtonOK.PerformClick()));
                    Assert.True(form.Visible);
                    // Removed so the second OK can write the file and close the form.
                    Directory.Delete(saved);
                    form.ButtonOK.PerformClick();
                }

                var names = new System.Collections.Generic.List<string>();
                bool isDefault = false;
                Assert.True(MyMenuXML.Read(saved, ref names, ref isDefault));
                // Saved order is adding order: tree.Nodes[1] gave SurveySlopeMeasure, then the
                // first child of tree.Nodes[0] gave SurveyRDM.
                Assert.Equal(new[] { MyMenuDefine.SurveySlopeMeasure.ToString(), MyMenuDefine.SurveyRDM.ToString() }, names);
            }
            finally
            {
                if (Directory.Exists(saved)) Directory.Delete(saved);
                // Restores the earlier state: deleted if there was no file, otherwise rewritten
                // with the old text.
                if (before == null) File.Delete(saved); else File.WriteAllText(saved, before);
            }
        }

        [Fact]
        public void MyMenuXMLTellsAFileThatIsNotAMyMenuFile()
        {
            Directory.CreateDirectory(_job);
            string path = Path.Combine(_job, "menu.xml");
            var names = new System.Collections.Generic.List<string>();
            bool isDefault = false;

            Assert.False(MyMenuXML.Read(path, ref names, ref isDefault));
            // A missing file reads as false and sets isDefault to true.
            Assert.True(isDefault);

            // A root element other than the menu's, and text that is not XML, both read as false,
            // and isDefault is then false.
            File.WriteAllText(path, "<Other><Item>A</Item></Other>");
            Assert.False(MyMenuXML.Read(path, ref names, ref isDefault));
            File.WriteAllText(path, "not xml");
            Assert.False(MyMenuXML.Read(path, ref names, ref isDefault));
            Assert.False(isDefault);

            Assert.True(MyMenuXML.Write(path, new System.Collections.Generic.List<string> { "X" }, true));
            // With the file present, Write with true replaces it and Write with false returns
            // false; the read-back shows X, so the second call changed nothing.
            Assert.False(MyMenuXML.Write(path, new System.Collections.Generic.List<string> { "Y" }, false));
            Assert.True(MyMenuXML.Read(path, ref names, ref isDefault));
            Assert.Equal(new[] { "X" }, names);
        }
    }
}
