using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// The contents of the settings file that JpkSettingsService reads and writes.
    /// </summary>
    public class JpkSettings
    {
        public string JpkDirectoryPath { get; set; }

        public List<ArchivalPath> ArchivalPaths { get; set; } = new List<ArchivalPath>();

        public StoreLocation SignStoreLocation { get; set; } = StoreLocation.CurrentUser;

        public StoreName SignStoreName { get; set; } = StoreName.My;
    }
}
