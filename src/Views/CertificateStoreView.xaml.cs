/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Views
{
    public partial class CertificateStoreView : UserControl
    {
        public CertificateStoreView()
        {
            InitializeComponent();
        }
    }
}
