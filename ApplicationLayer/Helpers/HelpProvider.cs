namespace PrilaDex.JPK.ApplicationLayer.Helpers
{
    /// <summary>
    /// Context of the help shown for the currently open window.
    /// </summary>
    public static class HelpProvider
    {
        public static bool OnlineHelp { get; set; }

        public static string ModuleCode { get; set; }

        public static string ProductLine { get; set; }

        public static string ModuleVersion { get; set; }

        public static string Helpfile { get; set; }
    }
}
