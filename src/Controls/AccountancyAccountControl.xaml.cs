using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Accountancy account number; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class AccountancyAccountControl : UserControl
    {
        public AccountancyAccountControl()
        {
            InitializeComponent();
        }
    }
}
