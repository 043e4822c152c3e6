using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// An angle in radians. Horizontal directions are azimuths, measured clockwise from north;
    /// vertical angles are zenith angles. It converts to and from double both ways, so
    /// arithmetic and comparisons work on the plain number; an unset value is
    /// <see cref="DataEmpty"/>.
    /// </summary>
    public struct Angle
    {
        private const double FullCircle = 2.0 * Math.PI;

        /// <summary>
        /// The unset value. Compare with == or != (for example <c>a != Angle.DataEmpty</c>).
        /// </summary>
        public static readonly Angle DataEmpty = new Angle(Distance.EmptyValue);

        private readonly double m_Value;

        public Angle(double radian)
        {
            m_Value = radian;
        }

        /// <summary>
        /// True when a value has been set (the value is not <see cref="DataEmpty"/>).
        /// </summary>
        public bool HasValue
        {
            get { return m_Value != Distance.EmptyValue; }
        }

        /// <summary>
        /// The same direction brought into 0 (inclusive) to 2π (exclusive); for example -90° gives
        /// 270°. An unset angle stays unset.
        /// </summary>
        public Angle Normalization()
        {
            if (!HasValue)
            {
                return this;
            }

            double value = m_Value % FullCircle;
            if (value < 0.0)
            {
                value += FullCircle;
            }

            // -1e-17 % 2π + 2π rounds to exactly 2π.
            if (value >= FullCircle)
            {
                value = 0.0;
            }

            return new Angle(value);
        }

        public static implicit operator double(Angle angle)
        {
            return angle.m_Value;
        }

        public static implicit operator Angle(double radian)
        {
            return new Angle(radian);
        }

        /// <summary>
        /// The angle as degrees, minutes and seconds, or an empty string when unset.
        /// </summary>
        public override string ToString()
        {
            return App.AppResources.ToStringAngle(this);
        }
    }
}
