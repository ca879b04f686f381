using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Correction flag; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class CorrectionControl : UserControl
    {
        public CorrectionControl()
        {
            InitializeComponent();
        }
    }
}
