using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.DetailFunction
{
	/// <summary>
	/// Interaction logic for LinkedSignalUc.xaml
	/// </summary>
	public partial class LinkedSignalUc : UserControl
	{
		/// <summary>
		/// Code-behind for the linked-signal view. It has no logic of its own.
		/// </summary>
		public LinkedSignalUc()
		{
			InitializeComponent();
		}

	}
}
