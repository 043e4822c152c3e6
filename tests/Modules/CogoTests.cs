/*
 * Tests the COGO calculations in two ways: directly on CogoData objects built by the Cogo helper,
 * and end to end through the COGO menu pages. The end-to-end tests write job files into the JOB
 * folder and reload the application data. They then pass Dialogs.Run a list of actions that act on
 * each page in turn. Finally they check the rows of a result list view, a message text, or what
 * was written to points.csv or log.txt. Road entries are reached by reflection through RoadEntry.
 * Stray message boxes are closed and counted with Messages or Dialogs.Dismiss.
 */
using System;
using System.Linq;
using ObveDex.Mobile;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.Modules
{
    public class CogoTests : ModulePages
    {
        /// <summary>
        /// The values are taken as N, E pairs, giving up to four points CoordP1 to CoordP4 with an
        /// empty height; for example, six values give P1 to P3. An odd last value is dropped by the
        /// integer division.
        /// </summary>
        private CogoData Cogo(CogoType type, params double[] points)
        {
            CogoData data = new CogoData() { DataCenter = this.Data.AppInstanceData.DataCenter, CogoType = type, CogoWay1 = CogoWay.Coordinate, CogoWay2 = CogoWay.Coordinate };
            SurveyCoordinate[] coords = new SurveyCoordinate[points.Length / 2];
            for (int i = 0; i < coords.Length; i++)
                coords[i] = new SurveyCoordinate(points[2 * i], points[2 * i + 1], Distance.DataEmpty);
            if (coords.Length > 0) data.CoordP1 = coords[0];
            if (coords.Length > 1) data.CoordP2 = coords[1];
            if (coords.Length > 2) data.CoordP3 = coords[2];
            if (coords.Length > 3) data.CoordP4 = coords[3];
            return data;
        }

        private static double[] NE(SurveyCoordinate c)
        {
            // Rounding to six decimals keeps floating-point noise from failing the exact array
            // comparisons in the tests.
            return new[] { Math.Round(c.Coordinate.N, 6), Math.Round(c.Coordinate.E, 6) };
        }

        [Fact]
        public void FourPointsAndTwoLinesCrossWhereTheDiagonalsDo()
        {
            foreach (CogoType type in new[] { CogoType.CrossPoint_4Point, CogoType.CrossPoint_LineLine })
            {
                // Line P1–P2 runs from (0, 0) to (10, 10), and line P3–P4 from (0, 10) to (10, 0).
                // Both cogo types must place the crossing at (5, 5).
                CogoData data = this.Cogo(type, 0, 0, 10, 10, 0, 10, 10, 0);
                data.CalcCrossPoint();
                Assert.Equal(new[] { 5.0, 5.0 }, NE(data.CoordPT1));
            }
        }

        [Fact]
        public void TheFourPointIntersectionRunsFromTheCogoMenuAndRecordsItsPoint()
        {
            // The points are the corners of a 30 m square. The diagonals A–D and B–C cross at its
            // centre, (1015, 1015).
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "points.csv"), "A,1000,1000,\nB,1000,1030,\nC,1030,1000,\nD,1030,1030,\n");
            // The application data are rebuilt after the CSV is written, so the menu works on
            // these four points.
            this.Data = Program.CreateAppMainData(System.IO.Path.Combine(this.Folder, "JOB"));
            // RootModule[2][0] is the module that RoadEntry treats as Cogo; its first child menu
            // entry is the four-point intersection.
            AppMenuItem fourPoints = this.Data.RootModule[2][0].AppMenu[0].ChildMenu[0];
            string[] rows = null;
            Dialogs.Run(() => fourPoints.ExecFunc(this.Data.AppInstanceData), new Action[]
                {
                    () => Control<System.Windows.Forms.Button>("DefinitionLineLineForm", "button_List1").PerformClick(),
                    Choose("A"),
                    () => Control<System.Windows.Forms.Button>("DefinitionLineLineForm", "button_List2").PerformClick(),
                    Choose("D"),
                    () => Control<System.Windows.Forms.Button>("DefinitionLineLineForm", "button_List3").PerformClick(),
                    Choose("B"),
                    () => Control<System.Windows.Forms.Button>("DefinitionLineLineForm", "button_List4").PerformClick(),
                    Choose("C"),
                    () => OK("DefinitionLineLineForm"),
                    () => rows = Rows(Control<System.Windows.Forms.ListView>("CogoResultsForm", "listView")),
                    () => OK("CogoResultsForm"),
                    () => { Control<System.Windows.Forms.TextBox>("RecordSuperClass", "textBox_Name").Text = "X1"; OK("RecordSuperClass"); },
                    () => ((BaseFormNextPrev)Page("DefinitionLineLineForm")).CloseAll(false),
                });

            Assert.Equal(new[] { "N=1015.000 m", "E=1015.000 m" }, rows);
            // A fresh DataCenter reads the job from disk, so finding X1 at (1015, 1015) proves the
            // point was saved and not only held in memory.
            Assert.Equal(new[] { 1015.0, 1015.0 }, NE(new DataCenter(System.IO.Path.Combine(this.Folder, "JOB")).FindPoint("X1")));
        }

        [Fact]
        public void AnOffsetTypedOnTheLineOffsetPageMovesTheLineLineIntersection()
        {
            // A at (1000, 1000) and E at (1010, 1010). The line north from A is E = 1000, and the
            // line east from E is N = 1010.
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "points.csv"), "A,1000,1000,\nE,1010,1010,\n");
            this.Data = Program.CreateAppMainData(System.IO.Path.Combine(this.Folder, "JOB"));
            AppMenuItem twoLines = this.Data.RootModule[2][0].AppMenu[0].ChildMenu[1];
            // No offset distance typed before: the box's history is empty.
            RegistryMgr.SetValue(ObveDex.Mobile.App.Cogo.StackLDistLineOffset, "Stack", string.Empty);
            // Each line by a job point and an angle: north from A, and east from E.
            Func<string, string, Action[]> line = (name, angle) => new Action[]
            {
                () =>
                {
                    Control<System.Windows.Forms.RadioButton>("DefinitionLineForm", "radioButton_Angle").Checked = true;
                    Control<ComboBoxAngle>("DefinitionLineForm", "comboBox_P2Angle").Text = angle;
                    Control<System.Windows.Forms.Button>("DefinitionLineForm", "button_List1").PerformClick();
                },
                Choose(name),
            };
            string[] rows = null;
            // The value starts at −1, so the assertion fails if the offset page's OK action never
            // ran.
            int warnings = -1;
            Dialogs.Run(() => twoLines.ExecFunc(this.Data.AppInstanceData), line("A", "0").Concat(new Action[]
                {
                    () => Control<System.Windows.Forms.Button>("DefinitionLineForm", "button_Fourth").PerformClick(),
                    () =>
                    {
                        Control<ComboBoxDistance>("OffsetIntersectionForm", "comboBox_Length").Text = "5";
                        // Dismiss counts the message boxes raised by the OK; a valid 5 m offset
                        // must raise none.
                        warnings = Dialogs.Dismiss(() => OK("OffsetIntersectionForm"));
                    },
                    () => OK("DefinitionLineForm"),
                }).Concat(line("E", "90")).Concat(new Action[]
                {
                    () => OK("DefinitionLineForm"),
                    () => rows = Rows(Control<System.Windows.Forms.ListView>("CogoResultsForm", "listView")),
                    () => ((BaseFormNextPrev)Page("CogoResultsForm")).CloseAll(false),
                }).ToArray());

            // Without the offset the lines cross at E 1000.
            Assert.Equal(0, warnings);
            // The 5 m offset moves the north line to E = 1005, so the crossing becomes (1010,
            // 1005).
            Assert.Equal(new[] { "N=1010.000 m", "E=1005.000 m" }, rows);
        }

        [Fact]
        public void FourPointsChosenFromTheListOnTheAreaPageGiveItsAreaAndPerimeter()
        {
            // The same 30 m square as before. Choosing A, B, D, C walks around its edge without
            // crossing, so the area is 30 × 30 = 900 and the perimeter is 4 × 30 = 120.
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "points.csv"), "A,1000,1000,\nB,1000,1030,\nC,1030,1000,\nD,1030,1030,\n");
            this.Data = Program.CreateAppMainData(System.IO.Path.Combine(this.Folder, "JOB"));
            AppMenuItem area = this.Data.RootModule[2][0].AppMenu[2];
            string message = null;
            Dialogs.Run(() => area.ExecFunc(this.Data.AppInstanceData), new[] { "A", "B", "D", "C" }.SelectMany(name => new Action[]
                {
                    () => Control<System.Windows.Forms.Button>("AreaForm", "button_Second").PerformClick(),
                    Choose(name),
                }).Concat(new Action[]
                {
                    () => OK("AreaForm"),
                    () => message = Control<System.Windows.Forms.TextBox>("AreaForm", "textBox_Mes").Text,
                    () => ((BaseFormNextPrev)Page("AreaForm")).CloseAll(false),
                }).ToArray());

            // The 30 m square, as when the same points are tapped on the map.
            Assert.Contains("900.000", message);
            Assert.Contains("120.000 m", message);
        }

        /// <summary>A job's centre line 100 m north from (1000, 2000), then a right-hand quarter circle of radius 50 about (1100, 2050).</summary>
        private const string NorthRoad = "<LandXML><Alignments><Alignment name=\"R1\" staStart=\"0\"><CoordGeom><Line><Start>1000 2000</Start><End>1100 2000</End></Line>"
            + "<Curve rot=\"cw\"><Start>1100 2000</Start><Center>1100 2050</Center><End>1150 2050</End></Curve></CoordGeom></Alignment></Alignments></LandXML>";

        /// <summary>
        /// Runs a road entry of the COGO menu, which the menu holds only with the road licence: Cogo's own entry, on the job's data.
        /// </summary>
        private System.Windows.Forms.DialogResult RoadEntry(string name)
        {
            RootModule cogo = this.Data.RootModule[2][0];
            // GetMethod looks for a non-public instance method with a single object parameter and
            // calls it with the application data. A wrong name gives null here, and the Invoke
            // call then throws instead of returning.
            return (System.Windows.Forms.DialogResult)cogo.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(object) }, null)
                .Invoke(cogo, new object[] { this.Data.AppInstanceData });
        }

        /// <summary>
        /// Closes the message boxes that show (with wait, once one shows, for five seconds at most) and tells how many.
        /// </summary>
        private static int Messages(bool wait)
        {
            // The forms are picked by type name and visibility, so hidden forms and other pages
            // are not counted.
            Func<System.Windows.Forms.Form[]> open = () => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible).ToArray();
            if (wait)
                Dialogs.WaitUntil(() => open().Length > 0);
            // The open forms are copied to an array first, because closing a form changes
            // Application.OpenForms while the loop is running.
            System.Windows.Forms.Form[] messages = open();
            foreach (System.Windows.Forms.Form message in messages)
                message.Close();
            return messages.Length;
        }

        [Fact]
        public void ARoadReferencePointFromTheMapOrTheListIsPlacedOnTheCentreLineAndAPointWithoutCoordinatesLeavesNothingToRecord()
        {
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "road.xml"), NorthRoad);
            // P2 lies inside the bend, and NOC has no coordinates at all.
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "points.csv"), "P2,1130,2020,\nNOC,,,\n");
            this.Data = Program.CreateAppMainData(System.IO.Path.Combine(this.Folder, "JOB"));
            Action list = () => Control<System.Windows.Forms.Button>("CogoRoadWayForm", "button_List").PerformClick();
            string[] rows = null;
            // refusals collects the warnings raised after NOC is chosen; messages counts the boxes
            // raised by the final record step.
            int refusals = 0, messages = 0;
            bool recordable = true;
            Dialogs.Run(() => RoadEntry("CalcAsBuild"),
                // P2 tapped on the map that the button beside List opens.
                () => Control<System.Windows.Forms.Button>("CogoRoadWayForm", "button_End").PerformClick(),
                () =>
                {
                    RoadCadControl map = Control<RoadCadControl>("MapSelectForm", "roadCadControl");
                    // P2 is tapped on the map by converting its world position to the nearest
                    // screen pixel.
                    map.SelectAt(System.Drawing.Point.Round(map.WorldToScreen(new Coordinate(1130, 2020, 0))));
                    OK("MapSelectForm");
                },
                () => rows = Rows(Control<System.Windows.Forms.ListView>("CogoRoadWayForm", "listView")),
                // The warning shows once the list has closed.
                list, Choose("NOC"), () => refusals = Messages(true),
                () => { refusals += Messages(false); recordable = Page("CogoRoadWayForm").ButtonOK.Enabled; },
                list, Choose("P2"),
                () => OK("CogoRoadWayForm"),
                // Only the recorded message shows: no warning after the page is reset.
                () => messages = Dialogs.Dismiss(() => OK("LogMemoInputForm")),
                () => ((BaseFormNextPrev)Page("CogoRoadWayForm")).CloseAll(false));

            // P2 lies 30 north and 30 west of the arc centre (1100, 2050), at a distance of √1800
            // = 42.426, so the width is 50 − 42.426 = 7.574. It is 45° around from the arc's
            // start, so the station is 100 + 50·π/4 = 139.270.
            Assert.Equal(new[] { "Point Name=0+139.270", "Width:=7.574 m" }, rows.Take(2));
            Assert.Equal(1, refusals);
            // After the refusal, the page's OK button stays disabled, so a point without
            // coordinates cannot be recorded.
            Assert.False(recordable);
            Assert.Equal(1, messages);
            string log = System.IO.File.ReadAllText(System.IO.Path.Combine(this.Folder, "JOB", "log.txt"));
            Assert.Contains("Point=P2,1130.000,2020.000,", log);
            Assert.Contains("Center=0+139.270,", log);
            // The refused point must leave no trace in the log.
            Assert.DoesNotContain("NOC", log);
        }

        [Fact]
        public void TheMenusRoadWidthStakeRecordsItsPointUnderItsStationAndWidth()
        {
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "road.xml"), NorthRoad);
            string[] rows = null;
            // CalcRoadOffset is a non-public method of the Cogo module, reached by reflection
            // through RoadEntry.
            Dialogs.Run(() => RoadEntry("CalcRoadOffset"),
                () =>
                {
                    Control<ComboBoxString>("CogoRoadOffsetForm", "comboBox_Center").Text = "0+139.270";
                    Control<ComboBoxDistance>("CogoRoadOffsetForm", "comboBox_Width").Text = "3";
                    Control<ComboBoxString>("CogoRoadOffsetForm", "comboBox_Way").SelectedIndex = 1;
                    Control<ComboBoxDistance>("CogoRoadOffsetForm", "comboBox_Slope").Text = "2";
                    Control<ComboBoxDistance>("CogoRoadOffsetForm", "comboBox_CenterHeight").Text = "12";
                },
                () => OK("CogoRoadOffsetForm"),
                () => rows = Rows(Control<System.Windows.Forms.ListView>("CogoResultsForm", "listView")),
                () => OK("CogoResultsForm"),
                () => OK("RecordSuperClass"),
                () => ((BaseFormNextPrev)Page("CogoRoadOffsetForm")).CloseAll(false));

            // 3 m to the left (west of the bend's start), 2 % up from the centre line's 12 m.
            Assert.Equal(new[] { "N=1137.477 m", "E=2012.523 m", "Z=12.060 m" }, rows);
            // The stake point is recorded under a name built from its station, side and width; the
            // Z of 12.06 is also written to points.csv.
            Assert.Contains("0+139.270L3.000,1137.477,2012.523,12.06", System.IO.File.ReadAllText(System.IO.Path.Combine(this.Folder, "JOB", "points.csv")));
        }

        [Fact]
        public void ARoadWidthStakePointIsGivenByItsStationAndWidth()
        {
            // Behind the licence check: the entry that callers use, on a job with a centre line 100 m north.
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "road.xml"), NorthRoad);
            SurveyCoordinate coord = null;
            bool done = false;
            // Unlike CalcAsBuild, this public static entry is called directly and returns whether
            // a point was produced through its ref argument.
            Dialogs.Run(() => done = ObveDex.Mobile.App.Cogo.CalcRoadOffset(this.Data.AppInstanceData, ref coord),
                () =>
                {
                    Control<ComboBoxString>("InputRoadOffsetCoordinateForm", "comboBox_Center").Text = "0+050.000";
                    Control<ComboBoxDistance>("InputRoadOffsetCoordinateForm", "comboBox_Width").Text = "5";
                    Control<ComboBoxDistance>("InputRoadOffsetCoordinateForm", "comboBox_Height").Text = "10";
                },
                () => OK("InputRoadOffsetCoordinateForm"));

            Assert.True(done);
            // The page starts with the width to the left of the direction of travel (north): west.
            Assert.Equal(new[] { 1050.0, 1995.0 }, NE(coord));
            Assert.Equal(10.0, (double)coord.Coordinate.Z, 6);
            // The named point is looked up through a fresh DataCenter, which proves it was written
            // to the job.
            Assert.NotNull(new DataCenter(System.IO.Path.Combine(this.Folder, "JOB")).FindPoint(coord.PointName));
        }

        [Fact]
        public void ARoadWidthStakeRefusedForWantOfAWidthKeepsItsPage()
        {
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "road.xml"), NorthRoad);
            SurveyCoordinate coord = null;
            // done starts as true, so asserting false proves the call really returned false.
            bool done = true;
            int messages = 0;
            Dialogs.Run(() => done = ObveDex.Mobile.App.Cogo.CalcRoadOffset(this.Data.AppInstanceData, ref coord),
                () =>
                {
                    Control<ComboBoxString>("InputRoadOffsetCoordinateForm", "comboBox_Center").Text = "0+050.000";
                    // An empty width is the input that the page must refuse.
                    Control<ComboBoxDistance>("InputRoadOffsetCoordinateForm", "comboBox_Width").Text = "";
                    Control<ComboBoxDistance>("InputRoadOffsetCoordinateForm", "comboBox_Height").Text = "10";
                },
                () => messages = Dialogs.Dismiss(() => OK("InputRoadOffsetCoordinateForm")),
                () =>
                {
                    // A width again, as closing the page checks its boxes.
                    Control<ComboBoxDistance>("InputRoadOffsetCoordinateForm", "comboBox_Width").Text = "5";
                    ((BaseFormNextPrev)Page("InputRoadOffsetCoordinateForm")).CloseAll(false);
                });

            // Only the refusal is told, and the page stays until it is left.
            Assert.Equal(1, messages);
            Assert.False(done);
        }

        [Fact]
        public void ALineCutsACircleAndTwoCirclesCutEachOther()
        {
            CogoData line = this.Cogo(CogoType.CrossPoint_LineCircle, 0, -20, 0, 20);
            line.CoordC1 = new SurveyCoordinate(0, 0, 0);
            line.Radius1 = 5;
            line.CalcCrossPoint();
            // The line from (0, −20) to (0, 20) lies along N = 0 and cuts the radius-5 circle at E
            // = ±5. The two results are sorted because which one is PT1 is not fixed.
            Assert.Equal(new[] { -5.0, 5.0 }, new[] { NE(line.CoordPT1)[1], NE(line.CoordPT2)[1] }.OrderBy(x => x));

            CogoData circles = this.Cogo(CogoType.CrossPoint_CircleCircle);
            circles.CoordC1 = new SurveyCoordinate(0, 0, 0);
            circles.CoordC2 = new SurveyCoordinate(0, 8, 0);
            circles.Radius1 = 5;
            circles.Radius2 = 5;
            circles.CalcCrossPoint();
            // Circles of radius 5 with centres 8 apart meet halfway, at E = 4, with a half chord
            // of √(25 − 16) = 3, so N = ±3.
            Assert.Equal(new[] { -3.0, 3.0 }, new[] { NE(circles.CoordPT1)[0], NE(circles.CoordPT2)[0] }.OrderBy(x => x));
            Assert.Equal(4.0, NE(circles.CoordPT1)[1]);
        }

        [Fact]
        public void APerpendicularFromAPointMeetsTheLineAtItsFoot()
        {
            // The line runs along E from (0, 0) to (0, 10), and P3 is at (5, 3), so the foot of
            // the perpendicular is (0, 3).
            CogoData data = this.Cogo(CogoType.CrossPoint_Line_Perpendicurars, 0, 0, 0, 10, 5, 3);
            data.CalcCrossPoint();
            Assert.Equal(new[] { 0.0, 3.0 }, NE(data.CoordPT1));

            // On the map page, the perpendicular to a line running west (azimuth 3π/2 + π/2, a
            // full turn) is drawn north-south through P3.
            using (ObveDex.Mobile.Cad.CadControl map = new ObveDex.Mobile.Cad.CadControl() { Size = new System.Drawing.Size(200, 200), HitTolerance = 4 })
            {
                map.ZoomWindow(new[] { new Coordinate(0, 0, 0), new Coordinate(100, 100, 0) });
                CadDraw draw = new CadDraw(map);
                // The line runs from (50, 100) to (50, 0), with E decreasing, through P3 at (50,
                // 50). The perpendicular is drawn onto the CadControl through the CadDraw built on
                // it.
                new MapSelectFormCadDraw(this.Cogo(CogoType.CrossPoint_Line_Perpendicurars, 50, 100, 50, 0, 50, 50))
                    .Draw(new MapSelectFormEventArgs(new SurveyCoordinate(), draw), 0);
                // (90, 50) is 40 m north of P3 and lies only on the drawn perpendicular, so
                // SelectAt returns true only if that line was drawn.
                Assert.True(map.SelectAt(System.Drawing.Point.Round(map.WorldToScreen(new Coordinate(90, 50, 0)))));
            }
        }

        [Fact]
        public void ParallelLinesHaveNoCrossing()
        {
            // Both lines run along E, at N = 0 and at N = 5, so they never meet.
            CogoData data = this.Cogo(CogoType.CrossPoint_4Point, 0, 0, 0, 10, 5, 0, 5, 10);
            Assert.ThrowsAny<BasicCalc2DException>(() => data.CalcCrossPoint());
            // The failed calculation leaves CoordPT1 without a plane position rather than with a
            // value from an earlier run.
            Assert.False(data.CoordPT1.IsExist2D());
        }

        [Fact]
        public void AnOffsetPointLiesAlongAndBesideTheLine()
        {
            CogoData data = this.Cogo(CogoType.Offset, 0, 0, 10, 0);
            data.OffsetLength = 4;
            data.OffsetWidth = 2;
            data.CalcOffset();
            // Along the line north from (0, 0), a point 4 m along and 2 m to the side comes out at
            // (4, 2); that is, a positive width lies to the east of this line.
            Assert.Equal(new[] { 4.0, 2.0 }, NE(data.CoordPT1));
        }

        [Fact]
        public void ARefusedAngleCalculationLeavesTheNextOneItsOwn()
        {
            // T1 lies 30 north and 40 east of S1, so the distance is √(30² + 40²) = 50 and the
            // direction is atan(40 / 30) = 53°07'48".
            System.IO.File.WriteAllText(System.IO.Path.Combine(this.Folder, "JOB", "points.csv"), "S1,1000,1000,\nT1,1030,1040,\n");
            this.Data = Program.CreateAppMainData(System.IO.Path.Combine(this.Folder, "JOB"));
            AppMenuItem toAngle = this.Data.RootModule[2][0].AppMenu[3].ChildMenu[0];
            Func<string, Action> list = button => () => Control<System.Windows.Forms.Button>("AngleDistance_AngleForm", button).PerformClick();
            int refusals = 0;
            string[] rows = null;
            // The dHA attempt uses S1 as both P1 and P3, which is refused. Switching to the HA
            // mode with the same P1 and P2 must then give a clean result.
            Dialogs.Run(() => toAngle.ExecFunc(this.Data.AppInstanceData),
                () => Control<System.Windows.Forms.RadioButton>("AngleDistance_AngleForm", "radioButton_dHA").Checked = true,
                list("button_List1"), Choose("S1"), list("button_List2"), Choose("T1"), list("button_List3"), Choose("S1"),
                // P3 on P1: the angle is refused.
                () => refusals = Dialogs.Dismiss(() => OK("AngleDistance_AngleForm")),
                () => Control<System.Windows.Forms.RadioButton>("AngleDistance_AngleForm", "radioButton_HA").Checked = true,
                () => OK("AngleDistance_AngleForm"),
                () => rows = Rows(Control<System.Windows.Forms.ListView>("CogoResultsForm", "listView")),
                () => ((BaseFormNextPrev)Page("CogoResultsForm")).CloseAll(false));

            Assert.Equal(1, refusals);
            // The second result shows only its own angle and P1–P2 distance, and nothing left over
            // from the refused attempt.
            Assert.Equal(new[] { "angle=53°07'48\"", "Hd(P1-P2)=50.000 m" }, rows.Take(2));
        }

        [Fact]
        public void CoordinatesGiveAngleAndDistanceAndBack()
        {
            CogoData toAngle = this.Cogo(CogoType.AngleDistance_Angle, 0, 0, 10, 10);
            toAngle.AngleWay = AngleWay.HA;
            toAngle.CalcAngle();
            // From (0, 0) to (10, 10) the horizontal distance is √200 ≈ 14.142, and the angle is
            // 45°; rHa is in radians, so it is converted to degrees.
            Assert.Equal(Math.Sqrt(200), (double)toAngle.AngleDistResult_Ha.rHd, 6);
            Assert.Equal(45.0, toAngle.AngleDistResult_Ha.rHa * 180 / Math.PI, 6);

            CogoData toCoord = this.Cogo(CogoType.AngleDistance_Coord);
            toCoord.CoordP1 = new SurveyCoordinate(0, 0, 0);
            toCoord.AngleWay = AngleWay.HA;
            // An angle of π/2 points east, so 10 m out from the origin with a height offset of 1
            // gives (0, 10, 1).
            toCoord.OffsetAngle = Math.PI / 2;
            toCoord.OffsetLength = 10;
            toCoord.OffsetHeight = 1;
            toCoord.CalcOffset();
            Assert.Equal(new[] { 0.0, 10.0, 1.0 }, new[] { Math.Round(toCoord.CoordPT1.Coordinate.N, 6), Math.Round(toCoord.CoordPT1.Coordinate.E, 6), Math.Round(toCoord.CoordPT1.Coordinate.Z, 6) });
        }
    }
}
