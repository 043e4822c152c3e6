using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ObveDex.Mobile.AppCmn.RoadManager.LandXML;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.RoadManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// A place on the job's road: the station (cumulative distance from the start of the centre
    /// line) and its name, the point of the centre line there, and a point beside it with its
    /// width (offset, positive to the right of the direction of travel).
    /// </summary>
    public class RoadPosition
    {
        /// <summary>
        /// The station's name, kilometres + metres, as "1+025.300" for 1025.3 m.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The point of the centre line at the station. Its height is unknown unless it was taken
        /// from a job point (<see cref="RoadCalc.CalcRoadPosition"/>).
        /// </summary>
        public Coordinate CenterCoord { get; set; } = new Coordinate();

        /// <summary>
        /// The point beside the centre line.
        /// </summary>
        public Coordinate OffsetCoord { get; set; } = new Coordinate();

        /// <summary>
        /// The width of <see cref="OffsetCoord"/> from the centre line: positive to the right,
        /// negative to the left.
        /// </summary>
        public Distance OffsetDist { get; set; } = Distance.DataEmpty;

        /// <summary>
        /// The station: the distance along the centre line from its start, plus the start's
        /// station.
        /// </summary>
        public Distance CumulativeDist { get; set; } = Distance.DataEmpty;
    }

    /// <summary>
    /// The road calculations on the job's centre line (<see cref="CenterLine"/>, read from the
    /// job's road.xml each time): the station and width of a point (as built), the point at a
    /// station and width, and the centre position that a name stands for.
    /// </summary>
    public static class RoadCalc
    {
        /// <summary>
        /// What a name given to <see cref="CalcRoadPosition"/> is to stand for.
        /// </summary>
        public enum TypeSelect
        {
            /// <summary>A place of the centre line.</summary>
            Center,
        }

        private const double Tolerance = 1e-6;

        private static readonly Regex StationPattern = new Regex(@"^\s*(-?)(\d+)\+(\d+(?:\.\d*)?)\s*$");

        /// <summary>
        /// The station and width of the point against the centre line between the stations of BP
        /// and EP (an unknown one stands for the road's own start or end): CenterCoord is the foot
        /// on the centre line (no height), OffsetCoord the point itself. Null when the road cannot
        /// be read or the point is not beside the centre line between BP and EP; the user is told
        /// why when showMessage is true.
        /// </summary>
        public static RoadPosition CalcAsBuilt(DataCenter dc, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, bool showMessage)
        {
            string error;
            CenterLine line;
            if (!CenterLine.TryRead(dc, out line, out error))
            {
                return Fail(error, showMessage);
            }

            if (coord == null || !coord.IsExist2D())
            {
                return Fail("The point has no coordinates.", showMessage);
            }

            double from = cumulativeBP.HasValue ? (double)cumulativeBP : line.StartStation;
            double to = cumulativeEP.HasValue ? (double)cumulativeEP : line.EndStation;
            double station;
            double width;
            if (!line.Locate(coord, from, to, out station, out width))
            {
                return Fail("The point is not beside the centre line between BP and EP.", showMessage);
            }

            return new RoadPosition
            {
                Name = StationName(station),
                CenterCoord = line.PointAt(station, 0.0),
                OffsetCoord = coord,
                OffsetDist = width,
                CumulativeDist = station,
            };
        }

        /// <summary>
        /// The point at the station and width (positive to the right) on the job's road:
        /// CenterCoord is the centre line's point there and OffsetCoord the point at the width,
        /// neither with a height.
        /// </summary>
        /// <exception cref="RoadCalcException">the station is not on the centre line, or a value is missing</exception>
        /// <exception cref="System.IO.FileNotFoundException">the job has no road</exception>
        /// <exception cref="FormatException">the job's road cannot be read</exception>
        public static RoadPosition CalcCoordinate(DataCenter dc, Distance cumulativeDist, Distance width)
        {
            if (!IsValue(cumulativeDist) || !IsValue(width))
            {
                throw new RoadCalcException("The station or the width is not entered.");
            }

            CenterLine line = CenterLine.Read(dc);
            if (cumulativeDist < line.StartStation - Tolerance || cumulativeDist > line.EndStation + Tolerance)
            {
                throw new RoadCalcException("The station " + StationName(cumulativeDist) + " is not between BP ("
                    + StationName(line.StartStation) + ") and EP (" + StationName(line.EndStation) + ").");
            }

            return new RoadPosition
            {
                Name = StationName(cumulativeDist),
                CenterCoord = line.PointAt(cumulativeDist, 0.0),
                OffsetCoord = line.PointAt(cumulativeDist, width),
                OffsetDist = width,
                CumulativeDist = cumulativeDist,
            };
        }

        /// <summary>
        /// The centre position that a name stands for: a station name ("0+125.000", kilometres +
        /// metres) gives the centre line's point at that station, with no height; any other name is
        /// a job point's, which gives the centre line's point beside it, with the job point's
        /// height. On success position is replaced (its OffsetCoord is its CenterCoord, its width
        /// 0) and true is returned; otherwise the user is shown the message with the reason, and
        /// position keeps its value.
        /// </summary>
        public static bool CalcRoadPosition(DataCenter dc, TypeSelect type, string name, string message, ref RoadPosition position)
        {
            string error;
            CenterLine line;
            if (!CenterLine.TryRead(dc, out line, out error))
            {
                return Fail(message, error);
            }

            name = (name ?? string.Empty).Trim();
            double station;
            double width;
            Distance height = Distance.DataEmpty;
            if (TryParseStation(name, out station))
            {
                if (station < line.StartStation - Tolerance || station > line.EndStation + Tolerance)
                {
                    return Fail(message, "The station " + name + " is not between BP and EP.");
                }
            }
            else
            {
                SurveyCoordinate point = name.Length == 0 ? null : dc.FindPoint(name);
                if (point == null || !point.IsExist2D())
                {
                    return Fail(message, "There is no station or point with coordinates named \"" + name + "\".");
                }

                if (!line.Locate(point.Coordinate, out station, out width))
                {
                    return Fail(message, "The point " + name + " is not beside the centre line.");
                }

                height = point.Coordinate.Z;
            }

            Coordinate plan = line.PointAt(station, 0.0);
            Coordinate center = new Coordinate(plan.N, plan.E, height);
            position = new RoadPosition
            {
                Name = StationName(station),
                CenterCoord = center,
                OffsetCoord = center,
                OffsetDist = 0.0,
                CumulativeDist = station,
            };
            return true;
        }

        /// <summary>
        /// The station's name: kilometres + metres to the millimetre, as "1+025.300".
        /// </summary>
        public static string StationName(double station)
        {
            double mm = Math.Round(Math.Abs(station) * 1000.0);
            long km = (long)Math.Floor(mm / 1000000.0);
            double metres = (mm - km * 1000000.0) / 1000.0;
            string sign = station < 0 && mm > 0 ? "-" : string.Empty;
            return sign + km.ToString(CultureInfo.InvariantCulture) + "+" + metres.ToString("000.000", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a station name written as <see cref="StationName"/> writes it (any number of
        /// metres may follow the "+").
        /// </summary>
        public static bool TryParseStation(string name, out double station)
        {
            station = 0.0;
            Match match = StationPattern.Match(name ?? string.Empty);
            if (!match.Success)
            {
                return false;
            }

            station = double.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) * 1000.0
                + double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
            if (match.Groups[1].Value == "-")
            {
                station = -station;
            }

            return true;
        }

        private static bool IsValue(Distance d)
        {
            return d.HasValue && Math.Abs((double)d) < 1e30;
        }

        private static RoadPosition Fail(string reason, bool showMessage)
        {
            if (showMessage)
            {
                MesBox.Show(reason, MessageBoxIcon.Warning);
            }

            return null;
        }

        private static bool Fail(string message, string reason)
        {
            MesBox.Show(string.IsNullOrEmpty(message) ? reason : message + "\r\n" + reason, MessageBoxIcon.Warning);
            return false;
        }
    }
}

namespace ObveDex.Mobile.RoadManager
{
    /// <summary>
    /// A road calculation that cannot be done, with a message for the user that says why.
    /// </summary>
    public class RoadCalcException : BasicCalc2DException
    {
        private readonly string m_Message;

        public RoadCalcException(string message)
            : base(BasicCalc2D.Status.InvalidCoordinates)
        {
            m_Message = message;
        }

        public override string Message
        {
            get { return m_Message; }
        }
    }
}
