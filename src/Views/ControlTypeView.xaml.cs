using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.JPK.ViewLayer.Views
{
	/// <summary>
	/// Interaction logic for ControlTypeView.xaml
	/// </summary>
	public partial class ControlTypeView : UserControl
	{
		public ControlTypeView()
		{
			// Constructor only loads the markup and has no logic of its own.
			InitializeComponent();
		}
	}
}
