using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// What a measuring page tells of an observation: the observation, point name and target
    /// height included.
    /// </summary>
    public class MeasureEventArgs : EventArgs
    {
        public MeasureEventArgs(TSRawData tsRawData)
        {
            this.TSRawData = tsRawData;
        }

        public TSRawData TSRawData { get; private set; }
    }

    /// <summary>
    /// Which faces of the telescope a measuring page takes: Face1Only refuses an observation on
    /// face 2 (zenith angle over 180°).
    /// </summary>
    public enum FaceDirectionType
    {
        Both,
        Face1Only,
    }

    /// <summary>
    /// How the instrument's observations reach the program: TSCom through the instrument
    /// connection (TSControl); None when no instrument is used.
    /// </summary>
    public enum DebugWay
    {
        TSCom,
        None,
    }

    /// <summary>
    /// How a slope survey takes its points: BetweenInstAndTarget from the instrument to each
    /// target; MorW one point at a time, going back to the way page after each.
    /// </summary>
    public enum MeasureWay
    {
        BetweenInstAndTarget,
        MorW,
    }

    /// <summary>
    /// The pages and the kinds of value of a measuring page's view.
    /// </summary>
    public static class MeasureDataTool
    {
        /// <summary>
        /// The view's pages: the first three are the page's own (angles and slope distance;
        /// horizontal and vertical distance; the target's coordinate), the fourth on those the
        /// page adds in ListData.
        /// </summary>
        public enum MeasurePageIndexType
        {
            FirstPage,
            SecondPage,
            ThirdPage,
            FourthPage,
        }

        /// <summary>
        /// How a value is shown: Doubles a distance in metres, Angle1 an angle, Angle2 a zenith
        /// angle, Angle360 an angle from 0 to 360°; NOP shows nothing. A text is shown as it is.
        /// </summary>
        public enum MeasureViewType
        {
            NOP,
            Doubles,
            Angle1,
            Angle2,
            Angle360,
        }

        /// <summary>
        /// The value as the view shows it; empty for no value.
        /// </summary>
        public static string ToViewString(object value, MeasureViewType type)
        {
            if (type == MeasureViewType.NOP || value == null)
                return string.Empty;
            if (value is string)
                return (string)value;
            if (value is Angle)
            {
                Angle angle = (Angle)value;
                if (!angle.HasValue)
                    return "-";
                return type == MeasureViewType.Angle360 ? AppResources.ToStringAngle(angle.Normalization()) : AppResources.ToStringAngle(angle);
            }
            if (value is Distance)
            {
                Distance distance = (Distance)value;
                return distance.HasValue ? AppResources.ToString(distance) : "-";
            }
            return value.ToString();
        }
    }

    /// <summary>
    /// A page of a measuring page's view: four rows of a title, a kind of value and the value.
    /// </summary>
    public class ListMeasureData
    {
        public const int RowCount = 4;

        private readonly object[] m_Data = new object[RowCount];

        public ListMeasureData()
        {
            this.ListTitleF1 = new string[RowCount];
            this.ListViewType = new MeasureDataTool.MeasureViewType[RowCount];
            for (int i = 0; i < RowCount; i++)
            {
                this.ListTitleF1[i] = string.Empty;
                this.ListViewType[i] = MeasureDataTool.MeasureViewType.NOP;
            }
        }

        /// <summary>
        /// The rows' titles.
        /// </summary>
        public string[] ListTitleF1 { get; private set; }

        /// <summary>
        /// How the rows' values are shown.
        /// </summary>
        public MeasureDataTool.MeasureViewType[] ListViewType { get; private set; }

        public void SetMsrData(int row, Distance value)
        {
            m_Data[row] = value;
        }

        public void SetMsrData(int row, Angle value)
        {
            m_Data[row] = value;
        }

        public void SetMsrData(int row, string value)
        {
            m_Data[row] = value;
        }

        /// <summary>
        /// The row's value as the view shows it.
        /// </summary>
        public string GetViewString(int row)
        {
            return MeasureDataTool.ToViewString(m_Data[row], this.ListViewType[row]);
        }

        public void ClearMsrData()
        {
            Array.Clear(m_Data, 0, m_Data.Length);
        }
    }

    /// <summary>
    /// The texts of the measuring pages.
    /// </summary>
    public static class BaseMeasure
    {
        /// <summary>
        /// The message that asks to measure the point.
        /// </summary>
        public static string MeasureMessage(string pointName)
        {
            return "Sight " + pointName + " and measure.";
        }
    }

    /// <summary>
    /// The target the measuring pages measure: its height, how a measurement is recorded, and
    /// how many distance measurements are averaged (0 or 1: one).
    /// </summary>
    public class TargetSetData
    {
        /// <summary>
        /// How a measurement is recorded: DM_MANUAL waits for OK; DM_TAKE and PRISM_MEASURE
        /// record as soon as the measurement ends, PRISM_MEASURE without the record page.
        /// </summary>
        public enum TargetRecordType
        {
            DM_MANUAL,
            DM_TAKE,
            PRISM_MEASURE,
        }

        public TargetSetData()
        {
            this.TargetHeight = Distance.DataEmpty;
            this.RecordType = TargetRecordType.DM_MANUAL;
        }

        public Distance TargetHeight { get; set; }

        public TargetRecordType RecordType { get; set; }

        public int AverageCount { get; set; }
    }

    /// <summary>
    /// The current target, kept in the registry (HKEY_CURRENT_USER\Software\ObveDex\TargetSet):
    /// Height, RecordType and AverageCount.
    /// </summary>
    public static class TargetSetReg
    {
        private const string Key = "TargetSet";

        /// <summary>
        /// Keeps the target height as the current target's.
        /// </summary>
        public static void WriteCurrent(Distance targetHeight)
        {
            RegistryMgr.SetValue(Key, "Height", targetHeight.HasValue ? ((double)targetHeight).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : string.Empty);
        }

        /// <summary>
        /// The current target.
        /// </summary>
        public static TargetSetData ReadCurrent()
        {
            TargetSetData data = new TargetSetData();
            double height;
            string text = Convert.ToString(RegistryMgr.GetValue(Key, "Height", string.Empty), System.Globalization.CultureInfo.InvariantCulture);
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out height))
                data.TargetHeight = height;
            TargetSetData.TargetRecordType recordType;
            if (Enum.TryParse(Convert.ToString(RegistryMgr.GetValue(Key, "RecordType", string.Empty)), out recordType))
                data.RecordType = recordType;
            int count;
            if (int.TryParse(Convert.ToString(RegistryMgr.GetValue(Key, "AverageCount", "0")), out count))
                data.AverageCount = Math.Max(0, count);
            return data;
        }
    }
}
