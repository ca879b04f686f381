using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Single period picker; the window rebuilds its layout when cbeStartPeriod changes.
    /// </summary>
    public partial class DatePeriodControl : UserControl
    {
        public DatePeriodControl()
        {
            InitializeComponent();
        }
    }
}
