using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using Xunit;

namespace ObveDex.Tests.Cad
{
    /// <summary>
    /// The map's rules: a tap picks the nearest entity within the tolerance and none beyond it,
    /// zoom to extent shows every entity of the shown layers, and a hidden layer is not hit.
    /// </summary>
    public class CadControlTests
    {
        /// <summary>
        /// A 200 by 200 map showing N and E from 0 to 100, so 2 pixels a metre.
        /// </summary>
        private static CadControl NewMap()
        {
            CadControl map = new CadControl();
            map.Size = new Size(200, 200);
            map.HitTolerance = 8;
            map.ZoomWindow(new[] { new Coordinate(0, 0, 0), new Coordinate(100, 100, 0) });
            return map;
        }

        private static Point Offset(CadControl map, Coordinate at, int dx)
        {
            PointF p = map.WorldToScreen(at);
            return new Point((int)System.Math.Round(p.X) + dx, (int)System.Math.Round(p.Y));
        }

        [Fact]
        public void TapPicksNearestEntityWithinToleranceAndNoneBeyond()
        {
            using (CadControl map = NewMap())
            {
                CadDraw draw = new CadDraw(map);
                draw.CreateLayer("points", true);
                Coordinate a = new Coordinate(50, 50, 0);
                Coordinate b = new Coordinate(50, 53, 0); // 6 pixels east of a
                CadPointEntity pointA = draw.DrawPoint("A", a);
                CadPointEntity pointB = draw.DrawPoint("B", b);
                List<IList<CadEntity>> selections = new List<IList<CadEntity>>();
                map.SelectEntity += (sender, e) => selections.Add(e.EntityList);

                // 2 pixels from A, 4 from B: both are hit, A first.
                Assert.True(map.SelectAt(Offset(map, a, 2)));
                Assert.Same(pointA, selections[0][0]);
                Assert.Same(pointB, selections[0][1]);

                // 1 pixel from B, 7 from A.
                map.SelectAt(Offset(map, b, -1));
                Assert.Same(pointB, selections[1][0]);

                // 9 pixels west of A, beyond the tolerance of 8: nothing is hit, no event.
                Assert.False(map.SelectAt(Offset(map, a, -9)));
                Assert.Equal(2, selections.Count);
            }
        }

        [Fact]
        public void HiddenLayerIsNotHit()
        {
            using (CadControl map = NewMap())
            {
                CadDraw draw = new CadDraw(map);
                draw.CreateLayer("hidden", true);
                Coordinate at = new Coordinate(40, 60, 0);
                CadPointEntity point = draw.DrawPoint("P", at);
                draw.VisibleLayer("hidden", false);
                List<CadEntity> hits = new List<CadEntity>();
                map.SelectEntity += (sender, e) => hits.AddRange(e.EntityList);

                Assert.False(map.SelectAt(Offset(map, at, 0)));

                draw.VisibleLayer("hidden", true);
                Assert.True(map.SelectAt(Offset(map, at, 0)));
                Assert.Equal(new CadEntity[] { point }, hits);
            }
        }

        [Fact]
        public void ZoomExtentShowsEveryEntityOfTheShownLayers()
        {
            using (CadControl map = NewMap())
            {
                CadDraw draw = new CadDraw(map);
                draw.CreateLayer("far", true);
                Coordinate far = new Coordinate(90000, -90000, 0);
                draw.DrawPoint("far", far);
                draw.VisibleLayer("far", false);

                draw.CreateLayer("work", true);
                Coordinate p = new Coordinate(1000, 2000, 0);
                Coordinate lineStart = new Coordinate(1200, 1900, 0);
                Coordinate lineEnd = new Coordinate(900, 2300, 0);
                Coordinate center = new Coordinate(1100, 2100, 0);
                draw.DrawPoint("P", p);
                draw.DrawLine(lineStart, lineEnd);
                draw.DrawCircle(center, 150);
                Coordinate[] circleEdge =
                {
                    new Coordinate(1250, 2100, 0), new Coordinate(950, 2100, 0),
                    new Coordinate(1100, 2250, 0), new Coordinate(1100, 1950, 0),
                };

                // A rotated map is fitted as it is seen.
                map.SetRotation(new CadControl.Rotation(0.6));
                map.ZoomExtent();

                RectangleF screen = new RectangleF(0, 0, map.ClientSize.Width + 0.01F, map.ClientSize.Height + 0.01F);
                List<Coordinate> shown = new List<Coordinate> { p, lineStart, lineEnd };
                shown.AddRange(circleEdge);
                foreach (Coordinate c in shown)
                {
                    Assert.True(screen.Contains(map.WorldToScreen(c)), "off the screen: " + c.N + ", " + c.E);
                }

                // The hidden layer does not count: its point stays off the screen.
                Assert.False(screen.Contains(map.WorldToScreen(far)));
            }
        }
    }
}
