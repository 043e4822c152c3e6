namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// A direction with a horizontal distance and a height difference, the input of
    /// <see cref="BasicCalc2D.GetCoordFromAngDist(Coordinate, AngleDist, ref Coordinate)"/>.
    /// Every value starts unset.
    /// </summary>
    public class AngleDist
    {
        public Angle HaVal = Angle.DataEmpty;

        public Distance HdVal = Distance.DataEmpty;

        public Distance VdVal = Distance.DataEmpty;
    }
}
