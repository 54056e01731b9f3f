/*
 * Cancel command for the converter manager dialog: it marks the view model as done without sending
 * any converter changes. Availability depends on IsWorking and IsCanAddOrConfirmOrCancel. It is
 * checked again when IsWorking changes, through the dispatcher captured at construction, or when
 * the converter list changes, in which case the event is raised directly on the thread that
 * changed the list.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConverterManager.Commands
{
    public class CancelCommand : ICommand
    {
        private readonly ConverterManagerViewModel _converterManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// Ocorre quando mudanças afetam se o comando deva ser executado ou não.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public CancelCommand(ConverterManagerViewModel converterManagerViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists, so the
            // command can still be built without one.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _converterManagerViewModel = converterManagerViewModel;
            // ConverterList must already exist when the command is built, because it is
            // dereferenced here to subscribe.
            _converterManagerViewModel.ConverterList.CollectionChanged += OnConverterListChanged;
            _converterManagerViewModel.PropertyChanged += _converterManagerViewModel_PropertyChanged;
        }
        private void _converterManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsWorking is watched here; other property changes do not cause CanExecute to be
            // checked again.
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(
                    delegate
                        {
                            CanExecuteChanged?.Invoke(this, new EventArgs());
                        }, DispatcherPriority.Normal);
            }

        }
        private void OnConverterListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Determina se o comando pode ser executado em seu estado atual.
        /// </summary>
        /// <param name="parameter">
        /// Dados do comando usado pelo comando. Se o comando não requer a transferência de dados, este objeto pode ser definido como <see langword="null" />.
        /// </param>
        /// <returns>
        /// true se esse comando puder ser executado; caso contrário, falso.
        /// </returns>
        /// <remarks/>
        public bool CanExecute(object parameter)
        {
            if (_converterManagerViewModel == null) { return false; }

            // Disabled while an operation is in progress, or while the view model does not allow
            // add, confirm or cancel.
            return !_converterManagerViewModel.IsWorking && _converterManagerViewModel.IsCanAddOrConfirmOrCancel;
        }

        /// <summary>
        /// Define o método a ser chamado quando o comando é invocado.
        /// </summary>
        /// <param name="parameter">
        /// Dados do comando usado pelo comando. Se o comando não requer a transferência de dados, este objeto pode ser definido como <see langword="null" />.
        /// </param>
        /// <remarks/>
        public void Execute(object parameter)
        {
            // Setting IsDone is the whole effect; this command sends the ConverterList edits
            // nowhere.
            _converterManagerViewModel.IsDone = true;
        }
    }
}
