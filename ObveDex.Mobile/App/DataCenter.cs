using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DataCenter;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.LogFile;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// A job: a folder under the job path whose plain files hold its data (README, Jobs).
    /// This part holds the job's station, in station.txt, and its log, log.txt.
    /// </summary>
    public class BaseDataCenter
    {
        protected const string StationFile = "station.txt";
        protected const string LogFile = "log.txt";

        /// <summary>
        /// Opens the job in the folder, creating the folder when it is absent.
        /// </summary>
        public BaseDataCenter(string jobFolder)
        {
            this.JobFolder = Path.GetFullPath(jobFolder);
            Directory.CreateDirectory(this.JobFolder);
            this.JobInfo = new JobInfo(Path.GetFileName(this.JobFolder));
            CurrentJobName = this.JobInfo.Name;
            this.CurrentStation = ReadStation(this.GetPath(StationFile));
            this.LogWriter = new LogWriter(this.GetPath(LogFile));
        }

        /// <summary>
        /// The name of the job opened last, which the input boxes keep their job's history under.
        /// </summary>
        public static string CurrentJobName { get; private set; }

        public string JobFolder { get; private set; }

        public string JobName
        {
            get { return this.JobInfo.Name; }
        }

        public JobInfo JobInfo { get; private set; }

        /// <summary>
        /// The instrument's station; SaveStation keeps it in the job.
        /// </summary>
        public Station CurrentStation { get; private set; }

        public LogWriter LogWriter { get; private set; }

        public string GetPath(string fileName)
        {
            return Path.Combine(this.JobFolder, fileName);
        }

        /// <summary>
        /// Writes the current station: name, N, E, Z, instrument height, backsight angle in degrees,
        /// set up (1 or 0), station id.
        /// </summary>
        public void SaveStation()
        {
            Station s = this.CurrentStation;
            File.WriteAllText(this.GetPath(StationFile), string.Join(",", new[]
            {
                s.InstrumentName, JobText.Format(s.InstrumentCoordinate.N), JobText.Format(s.InstrumentCoordinate.E),
                JobText.Format(s.InstrumentCoordinate.Z), JobText.Format(s.InstrumentHeight), JobText.FormatDegree(s.BackSightAngle),
                s.SetupDone ? "1" : "0", s.StationID.ToString(CultureInfo.InvariantCulture),
            }) + Environment.NewLine);
        }

        private static Station ReadStation(string path)
        {
            Station station = new Station();
            if (!File.Exists(path))
                return station;
            string[] f = File.ReadAllText(path).Trim().Split(',');
            if (f.Length < 8)
                throw new FormatException(path + ": a station is name,N,E,Z,instrument height,backsight angle,set up,station id");
            station.SetInstrumentName(f[0]);
            station.SetInstrumentCoordinate(new Coordinate(JobText.Parse(f[1]), JobText.Parse(f[2]), JobText.Parse(f[3])));
            station.SetInstrumentHeight(JobText.Parse(f[4]));
            station.SetBackSightAngle(JobText.ParseDegree(f[5]));
            station.SetSetupDone(f[6].Trim() == "1");
            station.StationID = int.Parse(f[7], CultureInfo.InvariantCulture);
            return station;
        }
    }

    /// <summary>
    /// A job's points, in points.csv, a point a line: name,N,E,Z (Z may be left empty; a line that
    /// starts with # is a comment). A point's CoordID is its number in the file, from 1.
    /// Raw observations are added to raw.csv: station id,name,horizontal angle,vertical angle (degrees),
    /// slope distance,target height.
    /// </summary>
    public class DataCenter : BaseDataCenter
    {
        /// <summary>
        /// The job's road: its centre line as a LandXML alignment.
        /// </summary>
        public const string RoadFile = "road.xml";

        private const string PointFile = "points.csv";
        private const string RawFile = "raw.csv";

        private readonly List<SurveyCoordinate> m_Points = new List<SurveyCoordinate>();

        public DataCenter(string jobFolder)
            : base(jobFolder)
        {
            string path = this.GetPath(PointFile);
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                string[] f = line.Split(',');
                if (f.Length < 3)
                    throw new FormatException(path + ": a point is name,N,E,Z: " + line);
                SurveyCoordinate point = new SurveyCoordinate(JobText.Parse(f[1]), JobText.Parse(f[2]), f.Length > 3 ? JobText.Parse(f[3]) : Distance.DataEmpty);
                point.PointName = f[0].Trim();
                point.CoordID = m_Points.Count + 1;
                m_Points.Add(point);
            }
        }

        /// <summary>
        /// The job's points, in the order of the file.
        /// </summary>
        public IList<SurveyCoordinate> Points
        {
            get { return m_Points.AsReadOnly(); }
        }

        /// <summary>
        /// The last point of that name, or null.
        /// </summary>
        public SurveyCoordinate FindPoint(string pointName)
        {
            return m_Points.LastOrDefault(x => x.PointName == pointName);
        }

        /// <summary>
        /// The point of that CoordID, or null.
        /// </summary>
        public SurveyCoordinate GetPoint(int coordID)
        {
            return coordID >= 1 && coordID <= m_Points.Count ? m_Points[coordID - 1] : null;
        }

        /// <summary>
        /// Adds the point to the job's file and gives it its CoordID.
        /// </summary>
        public int AddPoint(SurveyCoordinate point)
        {
            SurveyCoordinate added = new SurveyCoordinate(point);
            added.CoordID = m_Points.Count + 1;
            File.AppendAllText(this.GetPath(PointFile), FormatPoint(added) + Environment.NewLine);
            m_Points.Add(added);
            point.CoordID = added.CoordID;
            return added.CoordID;
        }

        /// <summary>
        /// Changes a point of the job (the one of its CoordID) to the point's name and coordinate,
        /// in its line of the job's file.
        /// </summary>
        public void UpdatePoint(SurveyCoordinate point)
        {
            string path = this.GetPath(PointFile);
            List<string> lines = File.ReadAllLines(path).ToList();
            int number = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Trim().Length == 0 || lines[i].TrimStart().StartsWith("#") || ++number != point.CoordID)
                    continue;
                lines[i] = FormatPoint(point);
                File.WriteAllLines(path, lines);
                SurveyCoordinate updated = new SurveyCoordinate(point);
                m_Points[number - 1] = updated;
                return;
            }
            throw new ArgumentException("the job has no point " + point.CoordID);
        }

        private static string FormatPoint(SurveyCoordinate point)
        {
            return string.Join(",", new[]
            {
                point.PointName, JobText.Format(point.Coordinate.N), JobText.Format(point.Coordinate.E), JobText.Format(point.Coordinate.Z),
            });
        }

        /// <summary>
        /// The highest station id that the job's raw data hold; 0 when they hold none.
        /// </summary>
        public int MaxRawStationID()
        {
            string path = this.GetPath(RawFile);
            return !File.Exists(path) ? 0 : File.ReadAllLines(path).Where(x => x.Trim().Length > 0)
                .Select(x => int.Parse(x.Split(',')[0], CultureInfo.InvariantCulture)).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Adds an observation from the current station to the job's raw data.
        /// </summary>
        public void AddRawData(TSRawData rawData)
        {
            File.AppendAllText(this.GetPath(RawFile), string.Join(",", new[]
            {
                this.CurrentStation.StationID.ToString(CultureInfo.InvariantCulture), rawData.PointName,
                JobText.FormatDegree(rawData.HorizontalAngle), JobText.FormatDegree(rawData.VerticalAngle),
                JobText.Format(rawData.SlopeDistance), JobText.Format(rawData.TargetHeight),
            }) + Environment.NewLine);
        }
    }

    /// <summary>
    /// Numbers in the job's files: invariant culture, empty for an unset value, angles in degrees.
    /// </summary>
    internal static class JobText
    {
        public static string Format(Distance value)
        {
            return value.HasValue ? ((double)value).ToString("R", CultureInfo.InvariantCulture) : string.Empty;
        }

        public static string FormatDegree(Angle value)
        {
            return value.HasValue ? (value * 180.0 / Math.PI).ToString("0.##########", CultureInfo.InvariantCulture) : string.Empty;
        }

        public static Distance Parse(string text)
        {
            return text.Trim().Length == 0 ? Distance.DataEmpty : (Distance)double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static Angle ParseDegree(string text)
        {
            return text.Trim().Length == 0 ? Angle.DataEmpty : (Angle)(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture) * Math.PI / 180.0);
        }
    }
}

namespace ObveDex.Mobile.DataCenter
{
    /// <summary>
    /// What is known of a job besides its data.
    /// </summary>
    public class JobInfo
    {
        public JobInfo(string name)
        {
            this.Name = name;
            this.StructureType = StructureType.None;
        }

        public string Name { get; private set; }

        public StructureType StructureType { get; set; }
    }
}

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// The kind of structure a job surveys: a replacement job works on a river's cross sections.
    /// </summary>
    public enum StructureType
    {
        None,
        Replacement,
        ReplacementProcessing,
    }
}
