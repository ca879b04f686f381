/*
 * Holds the repository and module chosen in a form, offering a fixed list of four module codes and
 * refusing to save until both are filled in.
 */
using System.Collections.Generic;
using System.Windows;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    public class SetRepositoryAndModuleViewModel : ViewModelBase
    {
        #region FIELDS

        private string repository;
        private string module;
        private List<string> modules;

        #endregion FIELDS

        #region CONSTRUCTOR

        public SetRepositoryAndModuleViewModel()
        {
            // The codes are added in this order, which is the order the list exposes.
            modules = new List<string>();
            modules.Add("HM");
            modules.Add("FK");
            modules.Add("MKP");
            modules.Add("KD");
        }

        #endregion CONSTRUCTOR

        #region PROPERTIES

        public string Repository
        {
            get
            {
                return repository;
            }
            set
            {
                // Setters raise PropertyChanged only when the value actually changes, here by
                // ordinal string comparison.
                if (repository != value)
                {
                    repository = value;
                    OnPropertyChanged(nameof(Repository));
                }
            }
        }

        public string Module
        {
            get
            {
                return module;
            }
            set
            {
                if (module != value)
                {
                    module = value;
                    OnPropertyChanged(nameof(Module));
                }
            }
        }

        public List<string> Modules
        {
            get
            {
                return modules;
            }
            set
            {
                // Only replacing the whole list raises a notification; adding to or removing from
                // the returned list does not.
                if (modules != value)
                {
                    modules = value;
                    OnPropertyChanged(nameof(Modules));
                }
            }
        }

        #endregion PROPERTIES

        #region METHODS

        public bool CanSave()
        {
            // Null and empty both count as missing, while a value of only spaces passes.
            if (string.IsNullOrEmpty(Repository) || string.IsNullOrEmpty(Module))
            {
                // The message box blocks until dismissed, and the caller gets false afterwards.
                MessageBox.Show("Wszystkie pola są wymagane.", "Błąd", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return false;
            }

            return true;
        }

        #endregion METHODS
    }
}
