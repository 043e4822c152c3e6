using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// One observation of the total station: horizontal angle, zenith angle and slope distance to
    /// the target, with the target's height and the point's name.
    /// </summary>
    public class TSRawData
    {
        public TSRawData()
        {
            this.Empty();
        }

        public TSRawData(TSRawData source)
        {
            this.Copy(source);
        }

        public string PointName { get; set; }

        public Angle HorizontalAngle { get; set; }

        public Angle VerticalAngle { get; set; }

        public Distance SlopeDistance { get; set; }

        public Distance TargetHeight { get; set; }

        public void Empty()
        {
            this.PointName = string.Empty;
            this.HorizontalAngle = Angle.DataEmpty;
            this.VerticalAngle = Angle.DataEmpty;
            this.SlopeDistance = Distance.DataEmpty;
            this.TargetHeight = Distance.DataEmpty;
        }

        public void Copy(TSRawData source)
        {
            this.PointName = source.PointName;
            this.HorizontalAngle = source.HorizontalAngle;
            this.VerticalAngle = source.VerticalAngle;
            this.SlopeDistance = source.SlopeDistance;
            this.TargetHeight = source.TargetHeight;
        }
    }
}
