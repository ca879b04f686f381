using System.Windows;
using System.Windows.Controls;
using PrilaDex.JPK.ViewLayer.ViewModels;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Declaration data flag, the chosen declaration's name and a button to choose one. The
    /// choice comes back through the attendant's DeclarationSelected event, which the view model
    /// handles.
    /// </summary>
    public partial class SelectDeclarationControl : UserControl
    {
        private readonly JpkParamsViewModel viewModel;

        public SelectDeclarationControl(JpkParamsViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();
        }

        private void btnSelectDeclaration_Click(object sender, RoutedEventArgs e)
        {
            viewModel.ParametersAttendant.SelectDeclaration(viewModel.StartDate, viewModel.SelectedReportType.Key);
        }
    }
}
