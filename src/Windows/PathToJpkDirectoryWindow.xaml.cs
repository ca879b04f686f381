/*
 * Window for choosing the report directory, bound to a JpkDirectorySettingsViewModel through its
 * DataContext. Save runs validation first and, if it passes, saves, returns true as the dialog
 * result and closes. The used-paths button opens a modal child window whose view model is built
 * from a JpkArchivalPathSettings over the same settings service the directory view model holds.
 */
using DevExpress.Xpf.Core;
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ViewLayer.ViewModels;
using PrilaDex.JPK.ViewLayer.Views;
using System.Windows;

namespace PrilaDex.JPK.ViewLayer.Windows
{
    public partial class PathToJpkDirectoryWindow : DXWindow
    {   
        public JpkDirectorySettingsViewModel ViewModel
        {
            get { return DataContext as JpkDirectorySettingsViewModel; }
        }

        public PathToJpkDirectoryWindow(JpkDirectorySettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // On failed validation nothing is saved and the window stays open.
            if (ViewModel.Validate())
            {
                ViewModel.Save();
                DialogResult = true;
                Close();
            }
        }

        private void btnUsedPaths_Click(object sender, RoutedEventArgs e)
        {
            // Shares the view model's settings service, so the listed paths come from the same
            // settings source.
            var arhivalPathSettings = new JpkArchivalPathSettings(ViewModel.jpkSettingsService);
            var usedPathsView = new UsedPathsView();
            var usedPathsViewModel = new UsedPathsViewModel(arhivalPathSettings);
            // Owner set to this keeps the child centred over and tied to this window.
            var window = new Window()
            {
                Owner = this,
                Content = usedPathsView,
                DataContext = usedPathsViewModel,
                Height = 300,
                Width = 600,
                Title = "Używane ścieżki",
                WindowStyle = WindowStyle.ToolWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // Blocks until the child closes; nothing is read back from it afterwards.
            window.ShowDialog();
        }
    }
}
