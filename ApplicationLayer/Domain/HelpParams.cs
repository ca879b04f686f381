namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public class HelpParams
    {
        public string ModuleCode { get; set; }

        public string ProductLine { get; set; }

        public string VersionString { get; set; }
    }
}
