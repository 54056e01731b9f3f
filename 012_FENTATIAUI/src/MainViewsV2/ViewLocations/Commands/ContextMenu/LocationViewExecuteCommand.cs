/*
 * Makes the view model's ExecuteCommand flag the enabling condition, and a change of the property
 * named ExecuteCommand the trigger for CanExecuteChanged.
 */
using System.Windows;
using System.Windows.Threading;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public abstract class LocationViewExecuteCommand : LocationViewCommand {
		public LocationViewExecuteCommand(UcLocationViewModel mainViewViewModel) : base(mainViewViewModel) {
		}
		protected override bool UcLocationViewModelProperty {
			get {
				return UcLocationViewModel.ExecuteCommand;
			}
		}

		/// <summary>
		/// nameof gives the plain string ExecuteCommand.
		/// </summary>
		protected override string UcLocationViewModelPropertyName {
			get {
				return nameof(UcLocationViewModel.ExecuteCommand);
			}
		}
	}
}
