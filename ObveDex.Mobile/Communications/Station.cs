using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// The instrument's station: its point, height and name, and the backsight angle, the azimuth
    /// that the horizontal angle reading 0 points to. It turns an observation into the target's
    /// coordinate.
    /// </summary>
    public class Station
    {
        public Station()
        {
            this.ClearSetup();
        }

        public Station(Station source)
        {
            this.Copy(source);
        }

        public int StationID { get; set; }

        public Coordinate InstrumentCoordinate { get; private set; }

        public Distance InstrumentHeight { get; private set; }

        public string InstrumentName { get; private set; }

        public Angle BackSightAngle { get; private set; }

        /// <summary>
        /// True once the station has been set up on a point with a backsight.
        /// </summary>
        public bool SetupDone { get; private set; }

        /// <summary>
        /// True while the station has never been set up on a point.
        /// </summary>
        public bool IsPureNotSetupDone
        {
            get { return !this.SetupDone && !this.InstrumentCoordinate.IsExist2D(); }
        }

        public void SetInstrumentCoordinate(Coordinate coordinate)
        {
            this.InstrumentCoordinate = new Coordinate(coordinate.N, coordinate.E, coordinate.Z);
        }

        public void SetInstrumentHeight(Distance height)
        {
            this.InstrumentHeight = height;
        }

        public void SetInstrumentName(string name)
        {
            this.InstrumentName = name;
        }

        public void SetSetupDone(bool setupDone)
        {
            this.SetupDone = setupDone;
        }

        public void SetBackSightAngle(Angle angle)
        {
            this.BackSightAngle = angle;
        }

        /// <summary>
        /// Back to a station that was never set up.
        /// </summary>
        public void ClearSetup()
        {
            this.SetupDone = false;
            this.InstrumentCoordinate = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            this.InstrumentHeight = Distance.DataEmpty;
            this.InstrumentName = string.Empty;
            this.BackSightAngle = Angle.DataEmpty;
        }

        public void Copy(Station source)
        {
            this.StationID = source.StationID;
            this.SetupDone = source.SetupDone;
            this.SetInstrumentCoordinate(source.InstrumentCoordinate);
            this.InstrumentHeight = source.InstrumentHeight;
            this.InstrumentName = source.InstrumentName;
            this.BackSightAngle = source.BackSightAngle;
        }

        /// <summary>
        /// The horizontal distance of the observation: slope distance times the sine of the zenith angle.
        /// </summary>
        public Distance GetTargetHorizontalDistance(TSRawData tsRawData)
        {
            return tsRawData.SlopeDistance * Math.Sin(tsRawData.VerticalAngle);
        }

        /// <summary>
        /// The height of the target's sight point over the instrument: slope distance times the cosine of the zenith angle.
        /// </summary>
        public Distance GetTargetVerticalDistance(TSRawData tsRawData)
        {
            return tsRawData.SlopeDistance * Math.Cos(tsRawData.VerticalAngle);
        }

        /// <summary>
        /// The target's coordinate: along the azimuth backsight angle + horizontal angle by the
        /// horizontal distance; its Z is the instrument's Z plus instrument height plus the vertical
        /// distance less the target height, and stays empty when the instrument has no Z.
        /// </summary>
        public Coordinate GetTargetCoordinate(TSRawData tsRawData)
        {
            double azimuth = ((Angle)(this.BackSightAngle + tsRawData.HorizontalAngle)).Normalization();
            double hd = this.GetTargetHorizontalDistance(tsRawData);
            Coordinate instrument = this.InstrumentCoordinate;
            Distance z = Distance.DataEmpty;
            if (instrument.Z.HasValue)
            {
                z = instrument.Z + Height(this.InstrumentHeight) + this.GetTargetVerticalDistance(tsRawData) - Height(tsRawData.TargetHeight);
            }
            return new Coordinate(instrument.N + hd * Math.Cos(azimuth), instrument.E + hd * Math.Sin(azimuth), z);
        }

        private static double Height(Distance height)
        {
            return height.HasValue ? (double)height : 0.0;
        }
    }
}
