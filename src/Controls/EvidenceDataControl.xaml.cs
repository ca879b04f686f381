using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Flag for including evidence data; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class EvidenceDataControl : UserControl
    {
        public EvidenceDataControl()
        {
            InitializeComponent();
        }
    }
}
