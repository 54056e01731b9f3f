/*
 * Marks every child instrument of the selected root as published. Whether it is enabled depends on
 * the view model's instrument collection being non-empty and IsWorking being false, and it listens
 * to both that collection's CollectionChanged and the view model's PropertyChanged to raise
 * CanExecuteChanged. Execute sets IsPublished on each child and then asks the selected root to
 * announce its aggregated IsPublished again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.LoRa.Commands
{
    public class PublishAllInstrumentCommand : ICommand
    {
        private readonly ImportModuleLoRaSignalViewModel _importModuleLoRaSignalViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_importModuleLoRaSignalViewModel == null)
            {
                return false;
            }

            // Enablement looks at the whole instrument collection, not at the selection, so
            // Execute can still find no usable selection and do nothing.
            if (!_importModuleLoRaSignalViewModel.InstrumentsObservableCollection.Any())
            {
                return false;
            }

            return !_importModuleLoRaSignalViewModel.IsWorking;
        }

        public PublishAllInstrumentCommand(ImportModuleLoRaSignalViewModel importModuleLoRaSignalViewModel)
        {
            _dispatcher = (Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher);
            _importModuleLoRaSignalViewModel = importModuleLoRaSignalViewModel;
            _importModuleLoRaSignalViewModel.InstrumentsObservableCollection.CollectionChanged += OnInstrumentsObservableCollectionCollectionChanged; ;
            _importModuleLoRaSignalViewModel.PropertyChanged += OnImportModuleLoRaSignalViewModelPropertyChanged1;
        }

        private void OnImportModuleLoRaSignalViewModelPropertyChanged1(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ImportModuleLoRaSignalViewModel.IsWorking):
                    Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
                    break;
            }
        }

        private void OnInstrumentsObservableCollectionCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This event is raised directly on the thread that changed the collection, without
            // going through the dispatcher as the IsWorking path does.
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }


        public void Execute(object parameter)
        {
            var instrument = _importModuleLoRaSignalViewModel.SelectedInstrumentViewModel;
            // The null-conditional check covers both an empty selection and a selected node whose
            // Instruments is null, which InstrumentViewModel returns for non-root nodes; in either
            // case nothing happens.
            if (instrument?.Instruments == null)
            {
                return;
            }

            foreach (var channel in instrument.Instruments)
            {
                channel.IsPublished = true;
            }

            // Each child's setter refreshes its Root only when its value actually changed, so this
            // call makes the root raise IsPublished even if every child was already published.
            instrument.RefreshIsPublished();
        }
    }
}
