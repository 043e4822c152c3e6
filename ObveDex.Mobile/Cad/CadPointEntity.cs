/*
 * A named point in the CAD view, drawn as a cross 2 × MarkHalfSize = 6 pixels wide and high at its
 * screen position. Its name appears above and to the right when the view shows point names. The
 * point is picked by straight screen distance and selected when its position lies in the
 * rectangle. A location that is not drawable is skipped by every operation.
 */
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    /// <summary>
    /// A named point on the map, drawn as a small cross with its name beside it.
    /// </summary>
    public class CadPointEntity : CadEntity
    {
        /// <summary>Half the size of the cross, in pixels.</summary>
        private const float MarkHalfSize = 3F;

        private readonly Coordinate m_Location;
        private readonly string m_Name;

        public CadPointEntity(Coordinate location, string name)
            : base(EntityType.Point)
        {
            m_Location = location;
            // A null name becomes empty, so the Length test in Draw needs no null check.
            m_Name = name ?? string.Empty;
        }

        public Coordinate Location
        {
            get { return m_Location; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        internal override void Draw(Graphics graphics, CadControl view)
        {
            if (!IsDrawable(m_Location))
            {
                return;
            }

            PointF p = view.WorldToScreen(m_Location);
            using (Pen pen = new Pen(view.ColorOf(this.ColorNumber)))
            {
                // The horizontal and vertical strokes meet at the point itself.
                graphics.DrawLine(pen, p.X - MarkHalfSize, p.Y, p.X + MarkHalfSize, p.Y);
                graphics.DrawLine(pen, p.X, p.Y - MarkHalfSize, p.X, p.Y + MarkHalfSize);
            }

            if (m_Name.Length > 0 && view.ShowPointNames)
            {
                using (Brush brush = new SolidBrush(view.ForeColor))
                {
                    // The text starts 1 pixel right of the cross's end, and its top sits a font
                    // height plus 1 pixel above the point, so the name stands clear of the mark.
                    graphics.DrawString(m_Name, view.Font, brush, p.X + MarkHalfSize + 1, p.Y - view.Font.Height - 1);
                }
            }
        }

        internal override double ScreenDistance(CadControl view, PointF point)
        {
            if (!IsDrawable(m_Location))
            {
                return double.PositiveInfinity;
            }

            return Distance(view.WorldToScreen(m_Location), point);
        }

        internal override bool IsInside(CadControl view, RectangleF rectangle)
        {
            return IsDrawable(m_Location) && rectangle.Contains(view.WorldToScreen(m_Location));
        }

        internal override void AddExtent(CadViewBounds bounds)
        {
            if (IsDrawable(m_Location))
            {
                bounds.Add(m_Location.N, m_Location.E, 0.0);
            }
        }
    }
}
