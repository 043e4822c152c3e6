using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Lines on the results map of a COGO calculation.
    /// </summary>
    internal static class CogoDrawLine
    {
        /// <summary>
        /// Draws the line through p1 and p2 so that it reaches the intersection pInt too: the part
        /// between p1 and p2 solid, and its extension beyond them to the foot of pInt on the line
        /// dotted. When pInt is unknown only p1 to p2 is drawn; when p1 or p2 is unknown, or they
        /// are the same place, nothing is drawn.
        /// </summary>
        public static void DrawIntersectLine(SurveyCoordinate p1, SurveyCoordinate p2, SurveyCoordinate pInt, CadDraw cadDraw)
        {
            if (cadDraw == null || p1 == null || p2 == null || !p1.IsExist2D() || !p2.IsExist2D())
            {
                return;
            }

            Coordinate start = p1.Coordinate;
            Coordinate end = p2.Coordinate;
            double dn = end.N - start.N;
            double de = end.E - start.E;
            double length2 = dn * dn + de * de;
            if (length2 <= 0.0)
            {
                return;
            }

            cadDraw.DrawLine(start, end, cadDraw.LineColorNumber);

            if (pInt == null || !pInt.IsExist2D())
            {
                return;
            }

            // Where the intersection falls along the line: 0 at p1, 1 at p2.
            double t = ((pInt.Coordinate.N - start.N) * dn + (pInt.Coordinate.E - start.E) * de) / length2;
            Coordinate foot = new Coordinate(start.N + t * dn, start.E + t * de, Distance.DataEmpty);
            if (t < 0.0)
            {
                cadDraw.DrawLine(foot, start, cadDraw.LineColorNumber, CadEntity.LineStyle.Dot);
            }
            else if (t > 1.0)
            {
                cadDraw.DrawLine(end, foot, cadDraw.LineColorNumber, CadEntity.LineStyle.Dot);
            }
        }
    }
}
