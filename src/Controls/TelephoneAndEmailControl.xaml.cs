using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Contact telephone and e-mail; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class TelephoneAndEmailControl : UserControl
    {
        public TelephoneAndEmailControl()
        {
            InitializeComponent();
        }
    }
}
