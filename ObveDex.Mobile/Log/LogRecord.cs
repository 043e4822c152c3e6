using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.LogFile;

namespace ObveDex.Mobile.LogFile
{
    /// <summary>
    /// Appends lines to a job's log file (log.txt).
    /// </summary>
    public class LogWriter
    {
        public LogWriter(string path)
        {
            this.Path = path;
        }

        public string Path { get; private set; }

        public void WriteLine(string line)
        {
            File.AppendAllText(this.Path, line + Environment.NewLine);
        }
    }
}

namespace ObveDex.Mobile.Log
{
    /// <summary>
    /// Writes tagged records into the job's log. LogStart opens a record, "[Tag] time station";
    /// its attributes follow, "Name=value", indented by the depth of the records open; LogEnd closes
    /// it with "[End]". Records may hold records. Each LogChild method writes one whole record.
    /// Angles are written in degrees, minutes and seconds, distances in metres, coordinates as
    /// name,N,E and, with height, Z.
    /// </summary>
    public class LogRecord
    {
        private readonly LogWriter m_Writer;
        private readonly Station m_Station;
        private readonly Stack<string> m_Open = new Stack<string>();

        public LogRecord(LogWriter writer, Station station)
        {
            m_Writer = writer;
            m_Station = station;
        }

        public static string ToString_rVp(double grade)
        {
            return AppResources.ToString_rVp(grade);
        }

        public static string ToString_rGD(Distance ratio)
        {
            return AppResources.ToString_rGd(ratio, true);
        }

        public void LogStart(TagNo tag)
        {
            this.Write("[" + tag + "] " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                + " station=" + (m_Station == null ? string.Empty : m_Station.InstrumentName));
            m_Open.Push(tag.ToString());
        }

        public void LogEnd()
        {
            m_Open.Pop();
            this.Write("[End]");
        }

        public void LogOutValue<T>(AtrNo atr, T value)
        {
            this.Write(atr + "=" + Format(value));
        }

        public void LogOutAtrb(AtrNo atr, int value)
        {
            this.Write(atr + "=" + value.ToString(CultureInfo.InvariantCulture));
        }

        public void LogOutCoordP1(SurveyCoordinate coord, bool withHeight)
        {
            this.WriteCoord("P1", coord, withHeight);
        }

        public void LogOutCoordP2(SurveyCoordinate coord, bool withHeight)
        {
            this.WriteCoord("P2", coord, withHeight);
        }

        public void LogOutCoordP3(SurveyCoordinate coord, bool withHeight)
        {
            this.WriteCoord("P3", coord, withHeight);
        }

        public void LogOutCoordP4(SurveyCoordinate coord, bool withHeight)
        {
            this.WriteCoord("P4", coord, withHeight);
        }

        /// <summary>
        /// The first result point.
        /// </summary>
        public void LogOutCoordC1(SurveyCoordinate coord, bool withHeight)
        {
            this.WriteCoord("C1", coord, withHeight);
        }

        /// <summary>
        /// The second result point.
        /// </summary>
        public void LogOutCoordC2(SurveyCoordinate coord, bool withHeight)
        {
            this.WriteCoord("C2", coord, withHeight);
        }

        /// <summary>
        /// The first circle: its centre and radius.
        /// </summary>
        public void LogOutCoordCP1(SurveyCoordinate center, Distance radius, bool withHeight)
        {
            this.WriteCoord("CP1", center, withHeight);
            this.Write("R1=" + Format(radius));
        }

        /// <summary>
        /// The second circle: its centre and radius.
        /// </summary>
        public void LogOutCoordCP2(SurveyCoordinate center, Distance radius, bool withHeight)
        {
            this.WriteCoord("CP2", center, withHeight);
            this.Write("R2=" + Format(radius));
        }

        /// <summary>
        /// A boundary point of an area.
        /// </summary>
        public void LogChildCalArea(string pointName, Coordinate coord)
        {
            this.Write("Point=" + FormatCoord(pointName, coord, true));
        }

        /// <summary>
        /// A road reference point: the point, the centre line point at its station, the offset, height and station.
        /// </summary>
        public void LogChildCalRefPt(SurveyCoordinate reference, string centerName, Coordinate center, Distance offsetDist, Distance height, Distance cumulativeDist, string memo)
        {
            this.Child(TagNo.CalRefPt, memo,
                "Point=" + FormatCoord(reference.PointName, reference.Coordinate, true),
                "Center=" + FormatCoord(centerName, center, true),
                AtrNo.Offset + "=" + Format(offsetDist),
                AtrNo.Height + "=" + Format(height),
                AtrNo.CumulativeDist + "=" + Format(cumulativeDist));
        }

        /// <summary>
        /// A remote distance between two measured points, with the observation of the second.
        /// </summary>
        public void LogChildObsRDM(TSRawData rawData, string startName, string endName, RdmResult result, string memo)
        {
            this.Child(TagNo.ObsRDM, memo,
                "From=" + startName, "To=" + endName, FormatRaw(rawData),
                AtrNo.Slope_Distance + "=" + Format(result.rSd), AtrNo.Horizon_Distance + "=" + Format(result.rHd),
                AtrNo.Height_Distance + "=" + Format(result.rVd), AtrNo.Angle_Surface + "=" + Format(result.rHa),
                AtrNo.Angle_Elevation + "=" + ToString_rVp(result.rVp), AtrNo.Distance_DayNight + "=" + ToString_rGD(result.rGd));
        }

        /// <summary>
        /// A remote height: the vertical angle to the target and its height.
        /// </summary>
        public void LogChildObsREM(Angle verticalAngle, Distance height, string memo)
        {
            this.Child(TagNo.ObsREM, memo, AtrNo.VA + "=" + Format(verticalAngle), AtrNo.Height + "=" + Format(height));
        }

        /// <summary>
        /// A slope survey: its measure way and the sloping and plan areas.
        /// </summary>
        public void LogChildObsSlope(int measureWay, Distance area3D, Distance area2D, string memo)
        {
            this.Child(TagNo.ObsSlope, memo, "Way=" + measureWay, "Area3D=" + AppResources.ToStringArea(area3D, false), "Area2D=" + AppResources.ToStringArea(area2D, false));
        }

        /// <summary>
        /// A staked point of a corner cut-off by line: the target, the observation and the measured point.
        /// </summary>
        public void LogChildStkCornerL(SurveyCoordinate target, TSRawData rawData, SurveyCoordinate measured)
        {
            this.Child(TagNo.StkCornerL, null, FormatStake(target, rawData, measured));
        }

        /// <summary>
        /// A staked point of a corner cut-off by curve.
        /// </summary>
        public void LogChildStkCornerC(SurveyCoordinate target, TSRawData rawData, SurveyCoordinate measured)
        {
            this.Child(TagNo.StkCornerC, null, FormatStake(target, rawData, measured));
        }

        /// <summary>
        /// A staked COGO result point.
        /// </summary>
        public void LogChildStkDivision(SurveyCoordinate target, TSRawData rawData, SurveyCoordinate measured)
        {
            this.Child(TagNo.StkDivision, null, FormatStake(target, rawData, measured));
        }

        private void Child(TagNo tag, string memo, params string[] lines)
        {
            this.LogStart(tag);
            foreach (string line in lines)
                this.Write(line);
            if (!string.IsNullOrEmpty(memo))
                this.LogOutValue(AtrNo.Serv_comment, memo);
            this.LogEnd();
        }

        private void WriteCoord(string name, SurveyCoordinate coord, bool withHeight)
        {
            this.Write(name + "=" + FormatCoord(coord.PointName, coord.Coordinate, withHeight));
        }

        private void Write(string line)
        {
            m_Writer.WriteLine(new string(' ', 2 * m_Open.Count) + line);
        }

        private static string[] FormatStake(SurveyCoordinate target, TSRawData rawData, SurveyCoordinate measured)
        {
            return new[]
            {
                "Target=" + FormatCoord(target.PointName, target.Coordinate, true),
                FormatRaw(rawData),
                "Measured=" + FormatCoord(measured.PointName, measured.Coordinate, true),
                "dN=" + Format((Distance)(measured.Coordinate.N - target.Coordinate.N)) + ",dE=" + Format((Distance)(measured.Coordinate.E - target.Coordinate.E)),
            };
        }

        private static string FormatRaw(TSRawData rawData)
        {
            return AtrNo.HA + "=" + Format(rawData.HorizontalAngle) + "," + AtrNo.VA + "=" + Format(rawData.VerticalAngle)
                + "," + AtrNo.SD + "=" + Format(rawData.SlopeDistance) + "," + AtrNo.TGTH + "=" + Format(rawData.TargetHeight);
        }

        private static string FormatCoord(string name, Coordinate coord, bool withHeight)
        {
            string text = name + "," + Format(coord.N) + "," + Format(coord.E);
            return withHeight ? text + "," + Format(coord.Z) : text;
        }

        private static string Format(object value)
        {
            if (value is Angle)
                return AppResources.ToStringAngle((Angle)value);
            if (value is Distance)
                return ((Distance)value).ToString();
            if (value is double)
                return ((double)value).ToString("0.000", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The kinds of log record.
    /// </summary>
    public enum TagNo
    {
        LogStart,
        CrossPoint_4PointCalc,
        CrossPoint_LineLineCalc,
        CrossPoint_LineCircleCalc,
        CrossPoint_CircleCircleCalc,
        CrossPoint_Line_PerpendicularsCalc,
        OffsetCalc,
        AngleDistToCoordCalc,
        CoordToAngleDistCalc,
        CO_AREA,
        CO_AREA_POINT,
        P7,
        CalRefPt,
        RoadOffset,
        StkCornerL,
        StkCornerC,
        StkDivision,
        REMOTE_OBSERVE_REM,
        ObsRDM,
        ObsREM,
        ObsSlope,
    }

    /// <summary>
    /// The attributes of log records.
    /// </summary>
    public enum AtrNo
    {
        Angle_1_Offset,
        Angle_1_Offset_Dist,
        Angle_2P,
        Angle_2_Offset,
        Angle_2_Offset_Dist,
        Angle_4P,
        Angle_Elevation,
        Angle_OP2,
        Angle_Surface,
        Atrb_1Line_Offset,
        Atrb_2Line_Offset,
        Atrb_CalcRdm,
        Atrb_Disp_Deg,
        Atrb_Line_Offset,
        CALAREA,
        CornerC,
        CornerL,
        CumulativeDist,
        Dist_Ln,
        Dist_Other,
        DistanceFromPile,
        Distance_DayNight,
        FREE_TEXT,
        HA,
        Height,
        HeightDifference,
        Height_Distance,
        Horizon_Distance,
        IntersectionEast,
        IntersectionHeight,
        IntersectionName,
        IntersectionNorth,
        LENGTH,
        Offset,
        RemoteType,
        SD,
        Serv_comment,
        Set_T_Height,
        Set_T_Len,
        Set_T_Wid,
        SlopeDistance,
        Slope_Distance,
        TGTH,
        VA,
        bp1,
        bp2,
        bp3,
        bp_name,
        tp1,
        tp2,
        tp3,
        tp_name,
    }
}
