namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// The result of a remote distance measurement between two points
    /// (<see cref="BasicCalc2D.CalcRdmMain"/>). Every value starts unset.
    /// </summary>
    public class RdmResult
    {
        /// <summary>Slope distance.</summary>
        public Distance rSd = Distance.DataEmpty;

        /// <summary>Horizontal distance.</summary>
        public Distance rHd = Distance.DataEmpty;

        /// <summary>Height difference, end minus start.</summary>
        public Distance rVd = Distance.DataEmpty;

        /// <summary>Direction from start to end.</summary>
        public Angle rHa = Angle.DataEmpty;

        /// <summary>Grade in percent (100 × vertical / horizontal); ±101 when beyond ±100 %.</summary>
        public double rVp = Distance.DataEmpty;

        /// <summary>Slope ratio n of 1:n (horizontal / vertical); ±1001 when beyond 1:1000.</summary>
        public Distance rGd = Distance.DataEmpty;
    }
}
