/*
 * Provides a WPF command that opens the Modbus driver editor focused on the driver of the selected
 * module. It reacts to the view model's SelectedItem and IsLiveDataEnabled, and to the context's
 * LastSelectedElement, by re-raising CanExecuteChanged through the dispatcher. CanExecute and
 * Execute share the same test: the selected row's Id must resolve in the Installation to an
 * IModule with a non-null, valid DctDriverInfo. Execute then parses IdDriver, publishes a focus
 * event with it through the event service and shows the editor modally. DeregisterEvents removes
 * both subscriptions.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.ModbusDriverEditor;
using FENTATIA.UI.Windows.ModbusDriverEditor.Events;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    /// <summary>
    /// Comando per visualizzare il driver di un modulo nel Driver Editor
    /// </summary>
    public class ShowDriverModuleCommand : ICommand
    {

        readonly UcModuleViewModel _ucModuleViewModel;

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public string InputGestureText { get; set; }

        public ShowDriverModuleCommand(UcModuleViewModel ucModuleViewModel)
        {
            // Set once in the constructor, falling back to the current thread's dispatcher when
            // there is no WPF Application.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
            // Context must be non-null when the command is constructed.
            _ucModuleViewModel.Context.PropertyChanged += Context_PropertyChanged;
        }

        /// <summary>
        /// Deregistrazione eventi
        /// </summary>
        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
            _ucModuleViewModel.Context.PropertyChanged -= Context_PropertyChanged;
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("LastSelectedElement"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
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

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;
            if (_ucModuleViewModel.SelectedItem == null) return false;
            if (CurrInstallation.IsLiveDataEnabled) return false;
            if (CurrInstallation.IsTaskInProgress) return false;
            // The as-cast yields null for non-module elements, which disables the command.
            var selectedModule = CurrInstallation[_ucModuleViewModel.SelectedItem.Id] as IModule;

            // comando visibile solo in caso con modulo valido
            if (selectedModule != null && selectedModule.DctDriverInfo != null && selectedModule.DctDriverInfo.IsValid)
            {
                return true;
            }
            return false;
        }


        public void Execute(object parameter)
        {
            var selectedModule = CurrInstallation[_ucModuleViewModel.SelectedItem.Id] as IModule;
            // Repeated here because Execute may run without CanExecute being queried just before.
            if (selectedModule != null && selectedModule.DctDriverInfo != null && selectedModule.DctDriverInfo.IsValid)
            {
                // IdDriver is a string; a value that does not parse as Int64 makes the command do
                // nothing, without notice.
                if (Int64.TryParse(selectedModule.DctDriverInfo.IdDriver, out var idDriver))
                {
                    // The event is published before the editor window is created and shown;
                    // ShowDialog blocks until the editor closes.
                    EventSrv.Publish(new ModbusDriverEditorRowHasFocus(idDriver));
                    var editor = new ModbusDriverEditorWindow();
                    editor.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Resolved through the factory at each access.
        /// </summary>
        private static IEventService EventSrv => FactoryEventService.GetEventService();

        #endregion ICommand Members
    }
}
