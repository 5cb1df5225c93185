namespace TelvoTor
{
    /// <summary>
    /// Constants shared by the counter form.
    /// </summary>
    internal static class CysaNiaAddFormConstants
    {
        internal const int MinutesInADay = 1440;
    }
}
