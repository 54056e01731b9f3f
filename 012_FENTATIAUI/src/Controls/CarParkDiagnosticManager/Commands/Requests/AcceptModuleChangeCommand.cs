/*
 * Enables an accept action for one module row only while that row reports itself modified, and on
 * execution pushes the row's edited values through UpdateModuleDataFromVmToDb and sets its status
 * to Modified. The constructor subscribes to the row's PropertyChanged so that a change of
 * IsModuleModified re-raises CanExecuteChanged on the dispatcher. DeregisterEvents must be called
 * when the command is dropped, to undo that subscription.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core.Native;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Requests
{
	public class AcceptModuleChangeCommand : ICommand
	{
		#region Private Properties

		private readonly ModuleData _moduleData;

		#endregion

		protected System.Windows.Threading.Dispatcher Dispatcher { get; }

		public event EventHandler CanExecuteChanged;

		#region ICommand method

		public bool CanExecute(object parameter)
		{
			if (_moduleData == null)
				return false;

			// IsModuleModified is a Visibility, so only Visible enables the command; Hidden and
			// Collapsed both disable it.
			return _moduleData.IsModuleModified == Visibility.Visible;
		}

		public AcceptModuleChangeCommand(ModuleData moduleData)
		{
			Dispatcher = System.Windows.Application.Current != null
				? System.Windows.Application.Current.Dispatcher
				: System.Windows.Threading.Dispatcher.CurrentDispatcher;

			_moduleData = moduleData;
            _moduleData.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
		}

        public void DeregisterEvents()
        {
            _moduleData.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsModuleModified"))
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
        }

        public void Execute(object parameter)
		{
			_moduleData.UpdateModuleDataFromVmToDb();
			_moduleData.ModuleDataStatus = (int)ModuleDataStatusEnum.Modified;
		}

        #endregion
    }
}
