using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.ProjectItems.Components.SlotMap
{
	/// <summary>
	/// Interaction logic for SlotMapUc.xaml
	/// </summary>
	public partial class SlotMapUc : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SlotMapUc"/> class.
		/// </summary>
		public SlotMapUc()
		{
			// Loads the slot map layout defined in XAML.
			InitializeComponent();			
		}		
	}
}
