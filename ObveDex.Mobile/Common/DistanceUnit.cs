namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// The unit lengths are shown in. Values are kept in metres whatever the unit. Each unit has
    /// two names: the long one and the short one that the unit settings use (m, ifl for the
    /// international foot, ft for the US survey foot).
    /// </summary>
    public enum DistanceUnit
    {
        Meter = 0,
        Foot = 1,
        USFoot = 2,

        m = Meter,
        ifl = Foot,
        ft = USFoot,
    }
}
