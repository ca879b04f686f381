/*
 * Lets the user complete authorization data in a modal dialog, prefilled from a process-wide
 * memory cache keyed by the data's identifying fields. CompleteAuthorizationData looks up a cached
 * entry, falls back to data built from the caller's object, shows the form, and on confirmation
 * validates the edited data, writes it back to the caller and caches it for the next call. The
 * nullable result separates success (true), a declined or failed attempt (false) and a cancel from
 * the error prompt (null).
 */
using PrilaDex.JPK.ApplicationLayer.Helpers;
using PrilaDex.JPK.ApplicationLayer.Interface;
using PrilaDex.JPK.ApplicationLayer.Upload;
using PrilaDex.JPK.ViewLayer.Forms;
using System;

namespace PrilaDex.JPK.ViewLayer.Services
{
    public class AuthorizationDataProvider : IAuthorizationDataProvider
    {
        public bool? CompleteAuthorizationData(string purpose, IAuthorizationData authorizationData)
        {
            #region PRECONDITIONS

            if (authorizationData == null)
            {
                throw new ArgumentNullException(nameof(authorizationData));
            }

            #endregion PRECONDITIONS

            // pobranie danych autoryzacyjnych z pamięci podręcznej
            IAuthorizationData cachedData = AuthorizationDataProvider.GetAuthorizationDataFromCache(authorizationData);
            // A cache miss, for example on the first call for a given identity, starts the form
            // from the caller's own values.
            if (cachedData == null)
            {
                cachedData = new AuthorizationData(authorizationData);
            }

            AuthorizationDataForm form = new AuthorizationDataForm(cachedData);

            if (authorizationData.HasDataFromDeclaration == true)
            {
                form.DisableJpkPart();
            }

            if (string.IsNullOrEmpty(purpose) == false)
            {
                form.Text = $"Dane autoryzujące dla \"{purpose}\"";
            }

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Validate runs before Update, so a failing check leaves both the caller's
                    // object and the cache untouched and lands in the catch.
                    form.AuthorizationData.Validate();
                    authorizationData.Update(form.AuthorizationData);
                    AuthorizationDataProvider.AddAuthorizationDataIntoCache(form.AuthorizationData);
                    return true;
                }
                catch (Exception e)
                {
                    System.Windows.MessageBoxResult result = System.Windows.MessageBoxResult.None;
                    DispatchService.Invoke(() => { result = DevExpress.Xpf.Core.DXMessageBox.Show(string.Format(Resources.IncorrectAuthorizationDataMessage, e.Message), Resources.IncorrectAuthorizationDataTitle, System.Windows.MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Exclamation, System.Windows.MessageBoxResult.Cancel); });
                    // Yes returns false and Cancel returns null, while No falls through to the
                    // final false, as does a dialog not closed with OK.
                    if (result == System.Windows.MessageBoxResult.Yes)
                    {
                        return false;
                    }
                    if (result == System.Windows.MessageBoxResult.Cancel)
                    {
                        return null;
                    }
                }
            }

            return false;
        }

        #region PRIVATE HELPERS

        /// <summary>
        /// Pobranie klucza w pamięci podręcznej, pod którym dane autoryzacyjne powinny się znajdować
        /// </summary>
        private static string GetAuthorizationDataCacheKey(IAuthorizationData data)
        {
            // Example: identifier type T, identifier "123", first name "F" and last name "L" give
            // the key "T|123|F|L"; a null part becomes an empty segment.
            return string.Join("|", new string[] { data.IdentifierType.ToString(), data.Identifier, data.FirstName, data.LastName });
        }

        private static IAuthorizationData GetAuthorizationDataFromCache(IAuthorizationData data)
        {
            string key = GetAuthorizationDataCacheKey(data);
            if (System.Runtime.Caching.MemoryCache.Default.Contains(key))
            {
                return System.Runtime.Caching.MemoryCache.Default.Get(key) as IAuthorizationData;
            }

            return null;
        }

        private static void AddAuthorizationDataIntoCache(IAuthorizationData data)
        {
            AuthorizationData dataToChahce = new AuthorizationData(data);

            // The key comes from the edited data, so if the user changed an identifying field the
            // entry is stored under the new key and is found later only for data with those
            // values.
            string key = GetAuthorizationDataCacheKey(dataToChahce);
            if (System.Runtime.Caching.MemoryCache.Default.Contains(key))
            {
                System.Runtime.Caching.MemoryCache.Default[key] = dataToChahce;
            }
            else
            {
                // A default CacheItemPolicy sets no expiration, so the entry stays until it is
                // replaced or evicted by the cache.
                System.Runtime.Caching.MemoryCache.Default.Add(key, dataToChahce, new System.Runtime.Caching.CacheItemPolicy());
            }
        }

        #endregion PRIVATE HELPERS
    }
}
