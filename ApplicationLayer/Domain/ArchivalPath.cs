namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public class ArchivalPath
    {
        public string Path { get; set; }
    }
}
