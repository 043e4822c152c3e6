using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// Calculations on areas with heights.
    /// </summary>
    public static class BasicCalc3D
    {
        private const double Epsilon = 1.0E-9;

        /// <summary>
        /// True when two sides of the closed polygon through the points cross or touch, other than
        /// neighbouring sides at their shared point (compared in plan).
        /// </summary>
        public static bool HaveACrossPnt(Coordinate[] points)
        {
            if (points == null || points.Length < 4)
            {
                return false;
            }

            int count = points.Length;
            for (int i = 0; i < count; i++)
            {
                for (int j = i + 2; j < count; j++)
                {
                    if (i == 0 && j == count - 1)
                    {
                        continue;
                    }

                    if (SegmentsMeet(points[i], points[i + 1], points[j], points[(j + 1) % count]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The surface area of a sloping area. The boundary points (in order, each with a height)
        /// are joined by connection lines between boundary points, which divide the area into
        /// faces; the area is the sum of the faces' areas in space. A triangle's area is exact; a
        /// face with more points is measured on its mean plane (half the length of the sum of the
        /// cross products of its sides), exact when it is flat.
        /// </summary>
        /// <param name="boundary">The boundary points in order; the boundary closes back to the first.</param>
        /// <param name="parts">
        /// Boundary sides and connection lines, in any order. A line joining neighbouring boundary
        /// points is taken as a side; any other is a connection line.
        /// </param>
        /// <param name="lastCalc">
        /// True for the final calculation, in which a connection line without both ends is an
        /// error; false for a provisional one, which leaves it out.
        /// </param>
        /// <param name="result">Gets the area when the calculation succeeds.</param>
        public static PolygonAreaStatus GetPolygonArea(Coordinate[] boundary, PartLine[] parts, bool lastCalc, ref PolygonArea3DResult result)
        {
            if (boundary == null || boundary.Length < 3)
            {
                return PolygonAreaStatus.TooFewPoints;
            }

            foreach (Coordinate point in boundary)
            {
                if (point == null || !point.IsExist2D() || !point.Z.HasValue)
                {
                    return PolygonAreaStatus.NoHeight;
                }
            }

            if (HaveACrossPnt(boundary))
            {
                return PolygonAreaStatus.LinesCross;
            }

            List<int[]> chords = new List<int[]>();
            PolygonAreaStatus status = CollectChords(boundary, parts, lastCalc, chords);
            if (status != PolygonAreaStatus.Success)
            {
                return status;
            }

            // Each connection line lies inside exactly one face found so far and splits it in two.
            List<List<int>> faces = new List<List<int>>();
            List<int> whole = new List<int>();
            for (int i = 0; i < boundary.Length; i++)
            {
                whole.Add(i);
            }

            faces.Add(whole);
            foreach (int[] chord in chords)
            {
                SplitFace(faces, chord[0], chord[1]);
            }

            double area = 0.0;
            foreach (List<int> face in faces)
            {
                area += FaceArea(boundary, face);
            }

            if (result == null)
            {
                result = new PolygonArea3DResult();
            }

            result.PolygonArea = area;
            return PolygonAreaStatus.Success;
        }

        /// <summary>
        /// Checks the connection lines and gives each as a pair of boundary indexes.
        /// </summary>
        private static PolygonAreaStatus CollectChords(Coordinate[] boundary, PartLine[] parts, bool lastCalc, List<int[]> chords)
        {
            if (parts == null)
            {
                return PolygonAreaStatus.Success;
            }

            int count = boundary.Length;
            foreach (PartLine part in parts)
            {
                if (part.startPt == null || part.endPt == null || !part.startPt.IsExist2D() || !part.endPt.IsExist2D())
                {
                    if (lastCalc)
                    {
                        return PolygonAreaStatus.InvalidConnection;
                    }

                    continue;
                }

                int a = IndexOf(boundary, part.startPt);
                int b = IndexOf(boundary, part.endPt);
                if (a < 0 || b < 0 || a == b)
                {
                    return PolygonAreaStatus.InvalidConnection;
                }

                if (Math.Abs(a - b) == 1 || Math.Abs(a - b) == count - 1)
                {
                    // A boundary side.
                    continue;
                }

                foreach (int[] chord in chords)
                {
                    if ((chord[0] == a && chord[1] == b) || (chord[0] == b && chord[1] == a))
                    {
                        return PolygonAreaStatus.InvalidConnection;
                    }

                    if (chord[0] != a && chord[0] != b && chord[1] != a && chord[1] != b &&
                        SegmentsMeet(boundary[a], boundary[b], boundary[chord[0]], boundary[chord[1]]))
                    {
                        return PolygonAreaStatus.LinesCross;
                    }
                }

                for (int i = 0; i < count; i++)
                {
                    int j = (i + 1) % count;
                    if (i != a && i != b && j != a && j != b &&
                        SegmentsMeet(boundary[a], boundary[b], boundary[i], boundary[j]))
                    {
                        return PolygonAreaStatus.LinesCross;
                    }
                }

                double midN = (boundary[a].N + boundary[b].N) / 2.0;
                double midE = (boundary[a].E + boundary[b].E) / 2.0;
                if (!IsInside(boundary, midN, midE))
                {
                    return PolygonAreaStatus.InvalidConnection;
                }

                chords.Add(new int[] { a, b });
            }

            return PolygonAreaStatus.Success;
        }

        private static int IndexOf(Coordinate[] boundary, Coordinate point)
        {
            for (int i = 0; i < boundary.Length; i++)
            {
                if (RoundCalc.Equals2D(boundary[i], point))
                {
                    return i;
                }
            }

            return -1;
        }

        private static void SplitFace(List<List<int>> faces, int a, int b)
        {
            for (int f = 0; f < faces.Count; f++)
            {
                List<int> face = faces[f];
                int ia = face.IndexOf(a);
                int ib = face.IndexOf(b);
                if (ia < 0 || ib < 0)
                {
                    continue;
                }

                List<int> first = new List<int>();
                List<int> second = new List<int>();
                for (int k = ia; k != ib; k = (k + 1) % face.Count)
                {
                    first.Add(face[k]);
                }

                first.Add(b);
                for (int k = ib; k != ia; k = (k + 1) % face.Count)
                {
                    second.Add(face[k]);
                }

                second.Add(a);
                faces[f] = first;
                faces.Add(second);
                return;
            }
        }

        /// <summary>
        /// Half the length of the sum of the cross products of the face's sides, taken from its
        /// first point: a triangle's area, or a face's area on its mean plane.
        /// </summary>
        private static double FaceArea(Coordinate[] boundary, List<int> face)
        {
            Coordinate origin = boundary[face[0]];
            double x = 0.0;
            double y = 0.0;
            double z = 0.0;
            for (int k = 1; k + 1 < face.Count; k++)
            {
                Coordinate p = boundary[face[k]];
                Coordinate q = boundary[face[k + 1]];
                double pe = p.E - origin.E, pn = p.N - origin.N, pz = p.Z - origin.Z;
                double qe = q.E - origin.E, qn = q.N - origin.N, qz = q.Z - origin.Z;
                x += pn * qz - pz * qn;
                y += pz * qe - pe * qz;
                z += pe * qn - pn * qe;
            }

            return Math.Sqrt(x * x + y * y + z * z) / 2.0;
        }

        /// <summary>
        /// True when the point lies inside the polygon, in plan.
        /// </summary>
        private static bool IsInside(Coordinate[] polygon, double n, double e)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                Coordinate a = polygon[i];
                Coordinate b = polygon[j];
                if ((a.N > n) != (b.N > n) && e < (b.E - a.E) * (n - a.N) / (b.N - a.N) + a.E)
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        /// <summary>
        /// True when segments a-b and c-d cross or touch, in plan.
        /// </summary>
        private static bool SegmentsMeet(Coordinate a, Coordinate b, Coordinate c, Coordinate d)
        {
            double o1 = Orientation(a, b, c);
            double o2 = Orientation(a, b, d);
            double o3 = Orientation(c, d, a);
            double o4 = Orientation(c, d, b);

            if (o1 * o2 < 0.0 && o3 * o4 < 0.0)
            {
                return true;
            }

            return (o1 == 0.0 && OnSegment(a, b, c)) || (o2 == 0.0 && OnSegment(a, b, d)) ||
                   (o3 == 0.0 && OnSegment(c, d, a)) || (o4 == 0.0 && OnSegment(c, d, b));
        }

        /// <summary>
        /// The side of line a-b that c lies on: positive, negative, or 0 when within a hair of the line.
        /// </summary>
        private static double Orientation(Coordinate a, Coordinate b, Coordinate c)
        {
            double value = BasicCalc2D.Cross(b.N - a.N, b.E - a.E, c.N - a.N, c.E - a.E);
            return Math.Abs(value) < Epsilon ? 0.0 : value;
        }

        /// <summary>
        /// True when c, known to lie on line a-b, lies between a and b.
        /// </summary>
        private static bool OnSegment(Coordinate a, Coordinate b, Coordinate c)
        {
            return Math.Min(a.N, b.N) - Epsilon <= c.N && c.N <= Math.Max(a.N, b.N) + Epsilon &&
                   Math.Min(a.E, b.E) - Epsilon <= c.E && c.E <= Math.Max(a.E, b.E) + Epsilon;
        }
    }
}
