/*
 * Opens a Dali diagnostic window for one module row. Execute takes that row's entry from the view
 * model's DicDaliFlags, using an empty dictionary when there is none, and resolves the row Id in
 * the Installation singleton. It opens DaliDiagnosticWindowV3 for revision 3 or lower and
 * DaliDiagnosticWindowV4 for revision 4 or higher, shown modally with the row name as title.
 * CanExecute only needs a selected item on the view model, so live data and running tasks do not
 * disable it.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainViewsV2.ViewModules.Commands.Row;
using FENTATIA.UI.Windows.DaliDiagnostic;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    public class OpenDaliDiagnosticCommand : ICommand
    {
        private readonly UcModuleViewModel _ucModuleViewModel;
        /// <summary>
        /// The row whose Id and Name Execute uses; when it is null, Execute does nothing.
        /// </summary>
        private readonly RowModuleViewModel _rowModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;
            // Live data and task state are not checked here, unlike the editing commands.
            return _ucModuleViewModel.SelectedItem != null;
        }

        public OpenDaliDiagnosticCommand(UcModuleViewModel ucModuleViewModel, RowModuleViewModel rowModuleViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucModuleViewModel = ucModuleViewModel;
            _rowModuleViewModel = rowModuleViewModel;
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
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); });
            }
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            if (_rowModuleViewModel != null)
            {
                // Starts empty so the windows always receive a dictionary, even when the row has
                // no flags entry.
                var dic = new System.Collections.Generic.Dictionary<int, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction>();
                if (_ucModuleViewModel.DicDaliFlags.ContainsKey(_rowModuleViewModel.Id))
                    dic = _ucModuleViewModel.DicDaliFlags[_rowModuleViewModel.Id];


                if (CurrInstallation[_rowModuleViewModel.Id] is Model.Interfaces.IModule module)
                {
                    // Revision.Current picks the window: for example, 3 opens the V3 window, while
                    // 4 or 5 opens the V4 one.
                    if (module.Revision.Current <= 3)
                    {
                        var window = new DaliDiagnosticWindowV3(_rowModuleViewModel.Id, dic);

                        if (_rowModuleViewModel != null)
                            window.Title = _rowModuleViewModel.Name;

                        // ShowDialog blocks until the window closes.
                        window.ShowDialog();

                    }
                    else if (module.Revision.Current >= 4)
                    {
                        var window = new DaliDiagnosticWindowV4(_rowModuleViewModel.Id, dic);

                        // Here the title depends on the view model's SelectedItem, not on the row.
                        if (_ucModuleViewModel.SelectedItem != null)
                            window.Title = _rowModuleViewModel.Name;

                        window.ShowDialog();
                    }
                }
            }
        }
    }
}
