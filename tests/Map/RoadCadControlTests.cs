/*
 * Tests that a job's points and road centre line appear on the map as selectable entities. The
 * constructor writes a points CSV into a fresh temporary folder and opens it as a DataCenter, and
 * Dispose deletes the folder again. Each test draws on a RoadCadControl, zooms to the drawing's
 * extent, and then taps world positions through TapAt. TapAt converts a position to a screen
 * pixel, calls SelectAt, and collects what the SelectEntity event reports. Hiding a layer must
 * leave those taps with nothing to hit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ObveDex.DBManager;
using ObveDex.Mobile;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using Xunit;

namespace ObveDex.Tests.Map
{
    /// <summary>
    /// The job on the map: an entity for each job point, on a layer that can be hidden, standing
    /// for its job point; and the road's centre line with the IP point of its curve.
    /// </summary>
    public class RoadCadControlTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format names the folder, so each test instance gets its own job folder and
        /// tests cannot see each other's files.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "ObveDexRoadCad" + Guid.NewGuid().ToString("N"));
        private readonly DataCenter m_Job;

        public RoadCadControlTests()
        {
            Directory.CreateDirectory(m_Folder);
            // P2 has no height, and NOPLAN has neither N nor E, so the job also holds a point with
            // no plane position.
            File.WriteAllText(Path.Combine(m_Folder, "points.csv"), "P1,0,0,1\nP2,100,0,\nP3,100,100,2\nNOPLAN,,,5\n");
            // The DataCenter is made only after points.csv exists in the folder.
            m_Job = new DataCenter(m_Folder);
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes the road file that a test writes into
            // the folder.
            Directory.Delete(m_Folder, true);
        }

        private static RoadCadControl NewMap()
        {
            // The fixed 200 by 200 size gives WorldToScreen and ZoomExtent a viewport to map the
            // world onto.
            RoadCadControl map = new RoadCadControl() { Size = new Size(200, 200) };
            map.HitTolerance = 4;
            return map;
        }

        /// <summary>
        /// The entities a tap on the position hits.
        /// </summary>
        private static List<CadEntity> TapAt(CadControl map, Coordinate at)
        {
            // WorldToScreen gives fractional pixels, and SelectAt takes whole ones, so the point
            // is rounded to the nearest pixel before the tap.
            PointF p = map.WorldToScreen(at);
            List<CadEntity> hits = new List<CadEntity>();
            // The handler collects every entity list that SelectEntity raises during this single
            // tap; if the event never fires, the result is an empty list.
            CadControl.SelectEntityHandler handler = (sender, e) => hits.AddRange(e.EntityList);
            map.SelectEntity += handler;
            map.SelectAt(new Point((int)Math.Round(p.X), (int)Math.Round(p.Y)));
            // The handler is removed straight after the tap, so later taps on the same control
            // cannot add to this list.
            map.SelectEntity -= handler;
            return hits;
        }

        [Fact]
        public void EachJobPointIsOnThePointsLayerStandsForItsJobPointAndHidesWithTheLayer()
        {
            using (RoadCadControl map = NewMap())
            {
                map.DrawCoordinate(m_Job);
                // Zooming to the extent fits every drawn point into the 200 pixel view before any
                // tap; otherwise the WorldToScreen positions could fall off the control.
                map.ZoomExtent();

                FindSurveyCoordinate find = new FindSurveyCoordinate(m_Job);
                foreach (SurveyCoordinate point in m_Job.Points.Where(x => x.IsExist2D()))
                {
                    // Single demands that exactly one point entity lies under each tap, which
                    // requires the job points to be far enough apart for the hit tolerance.
                    CadPointEntity entity = TapAt(map, point.Coordinate).OfType<CadPointEntity>().Single();
                    Assert.Equal(point.PointName, entity.Name);
                    // FindSurveyCoordinate maps the tapped entity back to its job point, which is
                    // checked both by CoordID and by Equals.
                    SurveyCoordinate found = find.Find(entity);
                    Assert.Equal(point.CoordID, found.CoordID);
                    Assert.True(found.Equals(point));
                }

                // Drawing again does not draw the points twice.
                map.DrawCoordinate(m_Job);
                // After a second DrawCoordinate, a tap on P2 still hits a single entity rather
                // than two stacked copies.
                Assert.Single(TapAt(map, m_Job.FindPoint("P2").Coordinate));

                map.VisibleCoorinateLayer = false;
                Assert.Empty(TapAt(map, m_Job.FindPoint("P2").Coordinate));

                // The user menu item shows them again, as it is checked.
                map.AddUserMenuItems_Coordinate(true);
                map.VisibleCoorinateLayer = false;
                map.EnabledCoordinateLayer_FromUserMenuItems();
                Assert.Single(TapAt(map, m_Job.FindPoint("P2").Coordinate));
            }
        }

        [Fact]
        public void TheRoadsCenterLineAndTheIPOfItsCurveAreDrawnFromTheJobsLandXML()
        {
            // A line north 100 m, then a quarter circle of radius 50 turning right (east) about
            // (100, 50): its tangents meet at (150, 0).
            File.WriteAllText(m_Job.GetPath(DataCenter.RoadFile),
                "<LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\"><Alignments><Alignment name=\"R1\" staStart=\"0\"><CoordGeom>"
                + "<Line><Start>0 0</Start><End>100 0</End></Line>"
                + "<Curve rot=\"cw\" radius=\"50\"><Start>100 0</Start><Center>100 50</Center><End>150 50</End></Curve>"
                + "</CoordGeom></Alignment></Alignments></LandXML>");

            using (RoadCadControl map = NewMap())
            {
                map.DrawCenterLine(m_Job);
                map.ZoomExtent();

                // (50, 0) is the midpoint of the straight from (0, 0) to (100, 0).
                Assert.Contains(TapAt(map, new Coordinate(50, 0, 0)), x => x.Type == CadEntity.EntityType.Line);
                double s = Math.Sqrt(0.5);
                // This is the arc's midpoint, 45° from each end: 100 + 50·0.7071 = 135.36 and 50 −
                // 35.36 = 14.64, which lies 50 from the centre (100, 50); the test expects an
                // entity of type Line there.
                Assert.Contains(TapAt(map, new Coordinate(100 + 50 * s, 50 - 50 * s, 0)), x => x.Type == CadEntity.EntityType.Line);
                // The IP is expected as a point entity named IP1 at (150, 0), where the tangent at
                // each end of the arc meets the other.
                Assert.Contains(TapAt(map, new Coordinate(150, 0, 0)).OfType<CadPointEntity>(), x => x.Name == "IP1");

                map.VisibleRoadLayer = false;
                Assert.Empty(TapAt(map, new Coordinate(50, 0, 0)));
                Assert.Empty(TapAt(map, new Coordinate(150, 0, 0)));
            }
        }
    }
}
