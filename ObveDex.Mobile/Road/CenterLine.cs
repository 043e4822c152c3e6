using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ObveDex.Mobile.Common;
using JobData = ObveDex.Mobile.App.DataCenter;

namespace ObveDex.Mobile.AppCmn.RoadManager.LandXML
{
    /// <summary>
    /// A job's road: the centre line of the first alignment in the job's LandXML file
    /// (<see cref="ObveDex.Mobile.App.DataCenter.RoadFile"/>, road.xml), a run of straight lines and
    /// circular arcs. Stations (cumulative distances) grow from the alignment's <c>staStart</c>
    /// (0 when absent) along the elements in order; widths (offsets) are positive to the right of
    /// the direction of travel and negative to the left.
    /// <para>
    /// To draw it: <c>CenterLine line = CenterLine.Read(dataCenter);</c> then, for each of
    /// <see cref="Elements"/> in order, draw <see cref="CenterLineElement.Start"/> to
    /// <see cref="CenterLineElement.End"/> as a straight line, or, when
    /// <see cref="CenterLineElement.IsArc"/>, as an arc about <see cref="CenterLineElement.Center"/>
    /// of <see cref="CenterLineElement.Radius"/>, turning clockwise when
    /// <see cref="CenterLineElement.Clockwise"/>. An arc can be drawn as chords with
    /// <see cref="PointAt"/> at stations between its <see cref="CenterLineElement.StartStation"/> and
    /// <see cref="CenterLineElement.EndStation"/>. <see cref="Read(JobData)"/> throws when the job has
    /// no readable road; <see cref="TryRead"/> tells why instead.
    /// </para>
    /// <para>
    /// What is read: <c>LandXML/Alignments/Alignment/CoordGeom</c> with its <c>Line</c> (Start, End)
    /// and <c>Curve</c> (Start, Center, End, <c>rot="cw"</c> or <c>"ccw"</c>) children, each point
    /// written "northing easting [height]" as LandXML does; the XML namespace and any other element
    /// or attribute are not looked at, except that another kind of geometry (a spiral, for
    /// example) makes the file unreadable. Each element must start where the one before it ends.
    /// </para>
    /// </summary>
    public sealed class CenterLine
    {
        /// <summary>
        /// How far apart, in metres, two points that should be one may be.
        /// </summary>
        private const double JoinTolerance = 0.001;

        private readonly List<CenterLineElement> m_Elements;

        private CenterLine(List<CenterLineElement> elements)
        {
            m_Elements = elements;
        }

        /// <summary>
        /// The elements, from the start of the road to its end.
        /// </summary>
        public IList<CenterLineElement> Elements
        {
            get { return m_Elements.AsReadOnly(); }
        }

        /// <summary>
        /// The station of the road's start (BP).
        /// </summary>
        public double StartStation
        {
            get { return m_Elements[0].StartStation; }
        }

        /// <summary>
        /// The station of the road's end (EP).
        /// </summary>
        public double EndStation
        {
            get { return m_Elements[m_Elements.Count - 1].EndStation; }
        }

        /// <summary>
        /// Reads the job's road.
        /// </summary>
        /// <exception cref="FileNotFoundException">the job has no road.xml</exception>
        /// <exception cref="FormatException">road.xml holds no centre line that can be read</exception>
        public static CenterLine Read(JobData dataCenter)
        {
            return Read(dataCenter.GetPath(JobData.RoadFile));
        }

        /// <summary>
        /// Reads the centre line from a LandXML file.
        /// </summary>
        /// <exception cref="FileNotFoundException">there is no such file</exception>
        /// <exception cref="FormatException">the file holds no centre line that can be read</exception>
        public static CenterLine Read(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("There is no road file " + path + ".", path);
            }

            XDocument document;
            try
            {
                document = XDocument.Load(path);
            }
            catch (XmlException ex)
            {
                throw new FormatException(Path.GetFileName(path) + " is not an XML file: " + ex.Message, ex);
            }

            XElement coordGeom = document.Descendants()
                .Where(x => x.Name.LocalName == "Alignment")
                .Select(x => x.Elements().FirstOrDefault(y => y.Name.LocalName == "CoordGeom"))
                .FirstOrDefault(x => x != null);
            if (coordGeom == null)
            {
                throw new FormatException(Path.GetFileName(path) + " holds no alignment with a CoordGeom.");
            }

            List<CenterLineElement> elements = new List<CenterLineElement>();
            double station = ReadNumber(coordGeom.Parent, "staStart", 0.0);
            foreach (XElement item in coordGeom.Elements())
            {
                CenterLineElement element;
                switch (item.Name.LocalName)
                {
                    case "Line":
                        element = CenterLineElement.NewLine(ReadPoint(item, "Start"), ReadPoint(item, "End"), station);
                        break;
                    case "Curve":
                        element = ReadCurve(item, station);
                        break;
                    default:
                        throw new FormatException("The centre line has a " + item.Name.LocalName + "; only Line and Curve are read.");
                }

                if (element.Length <= JoinTolerance)
                {
                    throw new FormatException("The centre line's " + (elements.Count + 1) + ". element has no length.");
                }

                if (elements.Count > 0 && Distance2D(elements[elements.Count - 1].End, element.Start) > JoinTolerance)
                {
                    throw new FormatException("The centre line's " + (elements.Count + 1) + ". element does not start where the one before it ends.");
                }

                elements.Add(element);
                station = element.EndStation;
            }

            if (elements.Count == 0)
            {
                throw new FormatException("The alignment in " + Path.GetFileName(path) + " has no Line or Curve.");
            }

            return new CenterLine(elements);
        }

        /// <summary>
        /// Reads the job's road; on failure, gives null and says why.
        /// </summary>
        public static bool TryRead(JobData dataCenter, out CenterLine centerLine, out string error)
        {
            centerLine = null;
            error = null;
            try
            {
                centerLine = Read(dataCenter);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is UnauthorizedAccessException)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The point at the station and width (positive to the right), with no height.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">the station is before the start or past the end</exception>
        public Coordinate PointAt(double station, double width)
        {
            const double eps = 1e-6;
            if (station < StartStation - eps || station > EndStation + eps)
            {
                throw new ArgumentOutOfRangeException("station", station, "The station is not on the centre line.");
            }

            CenterLineElement element = m_Elements.FirstOrDefault(x => station <= x.EndStation) ?? m_Elements[m_Elements.Count - 1];
            return element.PointAt(station - element.StartStation, width);
        }

        /// <summary>
        /// The station and width of the point: where the perpendicular from it meets the centre
        /// line, or the corner it faces where two elements meet at an angle. When it is beside the
        /// line in several places, the nearest is taken. False when it is beside no part of the
        /// line (before the start or past the end).
        /// </summary>
        public bool Locate(Coordinate point, out double station, out double width)
        {
            return Locate(point, double.NegativeInfinity, double.PositiveInfinity, out station, out width);
        }

        /// <summary>
        /// As <see cref="Locate(Coordinate, out double, out double)"/>, only between the two stations.
        /// </summary>
        internal bool Locate(Coordinate point, double fromStation, double toStation, out double station, out double width)
        {
            const double eps = 1e-6;
            station = 0.0;
            width = 0.0;
            bool found = false;
            double e = point.E;
            double n = point.N;

            for (int i = 0; i < m_Elements.Count; i++)
            {
                CenterLineElement element = m_Elements[i];
                double along;
                double offset;
                if (element.Project(n, e, eps, out along, out offset))
                {
                    Take(element.StartStation + along, offset, fromStation, toStation, eps, ref found, ref station, ref width);
                }

                // The outside of a corner where two elements meet at an angle faces the corner.
                if (i + 1 < m_Elements.Count)
                {
                    CenterLineElement next = m_Elements[i + 1];
                    double[] t1 = element.TangentAt(element.Length);
                    double[] t2 = next.TangentAt(0.0);
                    double de = e - element.End.E;
                    double dn = n - element.End.N;
                    if (de * t1[0] + dn * t1[1] > eps && de * t2[0] + dn * t2[1] < -eps)
                    {
                        double re = t1[1] + t2[1];
                        double rn = -(t1[0] + t2[0]);
                        double d = Math.Sqrt(de * de + dn * dn);
                        Take(element.EndStation, (de * re + dn * rn) < 0 ? -d : d, fromStation, toStation, eps, ref found, ref station, ref width);
                    }
                }
            }

            return found;
        }

        private static void Take(double candidateStation, double candidateWidth, double fromStation, double toStation, double eps,
            ref bool found, ref double station, ref double width)
        {
            if (candidateStation < fromStation - eps || candidateStation > toStation + eps)
            {
                return;
            }

            if (!found || Math.Abs(candidateWidth) < Math.Abs(width))
            {
                found = true;
                station = candidateStation;
                width = candidateWidth;
            }
        }

        private static CenterLineElement ReadCurve(XElement item, double station)
        {
            XAttribute rot = item.Attribute("rot");
            if (rot == null || (rot.Value != "cw" && rot.Value != "ccw"))
            {
                throw new FormatException("A Curve of the centre line needs rot=\"cw\" or rot=\"ccw\".");
            }

            Coordinate start = ReadPoint(item, "Start");
            Coordinate center = ReadPoint(item, "Center");
            Coordinate end = ReadPoint(item, "End");
            double radius = Distance2D(center, start);
            if (Math.Abs(Distance2D(center, end) - radius) > JoinTolerance)
            {
                throw new FormatException("A Curve's Start and End are not at the same distance from its Center.");
            }

            return CenterLineElement.NewArc(start, center, end, rot.Value == "cw", station);
        }

        private static Coordinate ReadPoint(XElement item, string name)
        {
            XElement point = item.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            string[] parts = point == null ? new string[0] : point.Value.Split(new[] { ' ', '\t', '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);
            double n;
            double e;
            if (parts.Length < 2
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out n)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out e))
            {
                throw new FormatException("A " + item.Name.LocalName + " of the centre line needs a " + name + " written \"northing easting\".");
            }

            return new Coordinate(n, e, Distance.DataEmpty);
        }

        private static double ReadNumber(XElement element, string attribute, double defaultValue)
        {
            XAttribute a = element == null ? null : element.Attribute(attribute);
            double value;
            if (a == null)
            {
                return defaultValue;
            }

            if (!double.TryParse(a.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException("The alignment's " + attribute + " is not a number.");
            }

            return value;
        }

        internal static double Distance2D(Coordinate a, Coordinate b)
        {
            double de = b.E - a.E;
            double dn = b.N - a.N;
            return Math.Sqrt(de * de + dn * dn);
        }
    }

    /// <summary>
    /// One element of a <see cref="CenterLine"/>: a straight line from Start to End, or a circular
    /// arc from Start to End about Center. Points have no height.
    /// </summary>
    public sealed class CenterLineElement
    {
        private CenterLineElement()
        {
        }

        /// <summary>True for an arc, false for a straight line.</summary>
        public bool IsArc { get; private set; }

        public Coordinate Start { get; private set; }

        public Coordinate End { get; private set; }

        /// <summary>The centre of an arc; null for a line.</summary>
        public Coordinate Center { get; private set; }

        /// <summary>The radius of an arc; 0 for a line.</summary>
        public double Radius { get; private set; }

        /// <summary>True when an arc turns clockwise (to the right) seen on the map.</summary>
        public bool Clockwise { get; private set; }

        /// <summary>The station at Start.</summary>
        public double StartStation { get; private set; }

        /// <summary>The length along the element.</summary>
        public double Length { get; private set; }

        /// <summary>The station at End.</summary>
        public double EndStation
        {
            get { return StartStation + Length; }
        }

        // Angles of an arc are mathematical: from east, counterclockwise, on (E, N) axes.
        private double m_StartAngle;

        internal static CenterLineElement NewLine(Coordinate start, Coordinate end, double startStation)
        {
            return new CenterLineElement
            {
                Start = start,
                End = end,
                StartStation = startStation,
                Length = CenterLine.Distance2D(start, end),
            };
        }

        internal static CenterLineElement NewArc(Coordinate start, Coordinate center, Coordinate end, bool clockwise, double startStation)
        {
            double radius = CenterLine.Distance2D(center, start);
            double a0 = Math.Atan2(start.N - center.N, start.E - center.E);
            double a1 = Math.Atan2(end.N - center.N, end.E - center.E);
            double sweep = Normalize(clockwise ? a0 - a1 : a1 - a0);
            return new CenterLineElement
            {
                IsArc = true,
                Start = start,
                End = end,
                Center = center,
                Radius = radius,
                Clockwise = clockwise,
                StartStation = startStation,
                Length = radius * sweep,
                m_StartAngle = a0,
            };
        }

        /// <summary>
        /// The point at the distance along the element from its start and the width (positive to
        /// the right).
        /// </summary>
        internal Coordinate PointAt(double along, double width)
        {
            if (!IsArc)
            {
                double ue = (End.E - Start.E) / Length;
                double un = (End.N - Start.N) / Length;
                // The right of a direction (ue, un) is (un, -ue).
                return new Coordinate(Start.N + un * along - ue * width, Start.E + ue * along + un * width, Distance.DataEmpty);
            }

            double angle = m_StartAngle + (Clockwise ? -1.0 : 1.0) * along / Radius;
            // The centre of a clockwise arc is on the right.
            double r = Clockwise ? Radius - width : Radius + width;
            return new Coordinate(Center.N + r * Math.Sin(angle), Center.E + r * Math.Cos(angle), Distance.DataEmpty);
        }

        /// <summary>
        /// The direction of travel (east, north; a unit vector) at the distance along.
        /// </summary>
        internal double[] TangentAt(double along)
        {
            if (!IsArc)
            {
                return new[] { (End.E - Start.E) / Length, (End.N - Start.N) / Length };
            }

            double angle = m_StartAngle + (Clockwise ? -1.0 : 1.0) * along / Radius;
            return Clockwise ? new[] { Math.Sin(angle), -Math.Cos(angle) } : new[] { -Math.Sin(angle), Math.Cos(angle) };
        }

        /// <summary>
        /// The foot of the perpendicular from (n, e): its distance along from the start and the
        /// point's width. False when the foot is not on the element.
        /// </summary>
        internal bool Project(double n, double e, double eps, out double along, out double width)
        {
            if (!IsArc)
            {
                double ue = (End.E - Start.E) / Length;
                double un = (End.N - Start.N) / Length;
                along = (e - Start.E) * ue + (n - Start.N) * un;
                width = (e - Start.E) * un - (n - Start.N) * ue;
            }
            else
            {
                double de = e - Center.E;
                double dn = n - Center.N;
                double d = Math.Sqrt(de * de + dn * dn);
                width = Clockwise ? Radius - d : d - Radius;
                if (d < eps)
                {
                    along = 0.0;
                    return false;
                }

                double a = Math.Atan2(dn, de);
                double turned = Normalize(Clockwise ? m_StartAngle - a : a - m_StartAngle);
                along = turned * Radius;
                // Just before the start, the angle turned is just under a full turn.
                if (along > Length + eps && (2.0 * Math.PI - turned) * Radius <= eps)
                {
                    along = 0.0;
                }
            }

            if (along < -eps || along > Length + eps)
            {
                return false;
            }

            along = Math.Min(Math.Max(along, 0.0), Length);
            return true;
        }

        /// <summary>The angle brought into [0, 2π).</summary>
        private static double Normalize(double angle)
        {
            double twoPi = 2.0 * Math.PI;
            angle %= twoPi;
            return angle < 0 ? angle + twoPi : angle;
        }
    }
}
