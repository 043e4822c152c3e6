using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    /// <summary>
    /// A shape on the map: a point, a line, a circle or an icon, held in one layer of a
    /// <see cref="CadControl"/>. Its colour is a colour number (see
    /// <see cref="ObveDex.Mobile.App.CadDraw.CadDrawColor"/>); after changing it, pass the entity
    /// to <see cref="ObveDex.Mobile.App.CadDraw.EditEntity"/> so the map is drawn again.
    /// </summary>
    public abstract class CadEntity
    {
        /// <summary>
        /// The kind of an entity, so that a selection handler can cast it.
        /// </summary>
        public enum EntityType
        {
            Point,
            Line,
            Circle,
            Icon,
        }

        /// <summary>
        /// How a line is stroked.
        /// </summary>
        public enum LineStyle
        {
            /// <summary>A solid line.</summary>
            Default,

            /// <summary>A dotted line.</summary>
            Dot,
        }

        private readonly EntityType m_Type;

        protected CadEntity(EntityType type)
        {
            m_Type = type;
        }

        public EntityType Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// The name of the layer that holds the entity; null while it is on none.
        /// </summary>
        public string Layer { get; internal set; }

        /// <summary>
        /// The colour number the entity is drawn in (0, the map's graphic colour, unless set).
        /// </summary>
        public int ColorNumber { get; set; }

        /// <summary>
        /// Draws the entity; one whose position is not known draws nothing.
        /// </summary>
        internal abstract void Draw(Graphics graphics, CadControl view);

        /// <summary>
        /// The distance in pixels from a point of the control to the entity as drawn, or
        /// <see cref="double.PositiveInfinity"/> when the entity is not drawn.
        /// </summary>
        internal abstract double ScreenDistance(CadControl view, PointF point);

        /// <summary>
        /// True when the entity as drawn lies wholly inside a rectangle of the control.
        /// </summary>
        internal abstract bool IsInside(CadControl view, RectangleF rectangle);

        /// <summary>
        /// Adds the entity's plan extent to the bounds.
        /// </summary>
        internal abstract void AddExtent(CadViewBounds bounds);

        /// <summary>
        /// True when the position is known in plan, so that it can be drawn.
        /// </summary>
        internal static bool IsDrawable(Coordinate coordinate)
        {
            return coordinate != null && coordinate.IsExist2D();
        }

        internal static double Distance(PointF a, PointF b)
        {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;
            return System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
