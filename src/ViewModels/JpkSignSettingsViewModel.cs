/*
 * Backs the signing certificate store settings. The constructor reads the store location and name
 * from JpkSettingsService and lists every member of both enums for the dialog's choices. Validate
 * checks the chosen store by opening it, and Save writes both values back and persists them. Save
 * does not validate, so the caller decides whether to call Validate first.
 */
using DevExpress.Xpf.Core;
using PrilaDex.JPK.ApplicationLayer.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    /// <summary>
    /// Backs the dialog for the certificate store used for signing.
    /// </summary>
    public class JpkSignSettingsViewModel : ViewModelBase
    {
        private JpkSettingsService jpkSettingsService;
        private StoreLocation storeLocation;
        private StoreName storeName;

        public JpkSignSettingsViewModel(JpkSettingsService jpkSettingsService)
        {
            this.jpkSettingsService = jpkSettingsService;
            storeLocation = jpkSettingsService.SignStoreLocation;
            storeName = jpkSettingsService.SignStoreName;
            // Enum.GetValues returns every member of the enum, so the lists offer all store
            // locations and names, not only the ones in use.
            StoreLocations = Enum.GetValues(typeof(StoreLocation)).Cast<StoreLocation>().ToList();
            StoreNames = Enum.GetValues(typeof(StoreName)).Cast<StoreName>().ToList();
        }

        public List<StoreLocation> StoreLocations { get; private set; }

        public List<StoreName> StoreNames { get; private set; }

        public StoreLocation StoreLocation
        {
            get { return storeLocation; }
            set { SetProperty(ref storeLocation, value, () => StoreLocation); }
        }

        public StoreName StoreName
        {
            get { return storeName; }
            set { SetProperty(ref storeName, value, () => StoreName); }
        }

        /// <summary>
        /// The chosen store must already exist; it is opened read-only to check.
        /// </summary>
        public bool Validate()
        {
            try
            {
                using (X509Store store = new X509Store(storeName, storeLocation))
                {
                    // OpenExistingOnly makes a missing store throw CryptographicException instead
                    // of being created, and ReadOnly keeps the check from changing anything. The
                    // using block closes the store again before true is returned.
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                }
                return true;
            }
            catch (CryptographicException)
            {
                DXMessageBox.Show("Nie można otworzyć wybranego magazynu certyfikatów", "Jednolity Plik Kontrolny", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        public void Save()
        {
            // Both values are assigned before the single Save call, so they are persisted
            // together.
            jpkSettingsService.SignStoreLocation = storeLocation;
            jpkSettingsService.SignStoreName = storeName;
            jpkSettingsService.Save();
        }
    }
}
