/*
 * Drives the point-picking UI against a real job folder: a combo box whose first two entries are
 * New point and Measure, the list dialog, the new-point form and the record page. Each test gets a
 * fresh folder whose points.csv holds A twice and B once, so rows get ids 1 to 3 in file order and
 * a name lookup must choose among duplicates. Calls that open a modal form go through Dialogs.Run,
 * whose second action operates that form. Results are checked by reading the folder again with a
 * new DataCenter, so they show what was written, not what was held in memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.Map
{
    /// <summary>
    /// Choosing a job point (from the point combo box by name, from the list, or as a new point
    /// typed in), and recording a computed point as a new job point.
    /// </summary>
    public class PointChoiceTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance; the constructor creates it and Dispose deletes it.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "ObveDexMap" + Guid.NewGuid().ToString("N"));
        private readonly DataCenter m_Job;

        public PointChoiceTests()
        {
            Directory.CreateDirectory(m_Folder);
            // The B row has no height, and the second A sits at a different position, so the two A
            // points can be told apart.
            File.WriteAllText(Path.Combine(m_Folder, "points.csv"), "A,100,200,10\nB,150,250,\nA,110,210,11\n");
            m_Job = new DataCenter(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        private static T Open<T>() where T : Form
        {
            // Last picks the most recently opened form of that type, which is the modal one on
            // top.
            return Application.OpenForms.OfType<T>().Last();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Single fails if the name is missing or appears more than once anywhere in the
            // control tree.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A combo box as the pages have it: New point, Measure, then the names chosen before.
        /// </summary>
        private static ComboBoxString PointComboBox(params string[] names)
        {
            // DropDownList, so SelectedItem accepts only entries already in the list.
            ComboBoxString comboBox = new ComboBoxString() { DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.SetAddString(new[] { AppResources.ComboBox_NewPoint, AppResources.ComboBox_Measure }.Concat(names).ToList());
            return comboBox;
        }

        [Fact]
        public void ANameChosenInTheComboBoxGivesTheJobsLastPointOfThatName()
        {
            using (ComboBoxString comboBox = PointComboBox("B", "A", "Z"))
            {
                CoordSelectModule module = new CoordSelectModule(m_Job) { ComboBox = comboBox };

                comboBox.SelectedItem = "A";
                SurveyCoordinate a = module.SelectedIndexChanged();
                // Of the two points named A the later one, id 3 at (110, 210), is chosen.
                Assert.Equal(3, a.CoordID);
                Assert.True(a.Equals(m_Job.GetPoint(3)));
                // The combo box keeps the chosen point's id.
                Assert.Equal(3, comboBox.CoordID);

                // A name the job does not hold gives no position.
                comboBox.SelectedItem = "Z";
                // Z is in the list but not in the job.
                Assert.False(module.SelectedIndexChanged().IsExist2D());
            }
        }

        [Fact]
        public void APointChosenFromTheListIsTheJobsPointAndShowsInTheComboBox()
        {
            using (ComboBoxString comboBox = PointComboBox())
            {
                CoordSelectModule module = new CoordSelectModule(m_Job) { ComboBox = comboBox };
                SurveyCoordinate chosen = null;
                // The handler does what a page does on OK: it takes the chosen point and puts it
                // into the combo box.
                module.ButtonOKClick += (sender, e) =>
                {
                    chosen = module.SurveyCoordinate;
                    module.SetComboBoxItems(chosen);
                };

                Dialogs.Run(() => module.SelectListCoord(null, null),
                    () =>
                    {
                        ListViewCoordinate list = Open<ListViewCoordinate>();
                        // OK starts disabled.
                        Assert.False(list.ButtonOK.Enabled);
                        // Lowercase b still finds B, and OK must be enabled afterwards, since
                        // PerformClick does nothing on a disabled button.
                        Find<TextBox>(list, "textBox_Find").Text = "b";
                        list.ButtonOK.PerformClick();
                    });

                Assert.NotNull(chosen);
                Assert.Equal("B", chosen.PointName);
                Assert.True(chosen.Equals(m_Job.FindPoint("B")));
                Assert.Equal("B", comboBox.Text);
                // B is the job's second row, so its id is 2.
                Assert.Equal(2, comboBox.CoordID);
            }
        }

        [Fact]
        public void ANewPointTypedInTheComboBoxIsRecordedAndFoundByNameAfterwards()
        {
            using (ComboBoxString comboBox = PointComboBox("B"))
            {
                CoordSelectModule module = new CoordSelectModule(m_Job) { ComboBox = comboBox };
                SurveyCoordinate typed = null;
                Dialogs.Run(() =>
                    {
                        // Choosing the New point entry opens the entry form, which the second
                        // action fills in.
                        comboBox.SelectedItem = AppResources.ComboBox_NewPoint;
                        typed = module.SelectedIndexChanged();
                    },
                    () =>
                    {
                        // The entry form's type is not named here, so it is taken as the last open
                        // form.
                        Form form = Application.OpenForms.Cast<Form>().Last();
                        Find<TextBox>(form, "textBox_Name").Text = "N1";
                        Find<TextBox>(form, "textBox_N").Text = "120.5";
                        // No height is entered, so the stored point has none, as the equality
                        // below requires.
                        Find<TextBox>(form, "textBox_E").Text = "-30.25";
                        ((BaseForm)form).ButtonOK.PerformClick();
                    });

                Assert.Equal("N1", typed.PointName);
                Assert.Equal("N1", comboBox.Text);
                SurveyCoordinate found = new DataCenter(m_Folder).FindPoint("N1");
                Assert.NotNull(found);
                // The job already had three rows, so the new point gets id 4.
                Assert.Equal(4, found.CoordID);
                Assert.True(found.Equals(new SurveyCoordinate(120.5, -30.25, Distance.DataEmpty)));
            }
        }

        [Fact]
        public void AComputedPointRecordedThroughCoordinateControlIsANewJobPointUnderTheNameGiven()
        {
            CoordinateControlEx control = new CoordinateControlEx(m_Job);
            SurveyCoordinate computed = new SurveyCoordinate(500.125, 600.5, 7.25);
            string told = null;

            // The callback receives the control as sender and reads the name the point was finally
            // recorded under.
            Dialogs.Run(() => control.InputCalcCoordinate_Page(null, ref computed, (sender, e) => told = ((CoordinateControlEx)sender).RecordedPointName),
                () =>
                {
                    CoordinateControlEx.RecordSuperClass page = Open<CoordinateControlEx.RecordSuperClass>();
                    TextBox name = Find<TextBox>(page, "textBox_Name");
                    Assert.Equal("1", name.Text); // no numbered point yet: the next free number
                    name.Text = "X7";
                    page.ButtonOK.PerformClick();
                });

            Assert.Equal("X7", told);
            SurveyCoordinate found = new DataCenter(m_Folder).FindPoint("X7");
            // The stored point matches the computed one, height included.
            Assert.True(found.Equals(computed));

            // A point recorded with no name gets the next free number.
            SurveyCoordinate unnamed = new SurveyCoordinate(1, 2, 3);
            CoordinateControl.AddToDB_Coordinate(m_Job, unnamed);
            Assert.Equal("1", unnamed.PointName);
            // Once 1 is taken the next free number is 2; X7 does not count because it is not a
            // number.
            Assert.Equal("2", CoordinateControl.NextPointName(m_Job));
        }
    }
}
