/*
 * Base for context-menu commands bound to UcLocationViewModel. It stores the view model and a
 * dispatcher, and it is enabled when the view model exists and UcLocationViewModelProperty is
 * true. It raises CanExecuteChanged on the dispatcher when the property named by
 * UcLocationViewModelPropertyName changes.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public abstract class LocationViewCommand : CommandBase {
		protected UcLocationViewModel UcLocationViewModel {
			get;
		}
		protected System.Windows.Threading.Dispatcher Dispatcher {
			get;
		}

		/// <summary>
		/// True by default, so without an override only a non-null view model decides.
		/// </summary>
		protected virtual bool UcLocationViewModelProperty {
			get {
				return true;
			}
		}

		/// <summary>
		/// Empty by default, which makes OnViewModelPropertyChanged ignore every change.
		/// </summary>
		protected virtual string UcLocationViewModelPropertyName {
			get {
				return string.Empty;
			}
		}

		public override bool CanExecute(object parameter) {
			return UcLocationViewModel != null && UcLocationViewModelProperty;
		}

		public LocationViewCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
			Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
			UcLocationViewModel = ucLocationViewModel;
		}

		protected override void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (string.IsNullOrEmpty(UcLocationViewModelPropertyName)) {
				return;
			}
			// Matched by an exact, case-sensitive string comparison.
			if (e.PropertyName.Equals(UcLocationViewModelPropertyName)) {
				Dispatcher.InvokeIfRequired(() => OnCanExecuteChanged(new EventArgs()), DispatcherPriority.Normal);
			}
		}
	}
}
