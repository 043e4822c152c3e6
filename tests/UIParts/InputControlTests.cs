/*
 * Tests how ComboBoxAngle and ComboBoxDistance read their text into a nullable Data value, which
 * is left empty when the text cannot be read or falls outside Min and Max. Validating a control on
 * a shown form reports an out-of-range text in a dialog.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.UIParts
{
    public class InputControlTests
    {
        private static double Degrees(Angle angle)
        {
            return angle * 180.0 / Math.PI;
        }

        [Fact]
        public void AnAngleIsReadFromDegreesMinutesSecondsOrDotNotation()
        {
            ComboBoxAngle box = new ComboBoxAngle() { Min = -180, Max = 180 };
            box.Text = "123°04'05\"";
            Assert.Equal(123 + 4 / 60.0 + 5 / 3600.0, Degrees(box.Data), 9);
            // In dot notation, -12.3030 means 12°30'30", which is -12.508333° with the sign kept.
            box.Text = "-12.3030";
            Assert.Equal(-(12 + 30 / 60.0 + 30 / 3600.0), Degrees(box.Data), 9);

            // Setting Data in radians writes the text as degrees, with two-digit minutes and
            // seconds.
            box.Data = Math.PI / 2;
            Assert.Equal("90°00'00\"", box.Text);
            Assert.Equal(90, Degrees(box.Data), 9);
        }

        [Fact]
        public void ATextThatIsNoAngleOrDistanceInRangeIsEmptyAndTold()
        {
            ComboBoxAngle angle = new ComboBoxAngle() { Min = 0, Max = 360 };
            // "10.6000" would have 60 minutes, "400" is above Max and "-1" is below Min.
            foreach (string text in new[] { "abc", "10.6000", "400", "-1" })
            {
                angle.Text = text;
                Assert.False(angle.Data.HasValue, text);
            }

            ComboBoxDistance distance = new ComboBoxDistance() { Min = 0.01, Max = 99.99 };
            // A trailing unit is accepted.
            distance.Text = "12.5 m";
            Assert.Equal(12.5, (double)distance.Data);
            // 100 is above Max 99.99.
            distance.Text = "100";
            Assert.False(distance.Data.HasValue);

            using (Form form = new Form())
            {
                form.Controls.Add(distance);
                form.Show();
                // Dismiss is expected to return 1 for the out-of-range text and 0 once it reads
                // 99.
                Assert.Equal(1, Dialogs.Dismiss(() => InvokeValidated(distance)));
                distance.Text = "99";
                Assert.Equal(0, Dialogs.Dismiss(() => InvokeValidated(distance)));
            }
        }

        private static void InvokeValidated(Control control)
        {
            // Reflection calls the protected OnValidated, so Validated is raised without moving
            // focus.
            typeof(Control).GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
