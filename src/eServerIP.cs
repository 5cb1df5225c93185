namespace TelvoTor
{
    /// <summary>
    /// Slots of MainForm.ServerIPs: the two built-in servers and the user's override.
    /// </summary>
    internal enum eServerIP
    {
        nodejs_prod = 0,
        php_prod = 1,
        override1 = 2
    }
}
