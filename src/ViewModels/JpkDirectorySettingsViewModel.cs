using DevExpress.Xpf.Core;
using PrilaDex.JPK.ApplicationLayer.Domain;
using System.IO;
using System.Windows;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    /// <summary>
    /// Backs the dialog for the folder that JPK files are written to.
    /// </summary>
    public class JpkDirectorySettingsViewModel : ViewModelBase
    {
        public JpkSettingsService jpkSettingsService;
        private string jpkDirectoryPath;

        public JpkDirectorySettingsViewModel(JpkSettingsService jpkSettingsService)
        {
            this.jpkSettingsService = jpkSettingsService;
            jpkDirectoryPath = jpkSettingsService.JpkDirectoryPath;
        }

        public string JpkDirectoryPath
        {
            get { return jpkDirectoryPath; }
            set { SetProperty(ref jpkDirectoryPath, value, () => JpkDirectoryPath); }
        }

        /// <summary>
        /// Shows an error box and returns false for a blank path, a path that is not rooted or a
        /// folder that does not exist.
        /// </summary>
        public bool Validate()
        {
            string error = null;
            if (string.IsNullOrWhiteSpace(jpkDirectoryPath))
            {
                error = "Lokalizacja pliku nie może być pusta";
            }
            else if (!Path.IsPathRooted(jpkDirectoryPath))
            {
                error = "Ścieżka ma niedozwolony format";
            }
            else if (!Directory.Exists(jpkDirectoryPath))
            {
                error = "Podany katalog nie istnieje";
            }

            if (error != null)
            {
                DXMessageBox.Show(error, "Jednolity Plik Kontrolny", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }

        public void Save()
        {
            jpkSettingsService.JpkDirectoryPath = jpkDirectoryPath;
            jpkSettingsService.Save();
        }
    }
}
