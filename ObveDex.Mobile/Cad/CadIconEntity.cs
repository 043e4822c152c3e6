using System;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    /// <summary>
    /// An icon drawn centred on a position, at a fixed size on the screen.
    /// </summary>
    public class CadIconEntity : CadEntity
    {
        /// <summary>The size the icon is drawn at, in pixels.</summary>
        internal const int IconSize = 16;

        private readonly Icon m_Icon;

        public CadIconEntity(Icon icon)
            : base(EntityType.Icon)
        {
            m_Icon = icon;
        }

        /// <summary>
        /// Where the icon stands; null or unknown draws nothing.
        /// </summary>
        public Coordinate Location { get; set; }

        private RectangleF ScreenRectangle(CadControl view)
        {
            PointF p = view.WorldToScreen(this.Location);
            return new RectangleF(p.X - IconSize / 2F, p.Y - IconSize / 2F, IconSize, IconSize);
        }

        internal override void Draw(Graphics graphics, CadControl view)
        {
            if (!IsDrawable(this.Location) || m_Icon == null)
            {
                return;
            }

            RectangleF r = this.ScreenRectangle(view);
            graphics.DrawIcon(m_Icon, new Rectangle((int)Math.Round(r.X), (int)Math.Round(r.Y), IconSize, IconSize));
        }

        internal override double ScreenDistance(CadControl view, PointF point)
        {
            if (!IsDrawable(this.Location))
            {
                return double.PositiveInfinity;
            }

            // The distance to the drawn square; 0 inside it.
            RectangleF r = this.ScreenRectangle(view);
            double dx = Math.Max(Math.Max(r.Left - point.X, point.X - r.Right), 0.0);
            double dy = Math.Max(Math.Max(r.Top - point.Y, point.Y - r.Bottom), 0.0);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        internal override bool IsInside(CadControl view, RectangleF rectangle)
        {
            return IsDrawable(this.Location) && rectangle.Contains(view.WorldToScreen(this.Location));
        }

        internal override void AddExtent(CadViewBounds bounds)
        {
            if (IsDrawable(this.Location))
            {
                bounds.Add(this.Location.N, this.Location.E, 0.0);
            }
        }
    }
}
