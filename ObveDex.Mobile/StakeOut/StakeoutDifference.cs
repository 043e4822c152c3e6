using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.StakeOut
{
    /// <summary>
    /// What the user must still move to bring a measured point onto its target, seen from the
    /// instrument: the angle to turn (the azimuth from the station to the target less the azimuth
    /// the telescope points to, positive clockwise), forward or back along the line of sight (the
    /// target's horizontal distance from the station less the measured one, positive away from the
    /// instrument), left or right across it (positive to the right), and cut or fill (the target's
    /// height less the measured height: positive fills, negative cuts).
    /// </summary>
    public sealed class StakeoutDifference
    {
        private StakeoutDifference()
        {
        }

        /// <summary>The measured point's coordinate.</summary>
        public Coordinate MeasureCoordinate { get; private set; }

        /// <summary>The angle to turn, from -180° (exclusive) to 180°; positive is clockwise.</summary>
        public Angle TurnAngle { get; private set; }

        /// <summary>The distance to move along the line of sight; positive is away from the instrument.</summary>
        public Distance ForwardBack { get; private set; }

        /// <summary>The distance to move across the line of sight; positive is to the right.</summary>
        public Distance LeftRight { get; private set; }

        /// <summary>Target height less measured height; DataEmpty when either is not known.</summary>
        public Distance CutFill { get; private set; }

        /// <summary>The distance in plan from the measured point to the target.</summary>
        public Distance Offset2D { get; private set; }

        /// <summary>
        /// The differences of an observation from the station against the target.
        /// </summary>
        public static StakeoutDifference Calculate(Station station, TSRawData tsRawData, Coordinate target)
        {
            if (station == null || tsRawData == null || target == null)
                throw new ArgumentNullException(station == null ? "station" : tsRawData == null ? "tsRawData" : "target");
            if (!tsRawData.SlopeDistance.HasValue || !tsRawData.VerticalAngle.HasValue || !tsRawData.HorizontalAngle.HasValue)
                throw new ArgumentException("The observation has no distance or angle.", "tsRawData");
            if (!station.InstrumentCoordinate.IsExist2D() || !target.IsExist2D())
                throw new ArgumentException("The station or the target has no position.");

            Coordinate instrument = station.InstrumentCoordinate;
            Coordinate measured = station.GetTargetCoordinate(tsRawData);
            double sight = SightAzimuth(station, tsRawData.HorizontalAngle);
            double dN = target.N - measured.N;
            double dE = target.E - measured.E;

            StakeoutDifference result = new StakeoutDifference();
            result.MeasureCoordinate = measured;
            result.TurnAngle = TurnAngleTo(station, tsRawData.HorizontalAngle, target);
            result.ForwardBack = HorizontalDistance(instrument, target) - (double)station.GetTargetHorizontalDistance(tsRawData);
            result.LeftRight = -dN * Math.Sin(sight) + dE * Math.Cos(sight);
            result.Offset2D = Math.Sqrt(dN * dN + dE * dE);
            result.CutFill = target.Z.HasValue && measured.Z.HasValue ? (Distance)(target.Z - measured.Z) : Distance.DataEmpty;
            return result;
        }

        /// <summary>
        /// The angle to turn from the horizontal angle read to face the target, from -180°
        /// (exclusive) to 180°, positive clockwise; DataEmpty when it cannot be told.
        /// </summary>
        public static Angle TurnAngleTo(Station station, Angle horizontalAngle, Coordinate target)
        {
            if (station == null || target == null || !horizontalAngle.HasValue || !station.BackSightAngle.HasValue
                || !station.InstrumentCoordinate.IsExist2D() || !target.IsExist2D())
            {
                return Angle.DataEmpty;
            }
            double turn = ((Angle)(Azimuth(station.InstrumentCoordinate, target) - SightAzimuth(station, horizontalAngle))).Normalization();
            return turn > Math.PI ? turn - 2.0 * Math.PI : turn;
        }

        /// <summary>
        /// Whether the measured point lies on the target within the tolerance: in plan, and, when
        /// the height is checked and both heights are known, in height too.
        /// </summary>
        public bool IsWithin(Distance tolerance, bool checkHeight)
        {
            if (this.Offset2D > tolerance)
                return false;
            return !checkHeight || !this.CutFill.HasValue || Math.Abs(this.CutFill) <= tolerance;
        }

        /// <summary>The azimuth from one point to another, from 0 to 2π.</summary>
        public static Angle Azimuth(Coordinate from, Coordinate to)
        {
            return ((Angle)Math.Atan2(to.E - from.E, to.N - from.N)).Normalization();
        }

        private static double SightAzimuth(Station station, Angle horizontalAngle)
        {
            return ((Angle)(station.BackSightAngle + horizontalAngle)).Normalization();
        }

        private static double HorizontalDistance(Coordinate from, Coordinate to)
        {
            double dN = to.N - from.N;
            double dE = to.E - from.E;
            return Math.Sqrt(dN * dN + dE * dE);
        }
    }
}
