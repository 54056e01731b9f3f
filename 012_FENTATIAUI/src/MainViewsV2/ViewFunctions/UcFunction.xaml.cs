namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
	using System.Windows.Controls;
	using LiveDataControls;

	/// <summary>
	/// Interaction logic for UcFunction.xaml
	/// </summary>
	public partial class UcFunction : LiveDataViewBase
	{
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public UcFunction()
		{
			// Builds the filter bar, grid and context menu from the XAML. ViewModel reads the
			// DataContext of GridModuleSubnetPanels, so it is null before a UcFunctionViewModel is
			// set there.
			this.InitializeComponent();
		}

		/// <summary>
		/// Gets the ViewModel for this view
		/// </summary>
		public UcFunctionViewModel ViewModel => this.GridModuleSubnetPanels.DataContext as UcFunctionViewModel;

		#endregion
	}
}
