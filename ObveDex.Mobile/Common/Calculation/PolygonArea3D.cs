namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// A line between two points of an area: a side of its boundary or a connection line that
    /// divides it into faces. A value type, so an array of them can be filled in place.
    /// </summary>
    public struct PartLine
    {
        public Coordinate startPt;

        public Coordinate endPt;
    }

    /// <summary>
    /// The outcome of <see cref="BasicCalc3D.GetPolygonArea"/>.
    /// </summary>
    public enum PolygonAreaStatus
    {
        Success = 0,

        /// <summary>The boundary has fewer than three points.</summary>
        TooFewPoints,

        /// <summary>A boundary point has no position or no height.</summary>
        NoHeight,

        /// <summary>Boundary sides or connection lines cross each other.</summary>
        LinesCross,

        /// <summary>
        /// A connection line does not join two boundary points, repeats another, runs outside the
        /// area, or is unfinished in the final calculation.
        /// </summary>
        InvalidConnection,
    }

    /// <summary>
    /// The result of <see cref="BasicCalc3D.GetPolygonArea"/>.
    /// </summary>
    public class PolygonArea3DResult
    {
        public PolygonArea3DResult()
        {
            PolygonArea = Distance.DataEmpty;
        }

        /// <summary>
        /// The surface area in square metres; unset until calculated.
        /// </summary>
        public Distance PolygonArea { get; set; }
    }
}
