using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.AppCmn.RoadManager.LandXML;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// What the road jobs share: the job, and the road's start (BP) and end (EP) with their
    /// stations, which <see cref="BaseCalcAsBuildModule.FindDefaultBPEP"/> finds.
    /// </summary>
    public class BaseCalcAsBuiltData
    {
        private SurveyCoordinate m_CoordBP = new SurveyCoordinate();
        private SurveyCoordinate m_CoordEP = new SurveyCoordinate();

        public DataCenter DataCenter { get; set; }

        /// <summary>
        /// The start of the stretch of road worked on. Never null: setting null stores an empty point.
        /// </summary>
        public SurveyCoordinate CoordBP
        {
            get { return m_CoordBP; }
            set { m_CoordBP = value ?? new SurveyCoordinate(); }
        }

        /// <summary>
        /// The end of the stretch of road worked on. Never null: setting null stores an empty point.
        /// </summary>
        public SurveyCoordinate CoordEP
        {
            get { return m_CoordEP; }
            set { m_CoordEP = value ?? new SurveyCoordinate(); }
        }

        /// <summary>
        /// The station of BP; unknown until set.
        /// </summary>
        public Distance CumulativeBP { get; set; } = Distance.DataEmpty;

        /// <summary>
        /// The station of EP; unknown until set.
        /// </summary>
        public Distance CumulativeEP { get; set; } = Distance.DataEmpty;

        /// <summary>
        /// True while the road page that was opened has not been left yet; the page sets it when it
        /// opens.
        /// </summary>
        public bool OpenAsFirst { get; set; }
    }

    /// <summary>
    /// Finds the road's start (BP) and end (EP) for a road job, and checks the points chosen for it.
    /// </summary>
    public class BaseCalcAsBuildModule
    {
        private readonly DataCenter m_DataCenter;

        public BaseCalcAsBuildModule(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
            CoordBP = new SurveyCoordinate();
            CoordEP = new SurveyCoordinate();
            CumulativeBP = Distance.DataEmpty;
            CumulativeEP = Distance.DataEmpty;
        }

        /// <summary>The road's start, once found.</summary>
        public SurveyCoordinate CoordBP { get; private set; }

        /// <summary>The road's end, once found.</summary>
        public SurveyCoordinate CoordEP { get; private set; }

        /// <summary>The station of BP, once found.</summary>
        public Distance CumulativeBP { get; private set; }

        /// <summary>The station of EP, once found.</summary>
        public Distance CumulativeEP { get; private set; }

        /// <summary>
        /// Takes the start and the end of the job's centre line as BP and EP. A job point at the
        /// same place (to the millimetre in plan) stands for it, with its name, number and height;
        /// otherwise it is a point of no number named "BP" or "EP", with no height. False, after
        /// telling the user why, when the job's road cannot be read.
        /// </summary>
        public bool FindDefaultBPEP()
        {
            CenterLine line;
            string error;
            if (!CenterLine.TryRead(m_DataCenter, out line, out error))
            {
                MesBox.Show(error, MessageBoxIcon.Warning);
                return false;
            }

            CoordBP = FindPoint(line.Elements[0].Start, "BP");
            CoordEP = FindPoint(line.Elements[line.Elements.Count - 1].End, "EP");
            CumulativeBP = line.StartStation;
            CumulativeEP = line.EndStation;
            return true;
        }

        /// <summary>
        /// True when a point is chosen and its plan coordinates are known; otherwise false, and the
        /// user is told when showMessage is true.
        /// </summary>
        public static bool CheckSelectCoord(SurveyCoordinate coord, bool showMessage)
        {
            if (coord != null && coord.IsExist2D())
            {
                return true;
            }

            if (showMessage)
            {
                MesBox.Show("Select a point whose coordinates are known.", MessageBoxIcon.Warning);
            }

            return false;
        }

        private SurveyCoordinate FindPoint(Coordinate at, string name)
        {
            SurveyCoordinate found = m_DataCenter.Points.FirstOrDefault(x => x.IsExist2D() && x.Coordinate.Equals2D(at));
            if (found != null)
            {
                return new SurveyCoordinate(found);
            }

            return new SurveyCoordinate(at) { PointName = name, DataSource = SurveyCoordinate.DataSourceT.Calc };
        }
    }
}
