using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Bank account number chosen from the list or typed in; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class BankAccountNumberControl : UserControl
    {
        public BankAccountNumberControl()
        {
            InitializeComponent();
        }
    }
}
