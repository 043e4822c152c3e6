namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// The unit lengths are shown in: metre, international foot or US survey foot. Values are
    /// kept in metres whatever the unit.
    /// </summary>
    public enum DistanceUnit
    {
        Meter = 0,
        Foot = 1,
        USFoot = 2,
    }
}
