using System;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    public class SelectDeclarationEventArgs : EventArgs
    {
        public int DeclarationId { get; set; }

        public string DeclarationName { get; set; }
    }
}
