namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The licence check: which packages of the program are licensed.
    /// No licence is held here, so no package is on and the road package stays off.
    /// </summary>
    public static class AppPackageTool
    {
        /// <summary>
        /// The road package's bit in PackageAprication.
        /// </summary>
        private const uint PackageRoad = 0x10;

        /// <summary>
        /// The licensed packages; 0 when no licence is held.
        /// </summary>
        public static uint PackageAprication
        {
            get { return 0; }
        }

        public static bool CheckPackageRoad()
        {
            return (PackageAprication & PackageRoad) != 0;
        }
    }
}
