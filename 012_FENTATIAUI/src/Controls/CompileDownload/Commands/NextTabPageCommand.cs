/*
 * Command that moves the compile/download view from the compile tab to the download tab. It is
 * enabled only while the view model reports TabCompileSelected. It raises CanExecuteChanged on the
 * UI dispatcher whenever IsWorking or either tab-selection property changes, so bound controls
 * update their state.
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

	public class NextTabPageCommand : ICommand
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
		public NextTabPageCommand(UcCompileDownloadViewModel compileManagerViewModel)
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

		/// <summary>
		/// Gives false for a missing view model and otherwise the compile-tab flag, so the command
		/// works only from the compile tab.
		/// </summary>
		public bool CanExecute(object parameter)
		{
		    if (_compileDownloadViewModel == null)
		    {
		        return false;
		    }

		    return _compileDownloadViewModel.TabCompileSelected;
		}

		public void Execute(object parameter)
		{
			// The view model is switched first, and only then is Activated set to true.
			_compileDownloadViewModel.SwitchToDownload();
		    _compileDownloadViewModel.Activated = true;
		}

		private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The names are compared exactly and case-sensitively; a change raised under any other
			// name does not refresh the command.
			if (e.PropertyName.Equals("IsWorking")|| e.PropertyName.Equals("TabCompileSelected")|| e.PropertyName.Equals("TabDownloadSelected"))
			{
				Dispatcher.InvokeIfRequired(() =>
				{
					CanExecuteChanged?.Invoke(this, new EventArgs());
				}, DispatcherPriority.Normal);
			}
		}
		#endregion Methods

		#region Properties

		private ConfigurationCompileManager CompileManager => ConfigurationCompileManager.Instance;

		#endregion Properties
	}
}
