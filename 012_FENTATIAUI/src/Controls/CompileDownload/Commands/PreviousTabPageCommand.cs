/*
 * Command that moves the compile/download view back from the download tab to the compile tab. It
 * is enabled only when TabDownloadSelected is true and TabCompileSelected is false. It raises
 * CanExecuteChanged on the UI dispatcher whenever IsWorking or either tab-selection property
 * changes, so bound controls update their state.
 */
namespace FENTATIA.UI.Controls.CompileDownload.Commands
{
	#region Using Directives

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Management.ConfigurationCompile;


	#endregion Using Directives

	public class PreviousTabPageCommand : ICommand
	{
		#region Private Members
		private readonly UcCompileDownloadViewModel _compileDownloadViewModel;

		private readonly Dispatcher _dispatcher;
		#endregion Private Members

		#region Public Members
		#region Events
		public event EventHandler CanExecuteChanged;
		#endregion Events

		#region Constructors
		public PreviousTabPageCommand(UcCompileDownloadViewModel compileManagerViewModel)
		{
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
			_compileDownloadViewModel = compileManagerViewModel;
			_compileDownloadViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
		}
		#endregion Constructors
		#endregion Public Members

		#region Protected Members
		#region Properties
		protected Dispatcher Dispatcher
		{
			get { return _dispatcher; }
		}
		#endregion Properties
		#endregion Protected Members

		#region Methods

		public bool CanExecute(object parameter)
		{
			if (_compileDownloadViewModel == null)
				return false;
			// The compile-tab check comes first, so the command is disabled when both flags are
			// true. Example: TabCompileSelected false and TabDownloadSelected true gives true;
			// both true gives false.
			if (_compileDownloadViewModel.TabCompileSelected)
				return false;
			
			return _compileDownloadViewModel.TabDownloadSelected;
		}

		public void Execute(object parameter)
		{
			// SwitchToCompile runs before Activated is set to true on the view model.
			_compileDownloadViewModel.SwitchToCompile();
			_compileDownloadViewModel.Activated = true;
		}

		private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The names are compared exactly; a change raised under any other name does not
			// refresh the command.
			if (e.PropertyName.Equals("IsWorking")|| e.PropertyName.Equals("TabCompileSelected")|| e.PropertyName.Equals("TabDownloadSelected"))
			{
				Dispatcher.InvokeIfRequired(() =>
				{
					CanExecuteChanged?.Invoke(this,new EventArgs());
				}, DispatcherPriority.Normal);
			}
		}
		#endregion Methods

		#region Properties

		private ConfigurationCompileManager CompileManager => ConfigurationCompileManager.Instance;

		#endregion Properties
	}
}
