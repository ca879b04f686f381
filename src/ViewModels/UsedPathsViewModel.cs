/*
 * Exposes the stored archival paths for editing and a save command that writes them back through
 * the settings object passed in.
 */
using PrilaDex.JPK.ApplicationLayer.Domain;
using System.Collections.Generic;
using System.Windows.Input;
using DXMVVM = DevExpress.Mvvm;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    public class UsedPathsViewModel : ViewModelBase
    {
        #region FIELDS

        private IArchivalPathSettings usedPaths;
        private bool buttonsVisibility;
        private DXMVVM.DelegateCommand saveCommand;
        
        #endregion FIELDS

        #region CONSTRUCTORS

        public UsedPathsViewModel(IArchivalPathSettings usedPaths)
        {
            this.usedPaths = usedPaths;
            this.buttonsVisibility = true;
            this.saveCommand = new DXMVVM.DelegateCommand(SaveExecuted, CanExecuteSave);
        }

        #endregion CONSTRUCTORS

        #region PROPERTIES

        public List<ArchivalPath> UsedPathsList
        {
            get
            {
                // Reads and writes go straight to the settings object, with no change
                // notification.
                return usedPaths.ArchivalPathList;
            }
            set
            {
                usedPaths.ArchivalPathList = value;
            }
        }

        public bool ButtonsVisibility
        {
            get
            {
                return buttonsVisibility;
            }
            set
            {
                // No PropertyChanged is raised, so a bound view does not see later changes.
                this.buttonsVisibility = value;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return this.saveCommand;
            }
        }

        #endregion PROPERTIES

        #region METHODS

        private void SaveExecuted()
        {
            // Persisting is left entirely to the settings object's Save.
            this.usedPaths.Save();
        }

        private bool CanExecuteSave()
        {
            // Always true, so the command is always enabled.
            return true;
        }

        #endregion METHODS
    }
}
