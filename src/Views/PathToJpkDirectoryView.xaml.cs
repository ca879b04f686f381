/*
 * A code-behind whose only work is loading the XAML-defined content.
 */
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Views
{
    public partial class PathToJpkDirectoryView : UserControl
    {
        public PathToJpkDirectoryView()
        {
            InitializeComponent();
        }
    }
}
