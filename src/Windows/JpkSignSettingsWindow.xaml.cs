/*
 * Modal settings window bound to a JpkSignSettingsViewModel through DataContext. Save validates
 * through the view model and only then saves, sets DialogResult to true and closes, so a failed
 * validation leaves the window open.
 */
using DevExpress.Xpf.Core;
using PrilaDex.JPK.ViewLayer.Views;
using PrilaDex.JPK.ViewLayer.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Windows
{
    public partial class JpkSignSettingsWindow : DXWindow
    {
        public JpkSignSettingsViewModel ViewModel
        {
            // Null when DataContext is not a JpkSignSettingsViewModel.
            get { return DataContext as JpkSignSettingsViewModel; }
        }

        public JpkSignSettingsWindow(JpkSignSettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.Validate())
            {
                ViewModel.Save();
                // WPF allows setting DialogResult only on a window opened with ShowDialog;
                // otherwise this throws.
                this.DialogResult = true;
                this.Close();
            }
        }
    }
}
