namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// What the host passes to the parameters window.
    /// </summary>
    public class JpkParamsViewArgs
    {
        public ReportType type;
        public DatePeriod period;
        public string path;
        public ReportTypeToShow show;
        public HelpParams helpParams;
        public string systemName;
    }
}
