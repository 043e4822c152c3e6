namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Whether a calculation works in plan only or with heights too. The values are stored in the
    /// registry as 0 and 1.
    /// </summary>
    public enum Dimention
    {
        _2D = 0,
        _3D = 1,
    }
}
