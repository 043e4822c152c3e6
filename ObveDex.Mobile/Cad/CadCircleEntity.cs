/*
 * A circle in the CAD view, drawn, hit-tested and measured in screen pixels from its world centre
 * and its radius in metres. Every operation first checks Drawable. A circle without a usable
 * centre or radius is therefore never drawn, never picked and adds nothing to the extent.
 */
using System;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    /// <summary>
    /// A circle given by its centre and radius.
    /// </summary>
    public class CadCircleEntity : CadEntity
    {
        private readonly Coordinate m_Center;
        private readonly Distance m_Radius;

        internal CadCircleEntity(Coordinate center, Distance radius)
            : base(EntityType.Circle)
        {
            m_Center = center;
            m_Radius = radius;
        }

        private bool Drawable
        {
            // A negative or missing radius makes the circle undrawable, but a zero radius is still
            // drawn.
            get { return IsDrawable(m_Center) && m_Radius.HasValue && m_Radius >= 0.0; }
        }

        internal override void Draw(Graphics graphics, CadControl view)
        {
            if (!this.Drawable)
            {
                return;
            }

            PointF c = view.WorldToScreen(m_Center);
            // Converts metres to pixels. A 2 m radius at 10 pixels per metre gives r = 20, so the
            // ellipse's box starts 20 pixels left of and above the centre and is 40 pixels wide.
            float r = (float)(m_Radius * view.PixelsPerMetre);
            using (Pen pen = new Pen(view.ColorOf(this.ColorNumber)))
            {
                graphics.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r);
            }
        }

        internal override double ScreenDistance(CadControl view, PointF point)
        {
            if (!this.Drawable)
            {
                return double.PositiveInfinity;
            }

            // The distance to the circumference, as that is what is drawn.
            return Math.Abs(Distance(view.WorldToScreen(m_Center), point) - m_Radius * view.PixelsPerMetre);
        }

        internal override bool IsInside(CadControl view, RectangleF rectangle)
        {
            if (!this.Drawable)
            {
                return false;
            }

            PointF c = view.WorldToScreen(m_Center);
            float r = (float)(m_Radius * view.PixelsPerMetre);
            // The circle counts as inside only if its whole bounding square lies in the rectangle.
            return rectangle.Contains(new RectangleF(c.X - r, c.Y - r, 2 * r, 2 * r));
        }

        internal override void AddExtent(CadViewBounds bounds)
        {
            if (this.Drawable)
            {
                // The radius is passed as a margin so the extent covers the whole circle, not just
                // its centre.
                bounds.Add(m_Center.N, m_Center.E, m_Radius);
            }
        }
    }
}
