using System.Collections.Generic;

namespace PrilaDex.JPK.ApplicationLayer.Domain
{
    /// <summary>
    /// The archival paths kept in the program's settings file.
    /// </summary>
    public class JpkArchivalPathSettings : IArchivalPathSettings
    {
        private readonly JpkSettingsService settingsService;

        public JpkArchivalPathSettings(JpkSettingsService settingsService)
        {
            this.settingsService = settingsService;
        }

        public List<ArchivalPath> ArchivalPathList
        {
            get => settingsService.ArchivalPaths;
            set => settingsService.ArchivalPaths = value;
        }

        public void Save()
        {
            settingsService.Save();
        }
    }
}
