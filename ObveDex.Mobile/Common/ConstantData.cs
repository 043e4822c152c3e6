namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Program-wide settings that the calculations and displays read.
    /// </summary>
    public static class ConstantData
    {
        private const string UnitKey = @"App\Unit";
        private const string DistanceUnitValue = "DistanceUnit";

        /// <summary>
        /// The unit lengths and areas are shown in, from the setting App\Unit\DistanceUnit
        /// (0 metre, 1 international foot, 2 US survey foot); metres when unset or unknown.
        /// </summary>
        public static DistanceUnit DistanceUnit
        {
            get
            {
                int value = (int)RegistryMgr.GetValue(UnitKey, DistanceUnitValue, (int)DistanceUnit.Meter);
                switch ((DistanceUnit)value)
                {
                    case DistanceUnit.Foot:
                    case DistanceUnit.USFoot:
                        return (DistanceUnit)value;
                    default:
                        return DistanceUnit.Meter;
                }
            }
        }
    }
}
