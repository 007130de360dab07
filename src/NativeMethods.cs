namespace Notes_Keeper
{
    /// <summary>
    /// The message that asks the running window to show itself (Form1.WndProc → ShowMe). A second
    /// start hands it over through Program's instance file, since window messages and named
    /// mutexes do not cross processes under Mono.
    /// </summary>
    internal static class NativeMethods
    {
        // WM_APP + 1
        public const int WM_SHOWME = 0x8001;
    }
}
