namespace ObveDex.Cad.CadControl
{
    /// <summary>
    /// The names of the layers a <see cref="ObveDex.Mobile.App.RoadCadControl"/> draws the job on;
    /// a page draws what it adds on layers of other names.
    /// <para>
    /// It is in the namespace that the pages which draw on a RoadCadControl import
    /// (ObveDex.Cad.CadControl, within ObveDex.Cad).
    /// </para>
    /// </summary>
    public static class RoadLayerNames
    {
        /// <summary>The job's points.</summary>
        public const string Coordinate = "RoadCad.Coordinate";

        /// <summary>The instrument's station.</summary>
        public const string Station = "RoadCad.Station";

        /// <summary>The road's centre line.</summary>
        public const string CenterLine = "RoadCad.CenterLine";

        /// <summary>The road's cross sections.</summary>
        public const string XSection = "RoadCad.XSection";

        /// <summary>The IP points of the centre line.</summary>
        public const string CoordinateIP = "RoadCad.CoordinateIP";

        /// <summary>The intermediate points of the centre line.</summary>
        public const string CoordinateMid = "RoadCad.CoordinateMid";
    }
}
