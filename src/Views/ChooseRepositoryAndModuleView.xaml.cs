/*
 * Hosts a user control whose view model is kept in its DataContext. The constructor sets the
 * DevExpress theme before loading the XAML.
 */
using DevExpress.Xpf.Core;
using PrilaDex.JPK.ViewLayer.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for ChooseRepositoryAndModuleView.xaml
    /// </summary>
    public partial class ChooseRepositoryAndModuleView : UserControl
    {
        public ChooseRepositoryAndModuleView()
        {
            // ApplicationThemeName is application-wide, so this changes the theme for every
            // window, not only this control.
            ThemeManager.ApplicationThemeName = "Office2013LightGray";
            InitializeComponent();
        }

        public ChooseRepositoryAndModuleViewModel ViewModel
        {
            // Uses "as", so this returns null when DataContext is unset or holds another type.
            get { return this.DataContext as ChooseRepositoryAndModuleViewModel; }
            set { this.DataContext = value; }
        }
    }
}
