using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile
{
    /// <summary>
    /// Comparisons of positions as they are shown and recorded, that is rounded to the millimetre.
    /// </summary>
    public static class RoundCalc
    {
        private const int Decimals = 3;

        /// <summary>
        /// True when both positions are known in plan and their N and E agree once rounded to the
        /// millimetre. A null or unknown position equals nothing.
        /// </summary>
        public static bool Equals2D(Coordinate a, Coordinate b)
        {
            if (a == null || b == null || !a.IsExist2D() || !b.IsExist2D())
            {
                return false;
            }

            return Round(a.N) == Round(b.N) && Round(a.E) == Round(b.E);
        }

        internal static double Round(double value)
        {
            return Math.Round(value, Decimals, MidpointRounding.AwayFromZero);
        }
    }
}
