using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// The program's own settings, read from the XML file when it exists and written by Save.
    /// </summary>
    public class JpkSettingsService
    {
        private readonly string filePath;
        private readonly JpkSettings settings = new JpkSettings();

        public JpkSettingsService(string filePath)
        {
            this.filePath = filePath;
            if (File.Exists(filePath))
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    settings = (JpkSettings)new XmlSerializer(typeof(JpkSettings)).Deserialize(stream);
                }
            }
        }

        public string JpkDirectoryPath
        {
            get => settings.JpkDirectoryPath;
            set => settings.JpkDirectoryPath = value;
        }

        public List<ArchivalPath> ArchivalPaths
        {
            get => settings.ArchivalPaths;
            set => settings.ArchivalPaths = value;
        }

        public StoreLocation SignStoreLocation
        {
            get => settings.SignStoreLocation;
            set => settings.SignStoreLocation = value;
        }

        public StoreName SignStoreName
        {
            get => settings.SignStoreName;
            set => settings.SignStoreName = value;
        }

        public void Save()
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            using (FileStream stream = File.Create(filePath))
            {
                new XmlSerializer(typeof(JpkSettings)).Serialize(stream, settings);
            }
        }
    }
}
