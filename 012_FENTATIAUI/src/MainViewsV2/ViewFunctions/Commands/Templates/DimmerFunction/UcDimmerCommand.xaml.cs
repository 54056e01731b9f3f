using System.Windows.Controls;
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DimmerFunction {
	/// <summary>
	/// Provides an own UserControl for the dimmer function, based on the view
	/// model <see cref="UcDimmerCommandViewModel"/>.
	/// </summary>
	public partial class UcDimmerCommand : UserControl {
		/// <summary>
		/// Initializes a new instance of type <see cref="UcDimmerCommand"/>.
		/// </summary>
		public UcDimmerCommand() {
			// Loads the layout from the XAML file. Named elements cannot be used before this call.
			this.InitializeComponent();
		}
	}
}
