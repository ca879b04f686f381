using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PrilaDex.JPK.ViewLayer.ViewModels;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Multi-select of warehouses. ListBox.SelectedItems cannot be bound, so the selection is
    /// copied by hand: restored from SelectedInventories on load, and written back as a new list
    /// on every change.
    /// </summary>
    public partial class InventoryControl : UserControl
    {
        /// <summary>
        /// Set while the restored selection is applied, so those changes are not written back.
        /// </summary>
        private bool restoringSelection;

        public InventoryControl()
        {
            InitializeComponent();
            Loaded += InventoryControl_Loaded;
        }

        private void InventoryControl_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as JpkParamsViewModel;
            if (viewModel == null || viewModel.SelectedInventories == null)
            {
                return;
            }

            restoringSelection = true;
            try
            {
                lbInventories.SelectedItems.Clear();
                foreach (var item in viewModel.SelectedInventories)
                {
                    if (lbInventories.Items.Contains(item))
                    {
                        lbInventories.SelectedItems.Add(item);
                    }
                }
            }
            finally
            {
                restoringSelection = false;
            }
        }

        private void lbInventories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as JpkParamsViewModel;
            if (restoringSelection || viewModel == null)
            {
                return;
            }

            // A new list each time, so the view model's reference check sees a change.
            viewModel.SelectedInventories = lbInventories.SelectedItems.Cast<object>().ToList();
        }
    }
}
