// STAND-IN for the total station, the surveying instrument that the handheld measures with.
// The device is not rebuilt here: this class answers in its place what TSControl asks of it
// (angle readings and distance measurements), from a plain text file that a person writes.
// It is compiled into ObveDex.Mobile (ObveDex.Mobile.csproj includes stubs/totalstation/*.cs).
//
// The file is named by the environment variable OBVEDEX_TS_FILE. One observation a line:
//
//     horizontal angle   vertical (zenith) angle   slope distance
//
// the angles in decimal degrees, the distance in metres, separated by spaces, tabs or commas.
// Blank lines and lines that start with # are skipped. Each distance measurement takes the next
// line; the angle readings are those of the line that is next (they do not use it up). When no
// line is left, a distance measurement fails, as an instrument fails that gets no signal back.
// Editing the file (a new write time) or naming another file starts again at its first line.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ObveDex.Mobile.SharedData.TSMeasure;

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// The stand-in for the total station (see the top of this file): observations from the file
    /// named by the OBVEDEX_TS_FILE setting, one a line, taken in turn by the distance measurements.
    /// </summary>
    internal sealed class TotalStationStandIn
    {
        private static readonly object s_Lock = new object();
        private static string s_Path;
        private static DateTime s_WriteTime;
        private static int s_Next;

        /// <summary>
        /// One line of the file.
        /// </summary>
        internal struct Observation
        {
            public double HorizontalDegree;
            public double VerticalDegree;
            public double SlopeDistance;
        }

        /// <summary>
        /// The angles of the line that is next, without using it up; false when no line is left
        /// or no file is set.
        /// </summary>
        public static bool ReadAngles(out Observation observation)
        {
            lock (s_Lock)
            {
                List<Observation> lines = Load();
                observation = default(Observation);
                if (s_Next >= lines.Count)
                    return false;
                observation = lines[s_Next];
                return true;
            }
        }

        /// <summary>
        /// Takes the next line as a distance measurement.
        /// </summary>
        /// <exception cref="TSControlException">No file is set, it is unreadable, or no line is left.</exception>
        public static Observation MeasureDistance()
        {
            lock (s_Lock)
            {
                List<Observation> lines = Load();
                if (s_Next >= lines.Count)
                    throw new TSControlException("No observation left in " + s_Path + ": the measurement failed.");
                return lines[s_Next++];
            }
        }

        private static List<Observation> Load()
        {
            string path = TotalStationSetting.FilePath;
            if (string.IsNullOrEmpty(path))
                throw new TSControlException("No instrument: set " + TotalStationSetting.FileVariable + " to the file of observations.");
            path = Path.GetFullPath(path);
            if (!File.Exists(path))
                throw new TSControlException("No instrument: the file of observations " + path + " does not exist.");
            DateTime writeTime = File.GetLastWriteTimeUtc(path);
            if (path != s_Path || writeTime != s_WriteTime)
            {
                s_Path = path;
                s_WriteTime = writeTime;
                s_Next = 0;
            }
            List<Observation> lines = new List<Observation>();
            int number = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                number++;
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                    continue;
                string[] f = text.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double ha, va, sd;
                if (f.Length != 3 || !TryParse(f[0], out ha) || !TryParse(f[1], out va) || !TryParse(f[2], out sd))
                    throw new TSControlException(path + ":" + number + ": an observation is horizontal angle, zenith angle (degrees) and slope distance (m): " + line);
                lines.Add(new Observation() { HorizontalDegree = ha, VerticalDegree = va, SlopeDistance = sd });
            }
            return lines;
        }

        private static bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
