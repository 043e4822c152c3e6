namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Type codes kept in <see cref="SurveyCoordinate.Type"/>.
    /// </summary>
    public static class CoordType
    {
        /// <summary>
        /// A point with a known height.
        /// </summary>
        public const int Three_Dimensional = 3;
    }
}
