/*
 * Filters the register grid. Execute copies the view model's filter settings into fields: the text
 * is upper-cased, and the published and errors flags are copied as they are. It then hands
 * RowFilter to the register view source as its filter. RowFilter reads only those copied fields,
 * so later edits to the filter inputs have no effect until Execute runs again. The command is
 * enabled only when a view model exists, the register list is not empty and no work is running. A
 * change to IsWorking raises CanExecuteChanged through the dispatcher.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.ModBus.Commands{
    public class ApplyFiltersCommand : ICommand

    {

        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_importManagerViewModel == null) return false;
            if (!_importManagerViewModel.DeviceModbusRegisterViewModelList.Any()) return false;
            return _importManagerViewModel.IsWorking == false;
        }

        private bool _filterIsPublished;

        private bool _filterHasErrors;

        private string _filterText = string.Empty;


        public ApplyFiltersCommand(ImportManagerViewModel importManagerViewModel)
        {
            // Uses the application's dispatcher when an Application exists, otherwise the
            // dispatcher of the thread that builds the command.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _importManagerViewModel = importManagerViewModel;
            _importManagerViewModel.PropertyChanged += _importManagerViewModel_PropertyChanged;
        }

        private void _importManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking triggers a requery here; the event is raised through the dispatcher
            // so WPF handlers run on its thread.
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
                }, System.Windows.Threading.DispatcherPriority.Normal);

            }
        }

        public void Execute(object parameter)
        {

            // The text is upper-cased once here so that RowFilter can compare it with upper-cased
            // field values, which makes the match case-insensitive.
            _filterText = _importManagerViewModel.FilterModbusDeviceRegisterText == null ? null : _importManagerViewModel.FilterModbusDeviceRegisterText.ToUpperInvariant();
            _filterIsPublished = _importManagerViewModel.FilterModbusDeviceRegisterPublished;
            _filterHasErrors = _importManagerViewModel.FilterModbusDeviceRegisterErrors;

            _importManagerViewModel.IsWorking = true;

            // The copied fields must be set before the predicate is installed, because RowFilter
            // reads them.
            _importManagerViewModel.ModbusDeviceRegisterViewSource.Filter = RowFilter;

            _importManagerViewModel.IsWorking = false;
        }
        /// <summary>
        /// Returns false for any item that is not a register row. With no active filter, every row
        /// passes. The text and published filters are combined with AND, and the errors filter is
        /// then ANDed on top. Example: published and text "PUMP" are both active, and the row is
        /// published with Name "Pump1", so the result is true; if the errors filter is also on and
        /// HasError is false, the result becomes false.
        /// </summary>
        private bool RowFilter(object item)
        {
            ModbusDeviceRegisterViewModel modbusRegister;

            modbusRegister = item as ModbusDeviceRegisterViewModel;
            if (modbusRegister == null)
            {
                return false;
            }

            var isPublishedFound = false;
            var hasErrorsFound = false;
            var isTextFound = false;

            var filterProcessedIsPublished = false;
            var filterProcessedHasErrors = false;
            var filterProcessedText = false;

            if (_filterIsPublished)
            {
                isPublishedFound = modbusRegister.IsPublished;
                filterProcessedIsPublished = true;
            }

            if (_filterHasErrors)
            {
                hasErrorsFound = modbusRegister.HasError;
                filterProcessedHasErrors = true;
            }

            // A null or empty filter text means the text filter is off. A match in Name,
            // LocationName or SystemName is enough.
            if (!string.IsNullOrEmpty(_filterText))
            {
                isTextFound = ((modbusRegister.Name != null && modbusRegister.Name.ToUpperInvariant().Contains(_filterText)) ||
                   (modbusRegister.LocationName != null && modbusRegister.LocationName.ToUpperInvariant().Contains(_filterText)) ||
                   (modbusRegister.SystemName != null && modbusRegister.SystemName.ToUpperInvariant().Contains(_filterText)));
                filterProcessedText = true;
            }

            // Decision table. Neither filter active gives true. Only published active gives
            // isPublishedFound. Only text active gives isTextFound. Both active gives the AND of
            // the two.
            var returnValue = !filterProcessedText && !filterProcessedIsPublished ? true :
                              !filterProcessedText ? isPublishedFound :
                              !filterProcessedIsPublished ? isTextFound :
                              isPublishedFound && isTextFound;

            if (filterProcessedHasErrors)
            {
                returnValue = returnValue && hasErrorsFound;
            }

            return returnValue;
        }
    }
}
