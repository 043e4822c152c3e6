/*
 * A straight segment in the CAD view, drawn solid or dotted, between two world positions. Drawing,
 * picking by distance, selection by rectangle and extent all map both ends through the view's
 * WorldToScreen or take their N and E. All of them skip a line whose two ends are not both
 * drawable.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    /// <summary>
    /// A straight line between two positions.
    /// </summary>
    public class CadLineEntity : CadEntity
    {
        private readonly Coordinate m_Start;
        private readonly Coordinate m_End;

        public CadLineEntity(Coordinate start, Coordinate end)
            : base(EntityType.Line)
        {
            m_Start = start;
            m_End = end;
        }

        public Coordinate LocationStart
        {
            get { return m_Start; }
        }

        public Coordinate LocationEnd
        {
            get { return m_End; }
        }

        /// <summary>
        /// Solid or dotted.
        /// </summary>
        internal LineStyle Style { get; set; }

        private bool Drawable
        {
            get { return IsDrawable(m_Start) && IsDrawable(m_End); }
        }

        internal override void Draw(Graphics graphics, CadControl view)
        {
            if (!this.Drawable)
            {
                return;
            }

            using (Pen pen = new Pen(view.ColorOf(this.ColorNumber)))
            {
                // Any other Style leaves the pen solid.
                if (this.Style == LineStyle.Dot)
                {
                    pen.DashStyle = DashStyle.Dot;
                }
                graphics.DrawLine(pen, view.WorldToScreen(m_Start), view.WorldToScreen(m_End));
            }
        }

        internal override double ScreenDistance(CadControl view, PointF point)
        {
            if (!this.Drawable)
            {
                return double.PositiveInfinity;
            }

            PointF a = view.WorldToScreen(m_Start);
            PointF b = view.WorldToScreen(m_End);
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double lengthSquared = dx * dx + dy * dy;
            // Both ends fall on one pixel. Returning the distance to that pixel also avoids
            // dividing by zero below.
            if (lengthSquared == 0.0)
            {
                return Distance(a, point);
            }

            // The foot of the perpendicular, held to the segment.
            double t = ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / lengthSquared;
            // t is the projection's fraction along a→b, clamped so that points beyond an end
            // measure to that end. With a (0,0), b (10,0) and a click at (15,3), t = 150 / 100 =
            // 1.5 becomes 1, the foot is (10,0), and the distance is √34 ≈ 5.83.
            t = Math.Max(0.0, Math.Min(1.0, t));
            PointF foot = new PointF((float)(a.X + t * dx), (float)(a.Y + t * dy));
            return Distance(foot, point);
        }

        internal override bool IsInside(CadControl view, RectangleF rectangle)
        {
            // If both ends are in the rectangle, the whole segment is too, because a rectangle is
            // convex.
            return this.Drawable
                && rectangle.Contains(view.WorldToScreen(m_Start))
                && rectangle.Contains(view.WorldToScreen(m_End));
        }

        internal override void AddExtent(CadViewBounds bounds)
        {
            if (this.Drawable)
            {
                // The ends are added with no margin, unlike a circle's radius.
                bounds.Add(m_Start.N, m_Start.E, 0.0);
                bounds.Add(m_End.N, m_End.E, 0.0);
            }
        }
    }
}
