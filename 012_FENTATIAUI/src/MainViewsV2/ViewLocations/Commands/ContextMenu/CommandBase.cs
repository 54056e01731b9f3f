/*
 * Abstract ICommand base that hooks a view model's PropertyChanged to a subclass handler and
 * exposes the Installation and ContextHelper singletons through static properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public abstract class CommandBase : ICommand {
		protected abstract void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e);

		protected static Installation CurrInstallation {
			get {
				return Installation.GetInstance();
			}
		}
		protected static ContextHelper Context {
			get {
				return ContextHelper.GetInstance();
			}
		}

		/// <summary>
		/// Starts with an empty handler, so OnCanExecuteChanged can raise it before anyone
		/// subscribes.
		/// </summary>
		public event EventHandler CanExecuteChanged = delegate { };

		/// <summary>
		/// The subscription happens in the base constructor, before any subclass constructor body
		/// runs.
		/// </summary>
		protected CommandBase(INotifyPropertyChanged viewModel) {

			viewModel.PropertyChanged += OnViewModelPropertyChanged;
		}

		protected void OnCanExecuteChanged(EventArgs e) {
			CanExecuteChanged?.Invoke(this, e);
		}

		public abstract bool CanExecute(object parameter);
		public abstract void Execute(object parameter);
	}
}
