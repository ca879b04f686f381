using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Correction flag with the report sequence number; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class CorrectionSequenceControl : UserControl
    {
        public CorrectionSequenceControl()
        {
            InitializeComponent();
        }
    }
}
