using System.Drawing;
using ObveDex.Mobile.UIParts;
using Resources = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The sketches in the picture beside a COGO page's message: a figure of the calculation the
    /// page belongs to (CogoType), drawn as the inputs are given (a line through two points or a
    /// point and an angle, HA or dHA), with the names the page's labels use. The picture is 120 by
    /// 72 units; north is up.
    /// </summary>
    internal static class CogoDraw
    {
        /// <summary>
        /// Draws the sketch of the calculation that the data is set up for.
        /// </summary>
        public static void Draw(DrawDraw draw, CogoData data)
        {
            if (draw == null || data == null)
            {
                return;
            }

            switch (data.CogoType)
            {
                case CogoType.CrossPoint_4Point:
                    Draw_4Point(draw);
                    break;
                case CogoType.CrossPoint_LineLine:
                    Draw_LineLine(draw, data.CogoWay1, data.CogoWay2);
                    break;
                case CogoType.CrossPoint_LineCircle:
                    Draw_LineCircle(draw, data.CogoWay1);
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    Draw_CircleCircle(draw);
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    Draw_Perpendicular(draw, data.CogoWay1);
                    break;
                case CogoType.Offset:
                    Draw_Offset(draw, data.CogoWay1);
                    break;
                case CogoType.AngleDistance_Angle:
                    Draw_CoordToAngle(draw, data.AngleWay);
                    break;
                case CogoType.AngleDistance_Coord:
                    Draw_AngleToCoord(draw, data.AngleWay);
                    break;
            }
        }

        /// <summary>
        /// The sketch of a line given by a point and an angle, moved aside by an offset (Ofs) and
        /// turned by an angle (Ang). With isOffsetPerp the point P3 and its foot on the moved line
        /// are drawn as well (the line and perpendiculars calculation).
        /// </summary>
        public static void Draw_Line_Offset(DrawDraw draw, bool isOffsetPerp)
        {
            if (draw == null)
            {
                return;
            }

            // The given line: from P1 up and to the right.
            Point p1 = new Point(10, 50);
            Point end = new Point(50, 4);
            draw.DrawLineDot(p1, end);
            draw.DrawPoint(p1);
            draw.DrawString(p1, AppResources.Draw_P1, DrawDraw.TextPosition.Top);

            // The offset, square to the line, to the moved point; the moved line turns there.
            Point moved = new Point(24, 62);
            draw.DrawLineArrow(p1, moved);
            draw.DrawString(new Point(20, 54), Resources.Draw_Ofs, DrawDraw.TextPosition.LeftBottom);
            Point turned = new Point(112, 28);
            draw.DrawLine(moved, turned);
            draw.DrawString(new Point(40, 54), Resources.Draw_Ang, DrawDraw.TextPosition.LeftBottom);

            if (isOffsetPerp)
            {
                Point p3 = new Point(70, 14);
                Point foot = new Point(80, 40);
                draw.DrawPoint(p3);
                draw.DrawString(p3, AppResources.Draw_P3, DrawDraw.TextPosition.Top);
                draw.DrawLineDot(p3, foot);
                DrawCrossPoint(draw, foot);
            }
        }

        #region The calculations

        private static void Draw_4Point(DrawDraw draw)
        {
            Point p1 = new Point(14, 60);
            Point p2 = new Point(62, 12);
            Point p3 = new Point(20, 14);
            Point p4 = new Point(64, 58);
            draw.DrawLine(p1, p2);
            draw.DrawLine(p3, p4);
            DrawNamedPoint(draw, p1, AppResources.Draw_P1, DrawDraw.TextPosition.Left);
            DrawNamedPoint(draw, p2, AppResources.Draw_P2, DrawDraw.TextPosition.Top);
            DrawNamedPoint(draw, p3, AppResources.Draw_P3, DrawDraw.TextPosition.Left);
            DrawNamedPoint(draw, p4, AppResources.Draw_P4, DrawDraw.TextPosition.LeftBottom);
            DrawCrossPoint(draw, new Point(40, 34));
        }

        /// <summary>
        /// Line 1 from P1 (to P2, or along A1) and line 2 from P3 (to P4, or along A3).
        /// </summary>
        private static void Draw_LineLine(DrawDraw draw, CogoWay way1, CogoWay way2)
        {
            DrawLineDefinition(draw, new Point(14, 60), new Point(62, 12), way1,
                AppResources.Draw_P1, AppResources.Draw_P2, Resources.Draw_A1);
            DrawLineDefinition(draw, new Point(20, 14), new Point(64, 58), way2,
                AppResources.Draw_P3, AppResources.Draw_P4, Resources.Draw_A3);
            DrawCrossPoint(draw, new Point(40, 34));
        }

        /// <summary>
        /// Line 1 and the circle of radius R1; the centre is the point after the line's points
        /// (P3 after P1 and P2, P2 after P1 and an angle).
        /// </summary>
        private static void Draw_LineCircle(DrawDraw draw, CogoWay way1)
        {
            Point center = new Point(64, 36);
            int radius = 24;
            DrawCircle(draw, center, radius);
            string centerName = way1 == CogoWay.Coordinate ? AppResources.Draw_P3 : AppResources.Draw_P2;
            DrawNamedPoint(draw, center, centerName, DrawDraw.TextPosition.Top);
            draw.DrawLine(center, new Point(center.X + radius, center.Y));
            draw.DrawString(new Point(center.X + 8, center.Y + 10), Resources.Draw_R1, DrawDraw.TextPosition.LeftBottom);

            DrawLineDefinition(draw, new Point(8, 54), new Point(112, 30), way1,
                AppResources.Draw_P1, AppResources.Draw_P2, Resources.Draw_A1);
            DrawCrossPoint(draw, new Point(42, 46));
            DrawCrossPoint(draw, new Point(88, 36));
        }

        private static void Draw_CircleCircle(DrawDraw draw)
        {
            Point c1 = new Point(42, 38);
            Point c2 = new Point(78, 38);
            DrawCircle(draw, c1, 24);
            DrawCircle(draw, c2, 22);
            DrawNamedPoint(draw, c1, AppResources.Draw_P1, DrawDraw.TextPosition.Left);
            DrawNamedPoint(draw, c2, AppResources.Draw_P2, DrawDraw.TextPosition.Top);
            draw.DrawLine(c1, new Point(c1.X - 17, c1.Y + 17));
            draw.DrawString(new Point(c1.X - 30, c1.Y + 30), Resources.Draw_R1, DrawDraw.TextPosition.LeftBottom);
            draw.DrawLine(c2, new Point(c2.X + 16, c2.Y + 15));
            draw.DrawString(new Point(c2.X + 10, c2.Y + 10), Resources.Draw_R2, DrawDraw.TextPosition.LeftBottom);
            DrawCrossPoint(draw, new Point(61, 24));
            DrawCrossPoint(draw, new Point(61, 52));
        }

        /// <summary>
        /// Line 1 and the foot of the perpendicular from P3 (P2 after P1 and an angle).
        /// </summary>
        private static void Draw_Perpendicular(DrawDraw draw, CogoWay way1)
        {
            Point start = new Point(10, 56);
            Point end = new Point(110, 16);
            DrawLineDefinition(draw, start, end, way1,
                AppResources.Draw_P1, AppResources.Draw_P2, Resources.Draw_A1);
            Point p3 = new Point(48, 14);
            Point foot = new Point(57, 37);
            string name = way1 == CogoWay.Coordinate ? AppResources.Draw_P3 : AppResources.Draw_P2;
            DrawNamedPoint(draw, p3, name, DrawDraw.TextPosition.Top);
            draw.DrawLineDot(p3, foot);
            DrawCrossPoint(draw, foot);
        }

        /// <summary>
        /// The offset point: along line 1 from P1, then aside by the offset (Ofs).
        /// </summary>
        private static void Draw_Offset(DrawDraw draw, CogoWay way1)
        {
            Point start = new Point(10, 56);
            Point end = new Point(110, 16);
            DrawLineDefinition(draw, start, end, way1,
                AppResources.Draw_P1, AppResources.Draw_P2, Resources.Draw_A1);
            Point foot = new Point(66, 34);
            Point point = new Point(76, 58);
            draw.DrawPoint(foot);
            draw.DrawLineArrow(foot, point);
            draw.DrawString(new Point(72, 46), Resources.Draw_Ofs, DrawDraw.TextPosition.LeftBottom);
            DrawNamedPoint(draw, point, Resources.Draw_Point, DrawDraw.TextPosition.Left);
        }

        /// <summary>
        /// Coordinates to angle and distance: HA, the direction from P1 to P2 against north; dHA,
        /// the angle at P1 from P2 to P3.
        /// </summary>
        private static void Draw_CoordToAngle(DrawDraw draw, AngleWay way)
        {
            Point p1 = new Point(24, 58);
            DrawNamedPoint(draw, p1, AppResources.Draw_P1, DrawDraw.TextPosition.Left);
            if (way == AngleWay.HA)
            {
                DrawNorth(draw, p1);
                Point p2 = new Point(92, 18);
                draw.DrawLine(p1, p2);
                DrawNamedPoint(draw, p2, AppResources.Draw_P2, DrawDraw.TextPosition.Top);
                draw.DrawString(new Point(34, 40), Resources.Draw_HA, DrawDraw.TextPosition.LeftBottom);
            }
            else
            {
                Point p2 = new Point(40, 10);
                Point p3 = new Point(104, 40);
                draw.DrawLine(p1, p2);
                draw.DrawLine(p1, p3);
                DrawNamedPoint(draw, p2, AppResources.Draw_P2, DrawDraw.TextPosition.Top);
                DrawNamedPoint(draw, p3, AppResources.Draw_P3, DrawDraw.TextPosition.Top);
                draw.DrawString(new Point(40, 46), Resources.Draw_dHA, DrawDraw.TextPosition.LeftBottom);
            }
        }

        /// <summary>
        /// Angle and distance to coordinates: from P1 along HA (against north), or along dHA
        /// turned from the direction P1 to P2, to the point.
        /// </summary>
        private static void Draw_AngleToCoord(DrawDraw draw, AngleWay way)
        {
            Point p1 = new Point(24, 58);
            DrawNamedPoint(draw, p1, AppResources.Draw_P1, DrawDraw.TextPosition.Left);
            Point point = new Point(98, 30);
            if (way == AngleWay.HA)
            {
                DrawNorth(draw, p1);
                draw.DrawString(new Point(34, 40), Resources.Draw_HA, DrawDraw.TextPosition.LeftBottom);
            }
            else
            {
                Point p2 = new Point(40, 10);
                draw.DrawLine(p1, p2);
                DrawNamedPoint(draw, p2, AppResources.Draw_P2, DrawDraw.TextPosition.Top);
                draw.DrawString(new Point(40, 46), Resources.Draw_dHA, DrawDraw.TextPosition.LeftBottom);
            }

            draw.DrawLineArrow(p1, point);
            DrawNamedPoint(draw, point, Resources.Draw_Point, DrawDraw.TextPosition.Top);
        }

        #endregion

        #region Parts

        /// <summary>
        /// A line from start towards end: through the second point when the line is given by two
        /// points, else an arrow along the angle, which is named beside the start.
        /// </summary>
        private static void DrawLineDefinition(DrawDraw draw, Point start, Point end, CogoWay way,
            string startName, string endName, string angleName)
        {
            // Near the picture's left edge the name goes above the point, where it has room.
            DrawNamedPoint(draw, start, startName, start.X < 16 ? DrawDraw.TextPosition.Top : DrawDraw.TextPosition.Left);
            if (way == CogoWay.Coordinate)
            {
                draw.DrawLine(start, end);
                DrawNamedPoint(draw, end, endName, DrawDraw.TextPosition.Top);
            }
            else
            {
                draw.DrawLineArrow(start, end);
                DrawNorth(draw, start);
                draw.DrawString(new Point(start.X + 4, start.Y - 8), angleName, DrawDraw.TextPosition.LeftBottom);
            }
        }

        /// <summary>
        /// A short dotted line north from the point, marked N.
        /// </summary>
        private static void DrawNorth(DrawDraw draw, Point from)
        {
            Point north = new Point(from.X, from.Y - 22 < 8 ? 8 : from.Y - 22);
            draw.DrawLineDot(from, north);
            draw.DrawString(north, "N", DrawDraw.TextPosition.Top);
        }

        private static void DrawNamedPoint(DrawDraw draw, Point point, string name, DrawDraw.TextPosition position)
        {
            draw.DrawPoint(point);
            draw.DrawString(point, name, position);
        }

        private static void DrawCrossPoint(DrawDraw draw, Point point)
        {
            draw.DrawPoint(point);
            draw.DrawLine(point.X - 3, point.Y - 3, point.X + 3, point.Y + 3);
            draw.DrawLine(point.X - 3, point.Y + 3, point.X + 3, point.Y - 3);
        }

        /// <summary>
        /// A circle as a polygon of 36 sides (DrawDraw draws lines only).
        /// </summary>
        private static void DrawCircle(DrawDraw draw, Point center, int radius)
        {
            const int sides = 36;
            Point last = new Point(center.X + radius, center.Y);
            for (int i = 1; i <= sides; i++)
            {
                double a = 2.0 * System.Math.PI * i / sides;
                Point next = new Point(center.X + (int)System.Math.Round(radius * System.Math.Cos(a)),
                    center.Y + (int)System.Math.Round(radius * System.Math.Sin(a)));
                draw.DrawLine(last, next);
                last = next;
            }
        }

        #endregion
    }
}
