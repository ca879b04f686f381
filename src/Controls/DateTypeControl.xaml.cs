using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Choice of the invoice date type; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class DateTypeControl : UserControl
    {
        public DateTypeControl()
        {
            InitializeComponent();
        }
    }
}
