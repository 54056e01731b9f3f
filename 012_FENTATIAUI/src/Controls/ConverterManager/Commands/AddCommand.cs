/*
 * Adds a new converter when the user invokes the command. It asks the shared converter manager
 * singleton for a new converter, wraps the returned model in a row view model, appends the row to
 * the owning view model's list and selects it. Whether the command is available depends on the
 * owner's IsWorking flag and on every row having a description and an IP address. For that reason
 * the command listens to the list's CollectionChanged and the owner's PropertyChanged, and
 * re-raises CanExecuteChanged when either fires.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Management.Modbus.Converter;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConverterManager.Commands
{
    public class AddCommand : ICommand
    {
        private readonly ConverterManagerViewModel _converterManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private static FENTATIA.Model.Management.Modbus.Converter.ConverterManager ConverterManager { get { return FENTATIA.Model.Management.Modbus.Converter.ConverterManager.Instance; } }

        public AddCommand(ConverterManagerViewModel converterManagerViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists, so the
            // command can still be constructed without one.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _converterManagerViewModel = converterManagerViewModel;
            _converterManagerViewModel.ConverterList.CollectionChanged += OnConverterListChanged;
            _converterManagerViewModel.PropertyChanged += _converterManagerViewModel_PropertyChanged;
        }
        
        /// <summary>
        /// Only IsWorking changes are forwarded, and the raise goes through the dispatcher's
        /// InvokeIfRequired helper because IsWorking can be set from the view model's loader
        /// thread.
        /// </summary>
        private void _converterManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(
                () =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }
        internal void RefreshCanExecuteChanged()
        {
            Dispatcher.InvokeIfRequired(
                () =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
        }

        public event EventHandler CanExecuteChanged;

        private void OnConverterListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_converterManagerViewModel == null)
            {
                return false;
            }
            // Blocked while a load or filter pass runs, and while any row still lacks a
            // description or IP address, so a new row can't be added while an incomplete one
            // exists.
            return !_converterManagerViewModel.IsWorking && _converterManagerViewModel.IsCanAddOrConfirmOrCancel;
        }
        
        public void Execute(object parameter)
        {
            // A response that isn't an AddConverterResponse, including null, ends the command
            // without touching the list.
            var res = ConverterManager.ProcessToken(TokenFactory.AddConverterRequest()) as AddConverterResponse;
            if (res == null)
                return;

            var converterViewModel = _converterManagerViewModel.CreateConverterViewModel(res.Converter);
            _converterManagerViewModel.ConverterList.Add(converterViewModel);

            // Adding to the list has already fired CollectionChanged, which re-evaluates
            // CanExecute; the new row then becomes the selection.
            _converterManagerViewModel.SelectedConverter = converterViewModel;
        }
    }
}
