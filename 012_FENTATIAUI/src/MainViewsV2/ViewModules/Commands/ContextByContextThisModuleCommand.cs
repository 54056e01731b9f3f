/*
 * Builds a context from the module selected in the module view by calling the view model's
 * Context.CreateContextBy with the selected item's Id. CanExecute requires a selection and blocks
 * while live data is on or a task runs. The constructor subscribes to PropertyChanged so that
 * SelectedItem and IsLiveDataEnabled changes re-raise CanExecuteChanged through the dispatcher,
 * and DeregisterEvents removes that handler.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
	public class ContextByContextThisModuleCommand : ICommand
	{
		private readonly UcModuleViewModel _ucModuleViewModel;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		public event EventHandler CanExecuteChanged;

		private static Installation CurrInstallation => Installation.GetInstance();

		protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

		public bool CanExecute(object parameter)
		{
			if (_ucModuleViewModel == null) return false;

			if (CurrInstallation.IsLiveDataEnabled)
				return false;

			if (CurrInstallation.IsTaskInProgress)
				return false;

			return _ucModuleViewModel.SelectedItem != null;
		}
		public ContextByContextThisModuleCommand(UcModuleViewModel ucModuleViewModel)
		{
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
			_ucModuleViewModel = ucModuleViewModel;
			_ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
		}

        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_ucModuleViewModel.SelectedItem)) || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }
        public void Execute(object parameter)
		{
			// Execute repeats the selection check because ICommand.Execute can be called without
			// CanExecute; an Id not found in the installation makes it a no-op.
			if (_ucModuleViewModel.SelectedItem != null)
			{
				if (CurrInstallation[_ucModuleViewModel.SelectedItem.Id] != null)
				{
					// The second argument is passed as false.
					_ucModuleViewModel.Context.CreateContextBy(_ucModuleViewModel.SelectedItem.Id, false);
				}
			}
			return;
		}
	}
}
