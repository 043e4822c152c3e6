namespace ObveDex.Mobile.CoordinateControl
{
    /// <summary>
    /// What a stakeout stakes out: a COGO result point, or a point of a corner cut-off by line or
    /// by curve. The record page shows it, and it names the kind of point the measured point is
    /// recorded for.
    /// </summary>
    public enum StakeoutType
    {
        /// <summary>A point computed by COGO.</summary>
        CogoStakeout,
        /// <summary>A point of a corner cut off by a straight line.</summary>
        CornerCutLine,
        /// <summary>A point of a corner cut off by a curve.</summary>
        CornerCutCurve,
    }
}

namespace ObveDex.Mobile.AppUnit.Stakeout
{
    /// <summary>
    /// Where a point to stake out stands: not measured yet, measured outside the tolerance,
    /// staked out (measured within the tolerance), or staked out and recorded. It is also the
    /// index of the point's picture in <see cref="ObveDex.Mobile.App.StakeoutTools.GetImageList"/>.
    /// </summary>
    public enum StakeoutState
    {
        NotMeasured = 0,
        OutOfTolerance = 1,
        Finished = 2,
        Recorded = 3,
    }
}
