/*
 * Holds the inputs and results for a family of 2D survey calculations, and runs and logs whichever
 * one CogoType selects. The calculations are line and circle intersections, a perpendicular point
 * on a line, offset points, and angle and distance between points. A caller fills the coordinate,
 * angle, distance and mode properties, calls CalcCrossPoint, CalcOffset or CalcAngle, and then
 * LogCogo, which reads the same properties and results back to write one log record. Each private
 * calculation passes the stored points to BasicCalc2D, writes its result into CoordPT1/CoordPT2
 * (or into the AngleDistResult objects) and leaves its status in m_Status. The public Calc methods
 * then check that shared status and, for the listed error codes, blank the outputs and throw
 * BasicCalc2DException. Clear resets the page, the point inputs and results, and the two line
 * angles, so the same instance can be reused.
 */
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    internal class CogoData
    {
        #region Private Fields

        /// <summary>
        /// Supplies the log writer and current station used by every Log method; it must be set
        /// before LogCogo, otherwise reading DataCenter.LogWriter throws a NullReferenceException.
        /// </summary>
        private DataCenter m_DataCenter;
        private StationSetup m_StationSetup;
        /// <summary>
        /// Selects which Calc and Log routine the public dispatchers run; it starts as the
        /// four-point intersection.
        /// </summary>
        private CogoType m_CogoType = CogoType.CrossPoint_4Point;
        private CogoWay m_CogoWay1;
        private CogoWay m_CogoWay2;
        /// <summary>
        /// Picks between the HA form and the dHA form in CalcAngle; CalcOffsetAngle and the angle
        /// log writers test it against HA.
        /// </summary>
        private AngleWay m_AngleWay;

        /// <summary>
        /// Within this class it is only written by Clear, which resets it to 0.
        /// </summary>
        private int m_Page;

        /// <summary>
        /// P1 starts at coordinates (0, 0, 0), while the other points start from the parameterless
        /// constructor. P3 is an input for most calculations, but CalcOffsetLength overwrites it
        /// with its computed offset point.
        /// </summary>
        private SurveyCoordinate m_CoordP1 = new SurveyCoordinate(0, 0, 0);
        private SurveyCoordinate m_CoordP2 = new SurveyCoordinate();
        private SurveyCoordinate m_CoordP3 = new SurveyCoordinate();
        private SurveyCoordinate m_CoordP4 = new SurveyCoordinate();

        /// <summary>
        /// Results: CoordPT1 holds the single or first intersection or offset point. CoordPT2 holds
        /// the second intersection or, in the offset case, the point found on the reference line.
        /// </summary>
        private SurveyCoordinate m_CoordPT1 = new SurveyCoordinate();
        private SurveyCoordinate m_CoordPT2 = new SurveyCoordinate();

        /// <summary>
        /// Direction angles used in place of P2 and P4 when a line is given by an angle rather than
        /// by two points; CalcOffsetLength also uses AngleP2 as its direction in the angle form.
        /// </summary>
        private Angle m_AngleP2 = Angle.DataEmpty;
        private Angle m_AngleP4 = Angle.DataEmpty;

        /// <summary>
        /// Circle centres, paired with Radius1 and Radius2 in the circle calculations.
        /// </summary>
        private SurveyCoordinate m_CoordC1 = new SurveyCoordinate();
        private SurveyCoordinate m_CoordC2 = new SurveyCoordinate();

        private Distance m_Radius1 = Distance.DataEmpty;
        private Distance m_Radius2 = Distance.DataEmpty;

        /// <summary>
        /// Offset inputs: length along and width across the reference direction, and a height
        /// value; OffsetAngle is the horizontal angle for the angle-distance-to-coordinate case.
        /// </summary>
        private Distance m_OffsetLength = Distance.DataEmpty;
        private Distance m_OffsetWidth = Distance.DataEmpty;
        private Distance m_OffsetHeight = Distance.DataEmpty;
        private Angle m_OffsetAngle = Angle.DataEmpty;
        /// <summary>
        /// When true, the coordinate form of CalcOffsetLength measures from P2 toward P1 instead of
        /// from P1 toward P2. P1HeightConst gives the direction point the reference point's height;
        /// see GetCoordP2.
        /// </summary>
        private bool m_SelectWayRefPoint = false;
        private bool m_P1HeightConst = false;


        /// <summary>
        /// Status of the most recent BasicCalc2D call. All Calc methods share it, and the public
        /// ones read it after the private calculation returns.
        /// </summary>
        private ObveDex.Mobile.Common.Calculation.BasicCalc2D.Status m_Status = BasicCalc2D.Status.Normally;
        /// <summary>
        /// Results of CalcAngle: the dHA form fills the first object in place, and the HA form
        /// replaces the second. LogCoordToAngleDist reads both.
        /// </summary>
        private AngleDistResult_dHa m_AngleDistResult_dHa = new AngleDistResult_dHa();
        private RdmResult m_AngleDistResult_Ha = new RdmResult();

        private Angle m_Line1OffsetAngle = Angle.DataEmpty;
        private Distance m_Line1OffsetDist = Distance.DataEmpty;

        private Angle m_Line2OffsetAngle = Angle.DataEmpty;
        private Distance m_Line2OffsetDist = Distance.DataEmpty;

        #endregion

        #region Public Properties

        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }

        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }

        public CogoType CogoType
        {
            get { return m_CogoType; }
            set { m_CogoType = value; }
        }

        public CogoWay CogoWay1
        {
            get { return m_CogoWay1; }
            set { m_CogoWay1 = value; }
        }

        public CogoWay CogoWay2
        {
            get { return m_CogoWay2; }
            set { m_CogoWay2 = value; }
        }

        public AngleWay AngleWay
        {
            get { return m_AngleWay; }
            set { m_AngleWay = value; }
        }

        public int Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }

        public SurveyCoordinate CoordP1
        {
            get { return m_CoordP1; }
            set { m_CoordP1 = value; }
        }

        public SurveyCoordinate CoordP2
        {
            get { return m_CoordP2; }
            set { m_CoordP2 = value; }
        }

        public SurveyCoordinate CoordP3
        {
            get { return m_CoordP3; }
            set { m_CoordP3 = value; }
        }

        public SurveyCoordinate CoordP4
        {
            get { return m_CoordP4; }
            set { m_CoordP4 = value; }
        }

        public SurveyCoordinate CoordPT1
        {
            get { return m_CoordPT1; }
            set { m_CoordPT1 = value; }
        }

        public SurveyCoordinate CoordPT2
        {
            get { return m_CoordPT2; }
            set { m_CoordPT2 = value; }
        }

        public Angle AngleP2
        {
            get { return m_AngleP2; }
            set { m_AngleP2 = value; }
        }

        public Angle AngleP4
        {
            get { return m_AngleP4; }
            set { m_AngleP4 = value; }
        }

        public SurveyCoordinate CoordC1
        {
            get { return m_CoordC1; }
            set { m_CoordC1 = value; }
        }

        public SurveyCoordinate CoordC2
        {
            get { return m_CoordC2; }
            set { m_CoordC2 = value; }
        }

        public Distance Radius1
        {
            get { return m_Radius1; }
            set { m_Radius1 = value; }
        }

        public Distance Radius2
        {
            get { return m_Radius2; }
            set { m_Radius2 = value; }
        }

        public Distance OffsetLength
        {
            get { return m_OffsetLength; }
            set { m_OffsetLength = value; }
        }

        public Distance OffsetWidth
        {
            get { return m_OffsetWidth; }
            set { m_OffsetWidth = value; }
        }

        public Distance OffsetHeight
        {
            get { return m_OffsetHeight; }
            set { m_OffsetHeight = value; }
        }

        public Angle OffsetAngle
        {
            get { return m_OffsetAngle; }
            set { m_OffsetAngle = value; }
        }

        public bool SelectWayRefPoint
        {
            get { return m_SelectWayRefPoint; }
            set { m_SelectWayRefPoint = value; }
        }

        public bool P1HeightConst
        {
            get { return m_P1HeightConst; }
            set { m_P1HeightConst = value; }
        }

        public AngleDistResult_dHa AngleDistResult_dHa
        {
            get { return m_AngleDistResult_dHa; }
            set { m_AngleDistResult_dHa = value; }
        }

        public RdmResult AngleDistResult_Ha
        {
            get { return m_AngleDistResult_Ha; }
            set { m_AngleDistResult_Ha = value; }
        }

        public Angle Line1OffsetAngle
        {
            get { return m_Line1OffsetAngle; }
            set { m_Line1OffsetAngle = value; }
        }

        public Distance Line1OffsetDist
        {
            get { return m_Line1OffsetDist; }
            set { m_Line1OffsetDist = value; }
        }

        public Angle Line2OffsetAngle
        {
            get { return m_Line2OffsetAngle; }
            set { m_Line2OffsetAngle = value; }
        }

        public Distance Line2OffsetDist
        {
            get { return m_Line2OffsetDist; }
            set { m_Line2OffsetDist = value; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Returns true only when coord has 2D data, and height is not checked. A null coordinate,
        /// or one without 2D data and with an empty PointName, shows the caller's message. A named
        /// point without 2D data shows WarMes_NotCoordData instead. Each failure shows a warning
        /// and returns false.
        /// </summary>
        public bool CheckSelectCoord(SurveyCoordinate coord, string message)
        {
            if (coord == null)
            {
                MesBox.Show(message, MessageBoxIcon.Warning);
                return false;
            }

            if (!coord.IsExist2D())
            {
                if (coord.PointName == string.Empty)
                {
                    MesBox.Show(message, MessageBoxIcon.Warning);
                    return false;
                }

                MesBox.Show(Resources.WarMes_NotCoordData, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empties the shared SurveyCoordinate instances in place rather than replacing them, so
        /// any other holder of those references sees them cleared. Radii, offsets, modes, line
        /// offsets, flags and the AngleDistResult objects keep their values.
        /// </summary>
        public void Clear()
        {
            Page = 0;
            CoordP1.Empty();
            CoordP2.Empty();
            CoordP3.Empty();
            CoordP4.Empty();

            CoordPT1.Empty();
            CoordPT2.Empty();

            AngleP2 = Angle.DataEmpty;
            AngleP4 = Angle.DataEmpty;

            CoordC1.Empty();
            CoordC2.Empty();
        }

        /// <summary>
        /// Runs the cross-point calculation chosen by CogoType, which writes CoordPT1 (and CoordPT2
        /// for the circle cases) and m_Status. If CogoType is none of these five, nothing runs, and
        /// the check below sees the status left by the previous calculation.
        /// </summary>
        public void CalcCrossPoint()
        {
            switch (CogoType)
            {
                case CogoType.CrossPoint_4Point:
                    CalcCrossPoint_4Point();
                    break;
                case CogoType.CrossPoint_LineLine:
                    CalcCrossPoint_LineLine();
                    break;
                case CogoType.CrossPoint_LineCircle:
                    CalcCrossPoint_LineCircle();
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    CalcCrossPoint_CircleCircle();
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    CalcCrossPoint_Line_Perpendicurars();
                    break;
            }

            // The degenerate-input codes blank both results before throwing, so a caller that
            // catches the exception finds no stale point. ErrorNoCross, ErrorMove and any other
            // status return normally, keeping whatever the calculation stored.
            switch (m_Status)
            {
                case BasicCalc2D.Status.MessageAngZero:
                case BasicCalc2D.Status.ErrorZeroLength:
                case BasicCalc2D.Status.ErrorABZero:
                case BasicCalc2D.Status.ErrorLine1Zero:
                case BasicCalc2D.Status.ErrorLine2Zero:
                case BasicCalc2D.Status.ErrorConeside0:
                    {
                        CoordPT1.Empty();
                        CoordPT2.Empty();

                        throw (new BasicCalc2DException(m_Status));
                    }
                case BasicCalc2D.Status.ErrorNoCross:
                case BasicCalc2D.Status.ErrorMove:
                default:
                    break;
            }
        }

        /// <summary>
        /// Follows the same pattern as CalcCrossPoint for the offset and
        /// angle-distance-to-coordinate cases. On an error code, only CoordPT1 is emptied before
        /// the throw.
        /// </summary>
        public void CalcOffset()
        {
            switch (CogoType)
            {
                case CogoType.Offset:
                    CalcOffsetLength();
                    break;
                case CogoType.AngleDistance_Coord:
                    CalcOffsetAngle();
                    break;
            }

            switch (m_Status)
            {
                case BasicCalc2D.Status.MessageAngZero:
                case BasicCalc2D.Status.ErrorZeroLength:
                case BasicCalc2D.Status.ErrorABZero:
                case BasicCalc2D.Status.ErrorLine1Zero:
                case BasicCalc2D.Status.ErrorLine2Zero:
                case BasicCalc2D.Status.ErrorConeside0:
                    {
                        CoordPT1.Empty();

                        throw (new BasicCalc2DException(m_Status));
                    }
                case BasicCalc2D.Status.ErrorNoCross:
                case BasicCalc2D.Status.ErrorMove:
                default:
                    break;
            }
        }

        /// <summary>
        /// HA form: CalcRdmMain runs from P1 to P2, its horizontal angle goes through TurnHAngle,
        /// and the whole result replaces AngleDistResult_Ha. dHA form: GetAngleDistFromCoord on P1,
        /// P2 and P3 gives one angle, which is normalized, and two horizontal distances, stored as
        /// HdP1ToP2 and HdP1ToP3.
        /// </summary>
        public void CalcAngle()
        {
            RdmResult RdmResult_CoordTrn = new RdmResult();
            // The locals are given default values because GetAngleDistFromCoord takes them by ref,
            // which requires them to be definitely assigned.
            Distance hd1 = default(Distance), hd2 = default(Distance);
            Angle rHa = default(Angle);

            switch (AngleWay)
            {
                case AngleWay.HA:
                    {
                        m_Status = ObveDex.Mobile.Common.Calculation.BasicCalc2D.CalcRdmMain(CoordP1.Coordinate, CoordP2.Coordinate, out RdmResult_CoordTrn);

                        RdmResult_CoordTrn.rHa = ObveDex.Mobile.Common.Calculation.BasicCalc2D.TurnHAngle(RdmResult_CoordTrn.rHa);

                        // Results are stored before the status check, so after an error code they
                        // still hold what the calculation returned.
                        AngleDistResult_Ha = RdmResult_CoordTrn;
                        break;
                    }

                case AngleWay.dHA:
                    {
                        m_Status = ObveDex.Mobile.Common.Calculation.BasicCalc2D.GetAngleDistFromCoord(CoordP1.Coordinate, CoordP2.Coordinate, CoordP3.Coordinate, ref rHa, ref hd1, ref hd2);

                        AngleDistResult_dHa.dHa = rHa.Normalization();
                        AngleDistResult_dHa.HdP1ToP2 = hd1;
                        AngleDistResult_dHa.HdP1ToP3 = hd2;
                        break;
                    }
            }

            // On an error code, OffsetAngle is set to DataEmpty before the throw; the
            // AngleDistResult objects are not reset.
            switch (m_Status)
            {
                case BasicCalc2D.Status.MessageAngZero:
                case BasicCalc2D.Status.ErrorZeroLength:
                case BasicCalc2D.Status.ErrorABZero:
                case BasicCalc2D.Status.ErrorLine1Zero:
                case BasicCalc2D.Status.ErrorLine2Zero:
                case BasicCalc2D.Status.ErrorConeside0:
                    {
                        OffsetAngle = ObveDex.Mobile.Common.Angle.DataEmpty;

                        throw (new BasicCalc2DException(m_Status));
                    }
                case BasicCalc2D.Status.ErrorNoCross:
                case BasicCalc2D.Status.ErrorMove:
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes one log record for the current CogoType from the stored inputs and results, so it
        /// belongs after the matching Calc call. Only the AngleDistance_Angle record uses memo; the
        /// other types ignore it, and an unlisted type writes nothing.
        /// </summary>
        public void LogCogo(string memo)
        {
            switch (CogoType)
            {
                case CogoType.CrossPoint_4Point:
                    LogCrossPoint_4Point();
                    break;
                case CogoType.CrossPoint_LineLine:
                    LogCrossPoint_LineLine();
                    break;
                case CogoType.CrossPoint_LineCircle:
                    LogCrossPoint_LineCircle();
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    LogCrossPoint_CircleCircle();
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    LogCrossPoint_Line_Perpendicurars();
                    break;
                case CogoType.Offset:
                    LogOffsetLength();
                    break;
                case CogoType.AngleDistance_Coord:
                    LogAngleDistToCoord();
                    break;
                case CogoType.AngleDistance_Angle:
                    LogCoordToAngleDist(memo);
                    break;
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Intersects the line P1–P2 with the line P3–P4. The single result goes to CoordPT1
        /// whatever the status.
        /// </summary>
        private void CalcCrossPoint_4Point()
        {
            ObveDex.Mobile.Common.Coordinate p = new ObveDex.Mobile.Common.Coordinate();

            m_Status = ObveDex.Mobile.Common.Calculation.BasicCalc2D.GetIntersect4p(CoordP1.Coordinate, CoordP2.Coordinate, CoordP3.Coordinate, CoordP4.Coordinate, ref p);

            CoordPT1.Coordinate = p;
        }

        /// <summary>
        /// Builds each line either through two points or from its start point with a direction
        /// angle and offset, as CogoWay1 and CogoWay2 choose, then intersects them.
        /// </summary>
        private void CalcCrossPoint_LineLine()
        {
            ObveDex.Mobile.Common.Line2D line1;

            if (CogoWay1 == CogoWay.Coordinate)
            {
                line1 = new ObveDex.Mobile.Common.Line2D(CoordP1.Coordinate, CoordP2.Coordinate);
            }
            else
            {
                // Angle form: start P1, direction AngleP2, plus Line1OffsetAngle and
                // Line1OffsetDist, which may still be DataEmpty.
                line1 = new ObveDex.Mobile.Common.Line2D(CoordP1.Coordinate, AngleP2, Line1OffsetAngle, Line1OffsetDist);
            }

            ObveDex.Mobile.Common.Line2D line2;

            if (CogoWay2 == CogoWay.Coordinate)
            {
                line2 = new ObveDex.Mobile.Common.Line2D(CoordP3.Coordinate, CoordP4.Coordinate);
            }
            else
            {
                line2 = new ObveDex.Mobile.Common.Line2D(CoordP3.Coordinate, AngleP4, Line2OffsetAngle, Line2OffsetDist);
            }

            ObveDex.Mobile.Common.Coordinate p = new ObveDex.Mobile.Common.Coordinate();

            m_Status = BasicCalc2D.GetIntersect2L(line1, line2, out p);

            CoordPT1.Coordinate = p;
        }

        private void CalcCrossPoint_LineCircle()
        {
            ObveDex.Mobile.Common.Line2D line1;

            if (CogoWay1 == CogoWay.Coordinate)
            {
                line1 = new ObveDex.Mobile.Common.Line2D(CoordP1.Coordinate, CoordP2.Coordinate);
            }
            else
            {
                line1 = new ObveDex.Mobile.Common.Line2D(CoordP1.Coordinate, AngleP2, Line1OffsetAngle, Line1OffsetDist);
            }
            ObveDex.Mobile.Common.Circle2D circle1 = new ObveDex.Mobile.Common.Circle2D(CoordC1.Coordinate, Radius1);

            ObveDex.Mobile.Common.Coordinate[] p = new ObveDex.Mobile.Common.Coordinate[2];

            m_Status = BasicCalc2D.GetIntersectLC(line1, circle1, ref p);

            CoordPT1.Coordinate = p[0];
            CoordPT2.Coordinate = p[1];
        }

        /// <summary>
        /// Gives the same two-slot result as the line-circle case, for the circles at C1 and C2
        /// with Radius1 and Radius2.
        /// </summary>
        private void CalcCrossPoint_CircleCircle()
        {
            ObveDex.Mobile.Common.Circle2D circle1 = new ObveDex.Mobile.Common.Circle2D(CoordC1.Coordinate, Radius1);
            ObveDex.Mobile.Common.Circle2D circle2 = new ObveDex.Mobile.Common.Circle2D(CoordC2.Coordinate, Radius2);

            ObveDex.Mobile.Common.Coordinate[] p = new ObveDex.Mobile.Common.Coordinate[2];

            m_Status = BasicCalc2D.GetIntersectCC(circle1, circle2, ref p);

            CoordPT1.Coordinate = p[0];
            CoordPT2.Coordinate = p[1];
        }

        private void CalcCrossPoint_Line_Perpendicurars()
        {
            ObveDex.Mobile.Common.Line2D line1;

            if (CogoWay1 == CogoWay.Coordinate)
            {
                line1 = new ObveDex.Mobile.Common.Line2D(CoordP1.Coordinate, CoordP2.Coordinate);
            }
            else
            {
                line1 = new ObveDex.Mobile.Common.Line2D(CoordP1.Coordinate, AngleP2, Line1OffsetAngle, Line1OffsetDist);
            }

            ObveDex.Mobile.Common.Coordinate p = new ObveDex.Mobile.Common.Coordinate();

            m_Status = BasicCalc2D.GetIntersectPT(line1, CoordP3.Coordinate, ref p);

            // Only the plan position is kept, and any returned height is replaced by DataEmpty;
            // for example, (100, 200, 15) becomes (100, 200, DataEmpty).
            if (p.Z != Distance.DataEmpty)
            {
                p = new ObveDex.Mobile.Common.Coordinate(p.N, p.E, Distance.DataEmpty);
            }

            CoordPT1.Coordinate = p;
        }

        private void CalcOffsetLength()
        {
            ObveDex.Mobile.Common.Coordinate p;
            p = new ObveDex.Mobile.Common.Coordinate();


            ObveDex.Mobile.Common.Coordinate p2;

            if (CogoWay1 == CogoWay.Coordinate)
            {
                p2 = new ObveDex.Mobile.Common.Coordinate();
                GetCoordP2(ref p2);

                // In the normal case the origin is P1; when reversed, the origin is P2, the
                // direction point is P1, and length and width are negated while height is not. For
                // example, length 5 and width 2 are passed as -5 and -2 from P2.
                if (SelectWayRefPoint == false)
                {
                    m_Status = BasicCalc2D.GetCoordFromOffset(CoordP1.Coordinate, p2, OffsetLength, OffsetWidth, OffsetHeight, ref p);
                }
                else
                {
                    m_Status = BasicCalc2D.GetCoordFromOffset(CoordP2.Coordinate, p2, OffsetLength * (-1), OffsetWidth * (-1), OffsetHeight, ref p);
                }
            }
            else
            {
                // The angle form ignores SelectWayRefPoint and P1HeightConst and always measures
                // from P1.
                m_Status = BasicCalc2D.GetCoordFromOffset(CoordP1.Coordinate, BasicCalc2D.TurnHAngle(AngleP2), OffsetLength, OffsetWidth, OffsetHeight, ref p);
            }

            // The offset point is stored in CoordP3 even when the status is an error, and it
            // becomes the outside point for the perpendicular step.
            CoordP3.Coordinate = p;

            // On any status other than Normally, it stops after the offset step and leaves
            // CoordPT1 and CoordPT2 untouched; CalcOffset then decides whether to throw.
            if (m_Status != ObveDex.Mobile.Common.Calculation.BasicCalc2D.Status.Normally)
            {
                return;
            }

            CalcCrossPoint_Line_Perpendicurars();

            // The order matters: CoordPT2 is replaced by a new SurveyCoordinate built from the
            // line point before CoordPT1 is overwritten with the offset point p.
            CoordPT2 = new SurveyCoordinate(CoordPT1);

            CoordPT1.Coordinate = p;
        }

        /// <summary>
        /// Returns the direction point for the coordinate form: P2 normally, or P1 when
        /// SelectWayRefPoint swaps the roles. With P1HeightConst it takes the reference point's Z;
        /// for example, a reference Z of 10 and a direction Z of 12 give a direction point with Z
        /// 10.
        /// </summary>
        private void GetCoordP2(ref ObveDex.Mobile.Common.Coordinate coordP2)
        {
            ObveDex.Mobile.Common.Coordinate coordP1 = (!SelectWayRefPoint) ? CoordP1.Coordinate : CoordP2.Coordinate;

            coordP2 = (!SelectWayRefPoint) ? CoordP2.Coordinate : CoordP1.Coordinate;

            if (P1HeightConst == true)
            {
                coordP2 = new ObveDex.Mobile.Common.Coordinate(coordP2.N, coordP2.E, coordP1.Z);
            }
        }

        /// <summary>
        /// Places a point from a horizontal angle, a horizontal distance (OffsetLength) and a
        /// height (OffsetHeight). HA form: the angle goes through TurnHAngle and only P1 is used.
        /// Otherwise, the raw angle is passed with P1 and P2 to the overload that takes a second
        /// point.
        /// </summary>
        private void CalcOffsetAngle()
        {
            ObveDex.Mobile.Common.Coordinate offsetCoord = new ObveDex.Mobile.Common.Coordinate();
            ObveDex.Mobile.Common.Calculation.AngleDist angleDist = new ObveDex.Mobile.Common.Calculation.AngleDist();

            if (this.AngleWay == AngleWay.HA)
            {
                angleDist.HaVal = BasicCalc2D.TurnHAngle(OffsetAngle);
                angleDist.HdVal = OffsetLength;
                angleDist.VdVal = OffsetHeight;
                m_Status = ObveDex.Mobile.Common.Calculation.BasicCalc2D.GetCoordFromAngDist(CoordP1.Coordinate, angleDist, ref offsetCoord);
            }
            else
            {
                angleDist.HaVal = OffsetAngle;
                angleDist.HdVal = OffsetLength;
                angleDist.VdVal = OffsetHeight;
                m_Status = ObveDex.Mobile.Common.Calculation.BasicCalc2D.GetCoordFromAngDist(CoordP1.Coordinate, CoordP2.Coordinate, angleDist, ref offsetCoord);
            }

            // If P1 has no height, the result's height is set to DataEmpty; otherwise the computed
            // point is stored whole.
            if (CoordP1.Coordinate.Z == Distance.DataEmpty)
            {
                CoordPT1.Coordinate = new ObveDex.Mobile.Common.Coordinate(offsetCoord.N, offsetCoord.E, Distance.DataEmpty);
            }
            else
            {
                CoordPT1.Coordinate = offsetCoord;
            }
        }

        #region ƒƒOo—ÍŠÖ˜A
        /// <summary>
        /// Each log writer opens a record with its TagNo, writes the inputs and then the results,
        /// and closes it with LogEnd.
        /// </summary>
        private void LogCrossPoint_4Point()
        {
            // The result CoordPT1 is written through LogOutCoordC1, the slot every cross-point log
            // uses for its first result.
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.CrossPoint_4PointCalc);

            log.LogOutCoordP1(CoordP1, false);
            log.LogOutCoordP2(CoordP2, false);
            log.LogOutCoordP3(CoordP3, false);
            log.LogOutCoordP4(CoordP4, false);
            log.LogOutCoordC1(CoordPT1, false);

            log.LogEnd();

        }

        private void LogCrossPoint_LineLine()
        {
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.CrossPoint_LineLineCalc);

            // The CogoWay value is logged as an int ahead of the line data, marking which of the
            // two branches below produced the following values.
            log.LogOutAtrb(AtrNo.Atrb_1Line_Offset, (int)CogoWay1);

            log.LogOutCoordP1(CoordP1, false);

            if (CogoWay1 == CogoWay.Coordinate)
            {
                log.LogOutCoordP2(CoordP2, false);
            }
            else
            {
                log.LogOutValue(AtrNo.Angle_2P, AngleP2);

                // The optional line offsets are written only when set, so a record may omit them.
                if (Line1OffsetAngle != Angle.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_1_Offset, Line1OffsetAngle);
                }

                if (Line1OffsetDist != Distance.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_1_Offset_Dist, Line1OffsetDist);
                }
            }

            log.LogOutAtrb(AtrNo.Atrb_2Line_Offset, (int)CogoWay2);

            log.LogOutCoordP3(CoordP3, false);

            if (CogoWay2 == CogoWay.Coordinate)
            {
                log.LogOutCoordP4(CoordP4, false);
            }
            else
            {
                log.LogOutValue(AtrNo.Angle_4P, AngleP4);

                if (Line2OffsetAngle != Angle.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_2_Offset, Line2OffsetAngle);
                }

                if (Line2OffsetDist != Distance.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_2_Offset_Dist, Line2OffsetDist);
                }
            }

            log.LogOutCoordC1(CoordPT1, false);

            log.LogEnd();
        }

        private void LogCrossPoint_LineCircle()
        {
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.CrossPoint_LineCircleCalc);

            log.LogOutAtrb(AtrNo.Atrb_Line_Offset, (int)CogoWay1);

            log.LogOutCoordP1(CoordP1, false);

            if (CogoWay1 == CogoWay.Coordinate)
            {
                log.LogOutCoordP2(CoordP2, false);
            }
            else
            {
                log.LogOutValue(AtrNo.Angle_2P, AngleP2);

                if (Line1OffsetAngle != Angle.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_1_Offset, Line1OffsetAngle);
                }

                if (Line1OffsetDist != Distance.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_1_Offset_Dist, Line1OffsetDist);
                }
            }

            // The circle is written as centre plus radius through LogOutCoordCP1, apart from the
            // result slots C1 and C2.
            log.LogOutCoordCP1(CoordC1, Radius1, false);

            log.LogOutCoordC1(CoordPT1, false);

            log.LogOutCoordC2(CoordPT2, false);

            log.LogEnd();
        }

        private void LogCrossPoint_CircleCircle()
        {
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.CrossPoint_CircleCircleCalc);

            // Both circles are logged as centre plus radius before the two result points, matching
            // the order CalcCrossPoint_CircleCircle fills them.
            log.LogOutCoordCP1(CoordC1, Radius1, false);

            log.LogOutCoordCP2(CoordC2, Radius2, false);

            log.LogOutCoordC1(CoordPT1, false);

            log.LogOutCoordC2(CoordPT2, false);

            log.LogEnd();
        }

        private void LogCrossPoint_Line_Perpendicurars()
        {
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.CrossPoint_Line_PerpendicularsCalc);

            // The line is logged as in the line-line record, and then P3 is logged as the point
            // used by GetIntersectPT.
            log.LogOutAtrb(AtrNo.Atrb_Line_Offset, (int)CogoWay1);

            log.LogOutCoordP1(CoordP1, false);

            if (CogoWay1 == CogoWay.Coordinate)
            {
                log.LogOutCoordP2(CoordP2, false);
            }
            else
            {
                log.LogOutValue(AtrNo.Angle_2P, AngleP2);

                if (Line1OffsetAngle != Angle.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_1_Offset, Line1OffsetAngle);
                }

                if (Line1OffsetDist != Distance.DataEmpty)
                {
                    log.LogOutValue(AtrNo.Angle_1_Offset_Dist, Line1OffsetDist);
                }
            }

            log.LogOutCoordP3(CoordP3, false);

            log.LogOutCoordC1(CoordPT1, false);

            log.LogEnd();
        }

        /// <summary>
        /// Logs the inputs and the offset point in CoordPT1. Unlike the cross-point logs, the
        /// coordinate writers here get true as their flag.
        /// </summary>
        private void LogOffsetLength()
        {
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.OffsetCalc);

            log.LogOutAtrb(AtrNo.Atrb_Line_Offset, (int)CogoWay1);

            log.LogOutCoordP1(CoordP1, true);

            if (CogoWay1 == CogoWay.Coordinate)
            {
                log.LogOutCoordP2(CoordP2, true);
            }
            else
            {
                log.LogOutValue(AtrNo.Angle_2P, AngleP2);
            }

            log.LogOutValue(AtrNo.Set_T_Len, OffsetLength);

            log.LogOutValue(AtrNo.Set_T_Wid, OffsetWidth);

            log.LogOutValue(AtrNo.Set_T_Height, OffsetHeight);

            log.LogOutCoordC1(CoordPT1, true);

            log.LogEnd();
        }

        private void LogAngleDistToCoord()
        {
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.AngleDistToCoordCalc);

            // AngleWay is logged first. The HA form then writes OffsetAngle as Angle_2P, and the
            // other form writes P2 and OffsetAngle as Angle_OP2.
            log.LogOutAtrb(AtrNo.Atrb_Disp_Deg, (int)this.AngleWay);

            log.LogOutCoordP1(CoordP1, true);

            if (this.AngleWay == AngleWay.HA)
            {
                log.LogOutValue(AtrNo.Angle_2P, OffsetAngle);
            }
            else
            {
                log.LogOutCoordP2(CoordP2, true);

                log.LogOutValue(AtrNo.Angle_OP2, OffsetAngle);
            }

            log.LogOutValue(AtrNo.Set_T_Len, OffsetLength);

            log.LogOutValue(AtrNo.Set_T_Height, OffsetHeight);

            log.LogOutCoordC1(CoordPT1, true);

            log.LogEnd();
        }

        /// <summary>
        /// Logs the CalcAngle results, so CalcAngle must have run with the same AngleWay. The rVp
        /// and rGd values are turned into strings by LogRecord helpers before being written.
        /// </summary>
        private void LogCoordToAngleDist(string memo)
        {
            LogRecord log = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);

            log.LogStart(TagNo.CoordToAngleDistCalc);

            log.LogOutAtrb(AtrNo.Atrb_CalcRdm, (int)this.AngleWay);

            log.LogOutCoordP1(CoordP1, true);

            log.LogOutCoordP2(CoordP2, true);

            if (this.AngleWay == AngleWay.HA)
            {
                log.LogOutValue(AtrNo.Slope_Distance, this.AngleDistResult_Ha.rSd);

                log.LogOutValue(AtrNo.Height_Distance, this.AngleDistResult_Ha.rVd);

                log.LogOutValue(AtrNo.Horizon_Distance, this.AngleDistResult_Ha.rHd);

                log.LogOutValue(AtrNo.Angle_Surface, this.AngleDistResult_Ha.rHa);

                log.LogOutValue<string>(AtrNo.Angle_Elevation, LogRecord.ToString_rVp(this.AngleDistResult_Ha.rVp));

                log.LogOutValue<string>(AtrNo.Distance_DayNight, LogRecord.ToString_rGD(this.AngleDistResult_Ha.rGd));
            }
            else
            {
                // The dHA form logs P3 and then the normalized angle with the two horizontal
                // distances from AngleDistResult_dHa.
                log.LogOutCoordP3(CoordP3, true);

                log.LogOutValue(AtrNo.Angle_OP2, this.AngleDistResult_dHa.dHa);

                log.LogOutValue(AtrNo.Dist_Ln, this.AngleDistResult_dHa.HdP1ToP2);

                log.LogOutValue(AtrNo.Dist_Other, this.AngleDistResult_dHa.HdP1ToP3);
            }

            // The memo is written as a comment only when it is not empty.
            if (memo != string.Empty)
            {
                log.LogOutValue<string>(AtrNo.Serv_comment, memo);
            }

            log.LogEnd();
        }
        #endregion

        #endregion
    }
}
