/*
 * Provides a WPF command that moves the selected module row one place up by swapping its Ordinal
 * with the row holding the next lower Ordinal. The swap is applied to both row view models and
 * then copied to the matching IModule objects in the Installation. The list view is refreshed
 * afterwards. CanExecute requires only a selected row, and selection and live-data changes
 * re-raise CanExecuteChanged through the dispatcher.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    /// <summary>
    ///  Command to MoveModuleUpCommand
    /// </summary>
    public class MoveModuleUpCommand : ICommand
    {
        readonly UcModuleViewModel _ucModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
        
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;
            return _ucModuleViewModel.SelectedItem != null;
        }

        public MoveModuleUpCommand(UcModuleViewModel ucModuleViewModel)
        {
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        /// <summary>
        /// Deregistrazione eventi
        /// </summary>
        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            if (_ucModuleViewModel.SelectedItem != null)
            {
                var id = _ucModuleViewModel.SelectedItem.Id;
                var ordinale = _ucModuleViewModel.SelectedItem.Ordinal;

                // Looked up before the swap and updated at the end from the row's new Ordinal.
                var selectedModule = CurrInstallation[id];

                // Keeps rows with a strictly smaller Ordinal, nearest first after the descending
                // sort. For example, ordinals 1, 3, 7 with 7 selected give [3, 1], so 7 and 3
                // swap. Rows sharing the selected Ordinal are skipped: with 2, 5, 5 and one 5
                // selected, the swap is with 2.
                var list = _ucModuleViewModel.InstallationModuleListDataSource.OrderByDescending(t => t.Ordinal).Where(t => t.Ordinal < ordinale).ToList();
                // An empty list means the row is already first; nothing changes and the view is
                // not refreshed.
                if (list.Count > 0)
                {
                    var moduleTosScambio = list[0];

                    if (moduleTosScambio != null)
                    {
                        // Saved because the neighbour's Ordinal is overwritten on the next line.
                        var ordinaleBackup = moduleTosScambio.Ordinal;

                        moduleTosScambio.Ordinal = ordinale;
                        _ucModuleViewModel.SelectedItem.Ordinal = ordinaleBackup;

                        var element = CurrInstallation[moduleTosScambio.Id];
                        // Only elements that implement IModule carry the Ordinal into the model.
                        if (element != null && element is IModule)
                        {
                            (element as IModule).Ordinal = moduleTosScambio.Ordinal;
                        }
                    }

                    if (selectedModule is IModule module) module.Ordinal = _ucModuleViewModel.SelectedItem.Ordinal;
                    // Refresh makes the view re-evaluate its rows so the swapped ordinals take
                    // effect.
                    _ucModuleViewModel.InstallationModuleListViewSource.Refresh();
                }
            }
        }

        #endregion ICommand Members
    }
}
