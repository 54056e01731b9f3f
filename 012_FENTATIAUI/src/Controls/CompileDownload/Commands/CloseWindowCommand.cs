/*
 * Command that closes the compile/download view. Execute aborts a compile and a download that are
 * in progress, through the view model's own abort commands, and then sets IsDone on the view
 * model. The command listens to the view model's PropertyChanged; when IsWorking changes, it
 * raises CanExecuteChanged through the UI dispatcher so bound controls query it again.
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

	public class CloseWindowCommand : ICommand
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
		/// <summary>
		/// The view model is dereferenced to subscribe, so a null argument throws here. A
		/// constructed command therefore holds a non-null view model, and CanExecute returns true.
		/// </summary>
		public CloseWindowCommand(UcCompileDownloadViewModel compileManagerViewModel)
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
			return _compileDownloadViewModel != null;
		}

		public void Execute(object parameter)
		{
			// Each abort runs only when its part is working and its abort command allows it. The
			// two checks are independent, so one call can abort both a compile and a download.
			if (_compileDownloadViewModel.CompileVm.IsWorking && _compileDownloadViewModel.AbortCompile.CanExecute(null))
			{
				_compileDownloadViewModel.AbortCompile.Execute(null);
			}

			if (_compileDownloadViewModel.DownloadVm.IsWorking && _compileDownloadViewModel.AbortDownload.CanExecute(null))
			{
				_compileDownloadViewModel.AbortDownload.Execute(null);
			}

			// Set whether or not anything was aborted.
			_compileDownloadViewModel.IsDone = true;
		}

		private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("IsWorking"))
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
