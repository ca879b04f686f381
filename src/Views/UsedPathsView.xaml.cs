/*
 * Code-behind whose Save and Cancel buttons close the hosting window by setting its dialog result
 * to true or false.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Views
{
    public partial class UsedPathsView : UserControl
    {
        public UsedPathsView()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            OnDialogResultSet(false);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            OnDialogResultSet(true);
        }

        void OnDialogResultSet(bool? result)
        {
            // Setting DialogResult closes the window. WPF throws if the window was not opened with
            // ShowDialog, and GetWindow returns null when the control is not hosted in a window.
            Window.GetWindow(this).DialogResult = result;
        }
    }
}
