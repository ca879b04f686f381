/*
 * Code-behind that exposes the DataContext as a typed view model and applies an application theme
 * before building the XAML layout.
 */
using DevExpress.Xpf.Core;
using PrilaDex.JPK.ViewLayer.ViewModels;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Views
{
    public partial class SetRepositoryAndModuleView : UserControl
    {
        public SetRepositoryAndModuleViewModel ViewModel
        {
            get
            {
                // The as cast yields null when DataContext holds any other type.
                return this.DataContext as SetRepositoryAndModuleViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        public SetRepositoryAndModuleView()
        {
            // This sets the theme for the whole application, not just this view, and runs before
            // InitializeComponent creates the controls.
            ThemeManager.ApplicationThemeName = "Office2013LightGray";
            InitializeComponent();
        }
    }
}
