/*
 * Code-behind for the message box user control; it only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;


namespace PrilaDex.JPK.ViewLayer.Views
{
    /// <summary>
    /// Interaction logic for MessageBoxView.xaml
    /// </summary>
    public partial class MessageBoxView : UserControl
    {
        public MessageBoxView()
        {
            InitializeComponent();
        }
    }
}
