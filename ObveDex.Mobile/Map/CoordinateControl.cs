using System;
using System.Globalization;
using ObveDex.Mobile.Common;
using Kind = ObveDex.Mobile.CoordinateControl.StakeoutType;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Records points in the job.
    /// <para>
    /// The modules name the kinds of stakeout both as <c>StakeoutType</c>, importing the namespace
    /// <c>ObveDex.Mobile.CoordinateControl</c> (an enum), and as <c>CoordinateControl.StakeoutType</c>,
    /// which is found as this class's member: that one holds the enum's value and converts to and
    /// from it, so that both may be passed where the enum is taken.
    /// </para>
    /// </summary>
    public static class CoordinateControl
    {
        /// <summary>
        /// What a stakeout stakes out, as the modules name it here: it holds, and converts to and
        /// from, the value of <see cref="ObveDex.Mobile.CoordinateControl.StakeoutType"/>, which
        /// the stakeout pages take.
        /// </summary>
        public struct StakeoutType
        {
            public static readonly StakeoutType CornerCutLine = Kind.CornerCutLine;

            public static readonly StakeoutType CornerCutCurve = Kind.CornerCutCurve;

            private readonly Kind m_Value;

            private StakeoutType(Kind value)
            {
                m_Value = value;
            }

            public static implicit operator Kind(StakeoutType type)
            {
                return type.m_Value;
            }

            public static implicit operator StakeoutType(Kind kind)
            {
                return new StakeoutType(kind);
            }

            public override string ToString()
            {
                return m_Value.ToString();
            }
        }

        /// <summary>
        /// Records the point in the job as a new point; a point with no name is given the next
        /// free number (<see cref="NextPointName"/>). The point gets its CoordID.
        /// </summary>
        /// <returns>the new point's CoordID</returns>
        public static int AddToDB_Coordinate(DataCenter dataCenter, SurveyCoordinate coord)
        {
            if (dataCenter == null)
            {
                throw new ArgumentNullException("dataCenter", "No job is open.");
            }
            if (coord == null || !coord.IsExist2D())
            {
                throw new ArgumentException("The point has no position to record.", "coord");
            }

            if (coord.PointName.Trim().Length == 0)
            {
                coord.PointName = NextPointName(dataCenter);
            }
            return dataCenter.AddPoint(coord);
        }

        /// <summary>
        /// The name a new point is offered: one more than the largest number among the job's
        /// point names that are numbers, or "1" when there are none.
        /// </summary>
        public static string NextPointName(DataCenter dataCenter)
        {
            long largest = 0;
            if (dataCenter != null)
            {
                foreach (SurveyCoordinate point in dataCenter.Points)
                {
                    long number;
                    if (long.TryParse(point.PointName, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number > largest)
                    {
                        largest = number;
                    }
                }
            }
            return (largest + 1).ToString(CultureInfo.InvariantCulture);
        }
    }
}
