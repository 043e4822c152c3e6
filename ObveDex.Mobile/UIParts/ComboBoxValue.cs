using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// What a ComboBoxString holds.
    /// </summary>
    public enum ComboBoxStringType
    {
        Normal,
        Coordinate,
        NameAndCoordinates,
        SelectPoint,
    }

    /// <summary>
    /// What a ComboBoxDistance holds.
    /// </summary>
    public enum ComboBoxDistanceType
    {
        Distance,
        Length,
        Height,
        TargetHeight,
        Radius,
        Plus,
        PlusMinus,
        Slope,
    }

    /// <summary>
    /// A combo box of names, such as point names; CoordID is the job point that its text names.
    /// </summary>
    public class ComboBoxString : BaseComboBox
    {
        public ComboBoxString()
        {
        }

        public ComboBoxString(IContainer container)
            : base(container)
        {
        }

        public ComboBoxStringType Type { get; set; }

        public int CoordID { get; set; }

        /// <summary>
        /// Whether an empty name is allowed.
        /// </summary>
        public bool Null { get; set; }

        public void ReadStack(string stackKey, string defaultText)
        {
            this.ReadStackText(stackKey, defaultText);
        }

        /// <summary>
        /// Puts the text on top of the history, as text.
        /// </summary>
        public void WriteStack_AsString()
        {
            this.WriteStack();
        }

        /// <summary>
        /// Shows the job point: its name on top of the history, selected.
        /// </summary>
        public void SetComboBoxItems(string pointName, int coordID)
        {
            this.PushStack(pointName);
            this.SelectedIndex = this.Items.IndexOf(pointName);
            this.CoordID = coordID;
        }
    }

    /// <summary>
    /// A combo box of angles, shown as degrees, minutes and seconds. It takes 123°04'05" or
    /// 123.0405 (degrees.minutes seconds), from Min to Max degrees, and says so when the text is
    /// not such an angle.
    /// </summary>
    public class ComboBoxAngle : BaseComboBox
    {
        private bool m_DecimalMax;

        public ComboBoxAngle()
        {
            this.Min = 0;
            this.Max = 360;
        }

        public ComboBoxAngle(IContainer container)
            : base(container)
        {
            this.Min = 0;
            this.Max = 360;
        }

        public double Min { get; set; }

        public double Max { get; set; }

        /// <summary>
        /// The angle typed or chosen; DataEmpty when the text is none.
        /// </summary>
        public Angle Data
        {
            get { return InputParser.ParseAngle(this.Text, this.Min, this.Max); }
            set { this.Text = this.Format(value); }
        }

        /// <summary>
        /// Shows angles to a tenth of a second.
        /// </summary>
        public void SetRoundDecimalMax()
        {
            m_DecimalMax = true;
        }

        public void ReadStack(string stackKey, Angle defaultValue)
        {
            this.ReadStackText(stackKey, this.Format(defaultValue));
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            if (this.Text.Length > 0 && !this.Data.HasValue)
                InputParser.Refuse(this, "an angle from " + this.Min + "° to " + this.Max + "°, such as 123°04'05\" or 123.0405");
        }

        private string Format(Angle value)
        {
            return (m_DecimalMax ? AppResources.ToStringAngleMax(value) : AppResources.ToStringAngle(value)).Trim();
        }
    }

    /// <summary>
    /// A combo box of distances in metres, from Min to Max; it says so when the text is not one.
    /// </summary>
    public class ComboBoxDistance : BaseComboBox
    {
        private const string TargetHeightStack = "TargetHeight";

        public ComboBoxDistance()
        {
            this.Min = -99999.999;
            this.Max = 99999.999;
            this.Unit = true;
        }

        public ComboBoxDistance(IContainer container)
            : base(container)
        {
            this.Min = -99999.999;
            this.Max = 99999.999;
            this.Unit = true;
        }

        public ComboBoxDistanceType Type { get; set; }

        public double Min { get; set; }

        public double Max { get; set; }

        /// <summary>
        /// Whether an empty text is allowed (as DataEmpty).
        /// </summary>
        public bool Null { get; set; }

        /// <summary>
        /// Whether the unit is shown beside the value; UnitString replaces the metre's.
        /// </summary>
        public bool Unit { get; set; }

        public string UnitString { get; set; }

        public bool ReadOnly
        {
            get { return !this.Enabled; }
            set { this.Enabled = !value; }
        }

        /// <summary>
        /// The distance typed or chosen; DataEmpty when the text is none.
        /// </summary>
        public Distance Data
        {
            get { return InputParser.ParseDistance(this.Text, this.Min, this.Max); }
            set { this.Text = value.ToString(); }
        }

        public void Empty()
        {
            this.Text = string.Empty;
        }

        public void ReadStack(string stackKey, Distance defaultValue)
        {
            this.ReadStackText(stackKey, defaultValue.ToString());
        }

        /// <summary>
        /// The history of target heights, which the measuring pages share.
        /// </summary>
        public void ReadStack_Height(Distance defaultValue)
        {
            this.ReadStack(TargetHeightStack, defaultValue);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            if ((this.Text.Length > 0 || !this.Null) && !this.Data.HasValue)
                InputParser.Refuse(this, "a distance from " + this.Min + " to " + this.Max + (this.Unit ? " " + (this.UnitString ?? "m") : string.Empty));
        }
    }

    /// <summary>
    /// A combo box of whole numbers from Min to Max; a text that is none keeps the last good number,
    /// and the box says so.
    /// </summary>
    public class ComboBoxInt : BaseComboBox
    {
        private int m_Value;

        public ComboBoxInt()
        {
            this.Max = int.MaxValue;
        }

        public ComboBoxInt(IContainer container)
            : base(container)
        {
            this.Max = int.MaxValue;
        }

        public int Min { get; set; }

        public int Max { get; set; }

        public int Data
        {
            get
            {
                int value;
                return int.TryParse(this.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value >= this.Min && value <= this.Max ? value : m_Value;
            }
            set
            {
                m_Value = value;
                this.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public void ReadStack(string stackKey, int defaultValue)
        {
            this.ReadStackText(stackKey, defaultValue.ToString(CultureInfo.InvariantCulture));
            this.Data = this.Data;
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            int value = this.Data;
            if (this.Text != value.ToString(CultureInfo.InvariantCulture))
            {
                InputParser.Refuse(this, "a whole number from " + this.Min + " to " + this.Max);
                this.Text = value.ToString(CultureInfo.InvariantCulture);
            }
            m_Value = value;
        }
    }

    /// <summary>
    /// A text box of a distance in metres.
    /// </summary>
    public class TextBoxDistance : TextBox
    {
        public TextBoxDistance()
        {
        }

        public TextBoxDistance(IContainer container)
        {
            container.Add(this);
        }

        public Distance Data
        {
            get { return InputParser.ParseDistance(this.Text, double.MinValue, double.MaxValue); }
            set { this.Text = value.ToString(); }
        }
    }

    /// <summary>
    /// Reads the angles and distances typed into the input controls.
    /// </summary>
    internal static class InputParser
    {
        private static readonly Regex Dms = new Regex(@"^\s*(-?)(\d+)\s*°\s*(?:(\d+)\s*'\s*(?:(\d+(?:\.\d*)?)\s*""?)?)?\s*$");

        /// <summary>
        /// An angle from 123°04'05" or from 123.0405, degrees with minutes and seconds after the
        /// point; DataEmpty when the text is none, its minutes or seconds pass 59, or it lies outside min..max degrees.
        /// </summary>
        public static Angle ParseAngle(string text, double min, double max)
        {
            double degrees, minutes, seconds;
            bool negative;
            Match match = Dms.Match(text);
            if (match.Success)
            {
                negative = match.Groups[1].Value == "-";
                degrees = double.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                minutes = match.Groups[3].Success ? double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture) : 0;
                seconds = match.Groups[4].Success ? double.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture) : 0;
            }
            else
            {
                double value;
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return Angle.DataEmpty;
                negative = value < 0;
                value = Math.Abs(value);
                degrees = Math.Floor(value);
                double rest = Math.Round((value - degrees) * 100.0, 10);
                minutes = Math.Floor(rest);
                seconds = Math.Round((rest - minutes) * 100.0, 6);
            }
            if (minutes >= 60 || seconds >= 60)
                return Angle.DataEmpty;
            double result = (degrees + minutes / 60.0 + seconds / 3600.0) * (negative ? -1 : 1);
            if (result < min || result > max)
                return Angle.DataEmpty;
            return result * Math.PI / 180.0;
        }

        /// <summary>
        /// A distance from a number, with or without " m"; DataEmpty when it is none or lies outside min..max.
        /// </summary>
        public static Distance ParseDistance(string text, double min, double max)
        {
            double value;
            string number = text.Trim();
            if (number.EndsWith("m") || number.EndsWith("%"))
                number = number.Substring(0, number.Length - 1);
            if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < min || value > max)
                return Distance.DataEmpty;
            return value;
        }

        public static void Refuse(Control control, string what)
        {
            MesBox.Show("\"" + control.Text + "\" is not " + what + ".", MessageBoxIcon.Warning);
        }
    }
}
