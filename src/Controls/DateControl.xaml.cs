using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Free start and end dates; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class DateControl : UserControl
    {
        public DateControl()
        {
            InitializeComponent();
        }
    }
}
