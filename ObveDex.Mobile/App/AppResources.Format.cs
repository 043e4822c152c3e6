using System;
using System.Globalization;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The formatting of angles, lengths, areas and grades for display and records, and the
    /// strings that several modules share.
    /// </summary>
    public static partial class AppResources
    {
        private const double MetresPerFoot = 0.3048;
        private const double MetresPerUSFoot = 1200.0 / 3937.0;

        /// <summary>Shown for a grade or slope ratio beyond the display range.</summary>
        private const string OutOfRangeText = "-----";

        #region Shared strings

        public static string ComboBox_NewPoint
        {
            get { return "New point"; }
        }

        public static string ComboBox_Measure
        {
            get { return "Measure"; }
        }

        public static string ComboBox_MeasureCompleted
        {
            get { return "Measured"; }
        }

        public static string ComboBox_MSRNotFinished
        {
            get { return "Not measured"; }
        }

        public static string ButtonLabel_Left
        {
            get { return "Left"; }
        }

        public static string ButtonLabel_Right
        {
            get { return "Right"; }
        }

        /// <summary>The side mark put between a centre point's name and the offset width.</summary>
        public static string RoadPoint_Left
        {
            get { return "L"; }
        }

        /// <summary>The side mark put between a centre point's name and the offset width.</summary>
        public static string RoadPoint_Right
        {
            get { return "R"; }
        }

        public static string Draw_P1
        {
            get { return "P1"; }
        }

        public static string Draw_P2
        {
            get { return "P2"; }
        }

        public static string Draw_P3
        {
            get { return "P3"; }
        }

        public static string Draw_P4
        {
            get { return "P4"; }
        }

        public static string Draw_P5
        {
            get { return "P5"; }
        }

        /// <summary>
        /// The caption of a confirmation message box.
        /// </summary>
        public static string GetCaptionConfirm()
        {
            return "Confirm";
        }

        #endregion

        #region Angles

        /// <summary>
        /// An angle as degrees, minutes and whole seconds, for example 123°04'05"; an empty string
        /// when unset.
        /// </summary>
        public static string ToStringAngle(Angle angle)
        {
            return FormatAngle(angle, 0, false);
        }

        /// <summary>
        /// An angle at the finest display resolution, degrees, minutes and seconds to a tenth,
        /// with the degrees right-aligned in three places, for example "  5°04'05.3\"" (callers
        /// trim the spaces where they do not want them); an empty string when unset.
        /// </summary>
        public static string ToStringAngleMax(Angle angle)
        {
            return FormatAngle(angle, 1, true);
        }

        /// <summary>
        /// A vertical angle as shown: the zenith angle brought into 0..2π. An unset angle stays
        /// unset.
        /// </summary>
        public static Angle ConvertVA(Angle verticalAngle)
        {
            return verticalAngle.Normalization();
        }

        private static string FormatAngle(Angle angle, int secondDecimals, bool padDegrees)
        {
            if (!angle.HasValue)
            {
                return string.Empty;
            }

            double degrees = (double)angle * 180.0 / Math.PI;
            string sign = degrees < 0.0 ? "-" : string.Empty;

            // Rounded once, in units of the last shown second digit, so that 59.96" carries into
            // the next minute instead of showing as 60.0".
            double unitsPerSecond = Math.Pow(10, secondDecimals);
            long units = (long)Math.Round(Math.Abs(degrees) * 3600.0 * unitsPerSecond, MidpointRounding.AwayFromZero);
            long unitsPerMinute = (long)(60 * unitsPerSecond);
            long unitsPerDegree = 60 * unitsPerMinute;

            long wholeDegrees = units / unitsPerDegree;
            long minutes = (units % unitsPerDegree) / unitsPerMinute;
            double seconds = (units % unitsPerMinute) / unitsPerSecond;

            string secondFormat = secondDecimals > 0 ? "00." + new string('0', secondDecimals) : "00";
            string text = string.Format(
                CultureInfo.InvariantCulture,
                "{0}{1}°{2:00}'{3}\"",
                sign,
                wholeDegrees,
                minutes,
                seconds.ToString(secondFormat, CultureInfo.InvariantCulture));

            return padDegrees ? text.PadLeft(text.IndexOf('°') < 3 ? text.Length + 3 - text.IndexOf('°') : text.Length) : text;
        }

        #endregion

        #region Lengths, areas and grades

        /// <summary>
        /// A length in the display unit (<see cref="ConstantData.DistanceUnit"/>) to the
        /// millimetre, with the unit, for example "12.346 m"; an empty string when unset.
        /// </summary>
        public static string ToString(Distance distance)
        {
            return ToString(distance, 0.001, true);
        }

        /// <summary>
        /// A length in the display unit, rounded to <paramref name="resolution"/> (0.001 gives three
        /// decimals, 0.01 two), with or without the unit; an empty string when unset.
        /// </summary>
        public static string ToString(Distance distance, double resolution, bool withUnit)
        {
            if (!distance.HasValue)
            {
                return string.Empty;
            }

            DistanceUnit unit = ConstantData.DistanceUnit;
            double value = distance / MetresPer(unit);
            string text = FormatRounded(value, resolution);
            return withUnit ? text + LengthUnitText(unit) : text;
        }

        /// <summary>
        /// An area (held in square metres) in the square of the display unit, to three decimals,
        /// with or without the unit, for example "12.346 m2"; an empty string when unset.
        /// </summary>
        public static string ToStringArea(Distance area, bool withUnit = true)
        {
            if (!area.HasValue)
            {
                return string.Empty;
            }

            DistanceUnit unit = ConstantData.DistanceUnit;
            double perUnit = MetresPer(unit);
            string text = FormatRounded(area / (perUnit * perUnit), 0.001);
            return withUnit ? text + AreaUnitText(unit) : text;
        }

        /// <summary>
        /// A grade in percent to two decimals, for example "12.35%". Beyond ±100 % (the value 101
        /// marks it) it shows as out of range; an unset grade gives an empty string.
        /// </summary>
        public static string ToString_rVp(double grade)
        {
            if (grade == Distance.DataEmpty)
            {
                return string.Empty;
            }

            if (Math.Abs(grade) > 100.0)
            {
                return OutOfRangeText + "%";
            }

            return FormatRounded(grade, 0.01) + "%";
        }

        /// <summary>
        /// A slope ratio n as "1:n" to three decimals, "-1:n" for a falling slope; with
        /// <paramref name="compact"/> false there are spaces around the colon. Beyond 1:1000 (the
        /// value 1001 marks it) it shows as out of range; an unset ratio gives an empty string.
        /// </summary>
        public static string ToString_rGd(Distance ratio, bool compact = false)
        {
            if (!ratio.HasValue)
            {
                return string.Empty;
            }

            string colon = compact ? ":" : " : ";
            if (Math.Abs(ratio) > 1000.0)
            {
                return "1" + colon + OutOfRangeText;
            }

            string sign = ratio < 0.0 ? "-" : string.Empty;
            return sign + "1" + colon + FormatRounded(Math.Abs(ratio), 0.001);
        }

        private static double MetresPer(DistanceUnit unit)
        {
            switch (unit)
            {
                case DistanceUnit.Foot:
                    return MetresPerFoot;
                case DistanceUnit.USFoot:
                    return MetresPerUSFoot;
                default:
                    return 1.0;
            }
        }

        private static string LengthUnitText(DistanceUnit unit)
        {
            switch (unit)
            {
                case DistanceUnit.Foot:
                    return " ft";
                case DistanceUnit.USFoot:
                    return " usft";
                default:
                    return " m";
            }
        }

        /// <summary>The same suffixes as the area pages use for feet.</summary>
        private static string AreaUnitText(DistanceUnit unit)
        {
            switch (unit)
            {
                case DistanceUnit.Foot:
                    return " sqF";
                case DistanceUnit.USFoot:
                    return " sqf";
                default:
                    return " m2";
            }
        }

        /// <summary>
        /// The value rounded to the resolution (halves away from zero), with as many decimals as
        /// the resolution has.
        /// </summary>
        private static string FormatRounded(double value, double resolution)
        {
            if (resolution <= 0.0)
            {
                return value.ToString("0.###", CultureInfo.InvariantCulture);
            }

            int decimals = Math.Max(0, (int)Math.Ceiling(-Math.Log10(resolution) - 1.0E-9));
            double rounded = Math.Round(value / resolution, MidpointRounding.AwayFromZero) * resolution;
            if (rounded == 0.0)
            {
                rounded = 0.0; // no "-0.000"
            }

            return rounded.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Labels and names

        /// <summary>
        /// A resource text made into a field label: a full-width colon becomes ":" and a label
        /// without a closing colon gets one, so "Center" and "P1:" become "Center:" and "P1:".
        /// </summary>
        public static string ConvertColon(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            string label = text.Replace('\uFF1A', ':').TrimEnd();
            return label.EndsWith(":", StringComparison.Ordinal) ? label : label + ":";
        }

        /// <summary>
        /// A centre point's name with the "+" that marks it, added only once; an empty name stays
        /// empty.
        /// </summary>
        public static string AddPlus(string pointName)
        {
            if (string.IsNullOrEmpty(pointName))
            {
                return string.Empty;
            }

            return pointName.EndsWith("+", StringComparison.Ordinal) ? pointName : pointName + "+";
        }

        #endregion
    }
}
