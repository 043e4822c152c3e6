namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The remote measurement's ways (RemoteWay), as its settings name them.
    /// </summary>
    internal static class RemoteRepos
    {
        internal static class RemoteType
        {
            public const RemoteWay Radiation = RemoteWay.Radiation;
        }
    }
}
