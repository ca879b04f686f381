using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public class AnnounceAccountEventArgs : EventArgs
    {
        public string Account { get; set; }
    }
}
