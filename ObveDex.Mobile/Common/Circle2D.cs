namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// A circle in plan: a centre and a radius.
    /// </summary>
    public class Circle2D
    {
        public Circle2D(Coordinate center, Distance radius)
        {
            Center = center ?? new Coordinate();
            Radius = radius;
        }

        internal Coordinate Center { get; private set; }

        internal Distance Radius { get; private set; }
    }
}
