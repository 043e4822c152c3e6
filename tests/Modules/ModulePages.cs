using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.SharedData.TSMeasure;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Tests.Modules
{
    /// <summary>
    /// A job and the instrument stand-in's observations for a module's run, and the pages it shows.
    /// </summary>
    public abstract class ModulePages : IDisposable
    {
        private readonly string m_OldFile = Environment.GetEnvironmentVariable(TotalStationSetting.FileVariable);

        protected ModulePages()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "module-" + Guid.NewGuid().ToString("N"));
            this.Data = Program.CreateAppMainData(Path.Combine(this.Folder, "JOB"));
        }

        protected string Folder { get; private set; }

        protected AppMainData Data { get; set; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(TotalStationSetting.FileVariable, m_OldFile);
            Directory.Delete(this.Folder, true);
        }

        /// <summary>
        /// The observations the stand-in answers, a line each: horizontal angle, zenith angle, slope distance.
        /// </summary>
        protected void Observations(params string[] lines)
        {
            string path = Path.Combine(this.Folder, "observations.txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable(TotalStationSetting.FileVariable, path);
        }

        /// <summary>
        /// The open page of that class; as a page may show a while after the step before it (on a
        /// loaded machine), it is waited for.
        /// </summary>
        protected static BaseForm Page(string typeName)
        {
            Func<Form> page = () => Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == typeName && x.Visible);
            Dialogs.WaitUntil(() => page() != null);
            return (BaseForm)page() ?? throw new InvalidOperationException("no open page " + typeName);
        }

        protected static T Control<T>(string typeName, string name) where T : Control
        {
            return (T)Page(typeName).Controls.Find(name, true)[0];
        }

        protected static void OK(string typeName)
        {
            Page(typeName).ButtonOK.PerformClick();
        }

        protected static void Measure(string typeName)
        {
            Control<Button>(typeName, "button_First").PerformClick();
        }

        /// <summary>
        /// The step that picks the job point of that name on the open point list.
        /// </summary>
        protected static Action Choose(string name)
        {
            return () => { Control<TextBox>("ListViewCoordinate", "textBox_Find").Text = name; OK("ListViewCoordinate"); };
        }

        protected static string[] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(x => x.Text + "=" + (x.SubItems.Count > 1 ? x.SubItems[1].Text : "")).ToArray();
        }
    }
}
