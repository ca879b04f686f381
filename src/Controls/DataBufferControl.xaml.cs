using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Controls
{
    /// <summary>
    /// Flag for including buffer data; binds to JpkParamsViewModel through the inherited DataContext.
    /// </summary>
    public partial class DataBufferControl : UserControl
    {
        public DataBufferControl()
        {
            InitializeComponent();
        }
    }
}
