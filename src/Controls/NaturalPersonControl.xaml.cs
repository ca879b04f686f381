using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Read-only natural person data of the subject; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class NaturalPersonControl : UserControl
    {
        public NaturalPersonControl()
        {
            InitializeComponent();
        }
    }
}
