using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.Modules
{
    public class SurveyRemoteTests : ModulePages
    {
        [Fact]
        public void RdmBetweenTwoObservationsGivesTheirDistancesAndAngle()
        {
            // From station ST1, not set up: P1 100 m north, P2 100 m east, both level.
            // On each visit of the measuring page OK is off until a measurement has been taken.
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "station.txt"), "ST1,0,0,0,0,0,0,1\n");
            // The base constructor built Data before station.txt existed, so it is built again
            // here.
            this.Data = Program.CreateAppMainData(System.IO.Path.Combine(this.Folder, "JOB"));
            // Each measurement takes the next line: first P1 (north), then P2 (east).
            this.Observations("0 90 100", "90 90 100");
            AppMenuItem rdm = this.Data.RootModule[0][0].AppMenu[0].ChildMenu[0];
            string[] first = null, rows = null;
            List<bool> okBeforeMeasuring = new List<bool>();
            // Records whether OK was enabled just before each measurement click.
            Action measure = () => { okBeforeMeasuring.Add(Page("RemoteMeasureForm").ButtonOK.Enabled); Measure("RemoteMeasureForm"); };
            Dialogs.Run(() => rdm.ExecFunc(this.Data.AppInstanceData),
                () => OK("RemoteWayForm"),
                () => OK("RemoteResultsForm"),
                measure,
                () => OK("RemoteMeasureForm"),
                // The one point's line runs from the station.
                () => first = Rows(Control<ListView>("RemoteResultsForm", "listView")),
                () => OK("RemoteResultsForm"),
                measure,
                () => OK("RemoteMeasureForm"),
                () => rows = Rows(Control<ListView>("RemoteResultsForm", "listView")),
                () => ((BaseFormNextPrev)Page("RemoteResultsForm")).CloseAll(false));

            // P1 is (100, 0) and P2 is (0, 100) in N, E: √(100²+100²) = 141.421, and the bearing
            // P1 to P2 is atan2(100, −100) = 135°. Zenith 90 on both gives VD 0.
            Assert.Equal(new[] { "rSD=141.421 m", "rVD=0.000 m", "rHD=141.421 m", "rHA=135°00'00\"" }, rows.Take(4));
            Assert.Equal(new[] { false, false }, okBeforeMeasuring);
            Assert.Contains("Start Point=ST1", first);
        }

        [Fact]
        public void RemHeightFollowsTheVerticalAngleToTheTarget()
        {
            // The reference prism 50 m away, level; then the telescope turned up to 45 degrees.
            this.Observations("0 90 50", "0 45 0");
            AppMenuItem rem = this.Data.RootModule[0][0].AppMenu[0].ChildMenu[1];
            string height = null;
            Dialogs.Run(() => rem.ExecFunc(this.Data.AppInstanceData),
                () => OK("RemoteHeightForm"),
                () => Measure("RemoteHeightMeasureForm"),
                () => OK("RemoteHeightMeasureForm"),
                () => Dialogs.WaitUntil(() => (height = Control<TextBox>("RemoteHeightForm", "textBox_Height").Text) == "50.000"),
                () => ((BaseFormNextPrev)Page("RemoteHeightForm")).CloseAll(false));

            Assert.Equal("50.000", height);
        }
    }
}
