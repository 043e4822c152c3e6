using System.Globalization;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// A length in metres: a distance, a height, a coordinate component or, for areas, square
    /// metres. It converts to and from double both ways, so arithmetic and comparisons work on
    /// the plain number; an unset value is <see cref="DataEmpty"/>.
    /// </summary>
    public struct Distance
    {
        /// <summary>
        /// The number that marks an unset value. It is far outside any survey value, so a real
        /// length never equals it.
        /// </summary>
        internal const double EmptyValue = -1.0E+38;

        /// <summary>
        /// The unset value. Compare with == or != (for example <c>z != Distance.DataEmpty</c>).
        /// </summary>
        public static readonly Distance DataEmpty = new Distance(EmptyValue);

        private readonly double m_Value;

        public Distance(double value)
        {
            m_Value = value;
        }

        /// <summary>
        /// True when a value has been set (the value is not <see cref="DataEmpty"/>).
        /// </summary>
        public bool HasValue
        {
            get { return m_Value != EmptyValue; }
        }

        public static implicit operator double(Distance distance)
        {
            return distance.m_Value;
        }

        public static implicit operator Distance(double value)
        {
            return new Distance(value);
        }

        /// <summary>
        /// The value in metres with three decimals, or an empty string when unset.
        /// </summary>
        public override string ToString()
        {
            return HasValue ? m_Value.ToString("0.000", CultureInfo.InvariantCulture) : string.Empty;
        }
    }
}
