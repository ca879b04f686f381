/*
 * Backs a message dialog: it holds the text, a checkbox state and an icon kind, and offers OK and
 * Cancel commands that a DevExpress dialog service can show as buttons. The icon kind is fixed at
 * construction. ShowError and ShowWarning are computed from it on each read and never raise change
 * notifications.
 */
using DevExpress.Mvvm;
using System.Collections.Generic;
using System.Windows;

namespace PrilaDex.JPK.ViewLayer.ViewModels
{
    public class MessageBoxViewModel : ViewModelBase
    {
        #region Properties

        MessageBoxImage image;
        bool isChecked;
        string message;
        Visibility showError;
        Visibility showWarning;

        public bool IsChecked
        {
            get { return isChecked; }
            set { SetProperty(ref isChecked, value, () => IsChecked); }
        }

        public string Message
        {
            get { return message; }
            set { SetProperty(ref message, value, () => Message); }
        }

        public Visibility ShowError
        {
            get
            {
                // Only Error shows this element. Any other kind, such as Information, collapses
                // both ShowError and ShowWarning.
                return image == MessageBoxImage.Error ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility ShowWarning
        {
            get
            {
                return image == MessageBoxImage.Warning ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public int MyProperty { get; set; }

        #endregion Properties

        #region Dialog commands

        public List<UICommand> DialogCommands { get; private set; }
        protected UICommand OKUICommand { get; private set; }
        protected UICommand CancelUICommand { get; private set; }

        #endregion Dialog commands

        #region Contructors

        /// <summary>
        /// Without an explicit image the dialog is treated as an error.
        /// </summary>
        public MessageBoxViewModel(string message) : this(message, MessageBoxImage.Error)
        {
        }

        public MessageBoxViewModel(string message, MessageBoxImage image)
        {
            this.image = image;
            Message = message;
            DialogCommands = new List<UICommand>();
            // Id carries a MessageBoxResult, so the caller can tell which button closed the
            // dialog. IsDefault marks OK as the default button.
            OKUICommand = new UICommand
            {
                Caption = "OK",
                IsDefault = true,
                Id = MessageBoxResult.OK
            };

            // IsCancel makes this the cancel button of the dialog.
            CancelUICommand = new UICommand
            {
                Caption = "Anuluj",
                IsCancel = true,
                IsDefault = false,
                Id = MessageBoxResult.Cancel
            };
            // The order added here is the order the buttons appear: OK, then Cancel.
            DialogCommands.Add(OKUICommand);
            DialogCommands.Add(CancelUICommand);

        }

        #endregion


    }
}
