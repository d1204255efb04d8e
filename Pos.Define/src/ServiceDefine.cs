namespace Pos.Define
{
    /// <summary>
    /// Texts that describe a device's state, marked with their severity.
    /// </summary>
    public static class ServiceDefine
    {
        public static string CreateOKMessage(string message)
        {
            return "OK: " + message;
        }

        public static string CreateWarningMessage(string message)
        {
            return "UPOZORENJE: " + message;
        }

        public static string CreateErrorMessage(string message)
        {
            return "GREŠKA: " + message;
        }
    }
}
