using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The slope survey's settings, kept in the registry under SurveySlope.RegRoot: the measure way,
    /// where the text added to point names goes, that text, and whether measured points are saved
    /// as coordinates.
    /// </summary>
    internal class SlopeMeasurePrmIO
    {
        /// <summary>
        /// Where AddString goes in a new point's name.
        /// </summary>
        internal enum Position
        {
            Before,
            After,
        }

        private const string RegPosition = "Position";
        private const string RegAddString = "AddString";
        private const string RegSaveCoordinate = "SaveCoordinate";

        public SlopeMeasurePrmIO()
        {
            this.MsrWay = MeasureWay.BetweenInstAndTarget;
            this.AddPosition = Position.After;
            this.AddString = string.Empty;
        }

        public MeasureWay MsrWay { get; set; }

        public Position AddPosition { get; set; }

        public string AddString { get; set; }

        public bool SaveCoordinate { get; set; }

        public void Read()
        {
            this.MsrWay = (MeasureWay)(int)RegistryMgr.GetValue(SurveySlope.RegRoot, SurveySlope.RegWay, (int)MeasureWay.BetweenInstAndTarget);
            this.AddPosition = (Position)(int)RegistryMgr.GetValue(SurveySlope.RegRoot, RegPosition, (int)Position.After);
            this.AddString = (string)RegistryMgr.GetValue(SurveySlope.RegRoot, RegAddString, string.Empty);
            this.SaveCoordinate = (int)RegistryMgr.GetValue(SurveySlope.RegRoot, RegSaveCoordinate, 0) != 0;
        }

        public void Write()
        {
            RegistryMgr.SetValue(SurveySlope.RegRoot, SurveySlope.RegWay, (int)this.MsrWay);
            RegistryMgr.SetValue(SurveySlope.RegRoot, RegPosition, (int)this.AddPosition);
            RegistryMgr.SetValue(SurveySlope.RegRoot, RegAddString, this.AddString);
            RegistryMgr.SetValue(SurveySlope.RegRoot, RegSaveCoordinate, this.SaveCoordinate ? 1 : 0);
        }
    }
}
