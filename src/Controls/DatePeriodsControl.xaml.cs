using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Start and end period pickers; the window rebuilds its layout when cbeStartPeriod changes.
    /// </summary>
    public partial class DatePeriodsControl : UserControl
    {
        public DatePeriodsControl()
        {
            InitializeComponent();
        }
    }
}
