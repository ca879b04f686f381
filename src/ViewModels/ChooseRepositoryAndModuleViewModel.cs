/*
 * Holds the user's choice of a repository and a module, each picked from a list whose first entry
 * is the placeholder anyValue. Choosing that placeholder stores an empty string, so an empty
 * Repository or Module stands for no particular choice. Both constructors put the placeholder
 * ahead of any supplied names and start with both selections empty. The setters raise change
 * notifications by property name.
 */
using System.Collections.Generic;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    public class ChooseRepositoryAndModuleViewModel : ViewModelBase
    {
        string repository;
        List<string> repositories;
        string module;
        List<string> modules;

        /// <summary>
        /// Both lists hold only the placeholder, so the only choice offered is anyValue.
        /// </summary>
        public ChooseRepositoryAndModuleViewModel()
        {
            modules = new List<string>();
            modules.Add(anyValue);

            repositories = new List<string>();
            repositories.Add(anyValue);

            repository = module = string.Empty;
        }

        /// <summary>
        /// The placeholder is added before the supplied names so it stays first. A null argument
        /// makes AddRange throw ArgumentNullException.
        /// </summary>
        public ChooseRepositoryAndModuleViewModel(IEnumerable<string> modules, IEnumerable<string> repositories)
        {
            this.modules = new List<string>();
            this.modules.Add(anyValue);
            this.modules.AddRange(modules);

            this.repositories = new List<string>();
            this.repositories.Add(anyValue);
            this.repositories.AddRange(repositories);

            repository = module = string.Empty;
        }

        public string Repository
        {
            get
            {
                return repository;
            }
            set
            {
                // The check compares the incoming value, not the stored one. If repository is ""
                // and the placeholder is set, "" != anyValue passes, so "" is stored again and a
                // notification still fires.
                if (repository != value)
                {
                    repository = (value == anyValue ? string.Empty : value);
                    OnPropertyChanged("Repository");
                }
            }
        }
        public List<string> Repositories
        {
            get
            {
                return repositories;
            }
            set
            {
                if (repositories != value)
                {
                    // A replacement list is stored as given, so it lacks the placeholder unless
                    // the caller includes it.
                    repositories = value;
                    OnPropertyChanged("Repositories");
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
                    // Same placeholder mapping as Repository: selecting anyValue leaves module
                    // empty.
                    module = (value == anyValue ? string.Empty : value);
                    OnPropertyChanged("Module");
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
                if (modules != value)
                {
                    modules = value;
                    OnPropertyChanged("Modules");
                }
            }
        }

        /// <summary>
        /// Always returns true, so nothing here blocks saving.
        /// </summary>
        public bool CanSave()
        {
            return true;
        }

        /// <summary>
        /// Static, so it is initialized before either instance constructor uses it.
        /// </summary>
        static string anyValue = "-- dowolny --";

    }
}
