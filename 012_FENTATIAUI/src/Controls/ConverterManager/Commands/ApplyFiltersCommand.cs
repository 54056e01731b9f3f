/*
 * Applies the user's filter settings to the converter grid's ListCollectionView. Execute snapshots
 * the view model's text, errors and enabled filters into fields, with the text upper-cased. It
 * then installs RowFilter as the view's predicate, and the view calls it for each row using those
 * snapshots. The command is available only when the list has rows and no work is in progress. It
 * re-raises CanExecuteChanged when the list changes and when IsWorking changes.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Management.Modbus.Converter;

namespace FENTATIA.UI.Controls.ConverterManager.Commands
{
    public class ApplyFiltersCommand : ICommand
    {
        private readonly ConverterManagerViewModel _converterManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private static FENTATIA.Model.Management.Modbus.Converter.ConverterManager ConverterManager { get { return FENTATIA.Model.Management.Modbus.Converter.ConverterManager.Instance; } }

        /// <summary>
        /// Snapshots of the filter inputs taken by Execute; RowFilter reads these, not the live
        /// view model properties, so later edits have no effect until the next Execute.
        /// </summary>
        private string _filterText = string.Empty;
        private bool _filterHasErrors;
        private bool _filterIsEnable;

        public ApplyFiltersCommand(ConverterManagerViewModel converterManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _converterManagerViewModel = converterManagerViewModel;
            _converterManagerViewModel.ConverterList.CollectionChanged += OnConverterListChanged;
            _converterManagerViewModel.PropertyChanged += _converterManagerViewModel_PropertyChanged;
        }
        
        private void _converterManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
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

            return _converterManagerViewModel.ConverterList.Any() && !_converterManagerViewModel.IsWorking;
        }

        public void Execute(object parameter)
        {
            // Upper-casing once here lets RowFilter compare case-insensitively by upper-casing
            // each field; a null text stays null and, like an empty one, means no text filter.
            _filterText = _converterManagerViewModel.FilterConverterText == null ? null : _converterManagerViewModel.FilterConverterText.ToUpperInvariant();
            _filterHasErrors = _converterManagerViewModel.FilterConverterErrors;
            _filterIsEnable = _converterManagerViewModel.FilterConverterEnable;

            // Assigning Filter makes the view re-evaluate every row at once, and the IsWorking
            // flips around it each raise CanExecuteChanged through the PropertyChanged handlers.
            _converterManagerViewModel.IsWorking = true;
            _converterManagerViewModel.ConverterManagerViewSource.Filter = RowFilter;
            _converterManagerViewModel.IsWorking = false;
        }

        /// <summary>
        /// Items that aren't ConverterViewModel are hidden. The enabled and text filters combine
        /// with AND when both are active, and with neither active every row passes. The errors
        /// filter is then ANDed onto that result.
        /// </summary>
        private bool RowFilter(object item)
        {
            var modbus = item as ConverterViewModel;
            if (modbus == null)
                return false;

            bool modelIsEnabled = false;
            bool modelHasErrors = false;

            bool modelDescFind = false;
            bool modelIpAddressFind = false;
            bool modelCommentFind = false;

            bool isFiltersEnable = false;
            bool isFiltersErrors = false;
            bool isFiltersTextFind = false;

            // ENABLED FILTER LOGIC
            if (_filterIsEnable)
            {
                modelIsEnabled = modbus.IsEnable;
                isFiltersEnable = true;
            }

            // ERRORS FILTER LOGIC
            if (_filterHasErrors)
            {
                modelHasErrors = modbus.HasError;
                isFiltersErrors = true;
            }

            //TEXT FILTER LOGIC
            if (!string.IsNullOrEmpty(_filterText))
            {
                modelDescFind = (modbus.Description != null && modbus.Description.ToUpperInvariant().Contains(_filterText));
                modelIpAddressFind = modelDescFind || (modbus.IpAddress != null && modbus.IpAddress.ToUpperInvariant().Contains(_filterText));
                modelCommentFind = modelIpAddressFind || (modbus.Notes != null && modbus.Notes.ToUpperInvariant().Contains(_filterText));

                isFiltersTextFind = true;
            }


            bool res = false;

            if (!isFiltersTextFind && !isFiltersEnable)
                res = true;

            if (!isFiltersTextFind && isFiltersEnable)
                res = modelIsEnabled;

            if (isFiltersTextFind && !isFiltersEnable)
                res = modelCommentFind;

            if (isFiltersTextFind && isFiltersEnable)
                res = modelIsEnabled && modelCommentFind;


            // With the errors filter on, only rows whose HasError is true can remain visible,
            // whatever the other filters decided.
            if (isFiltersErrors)
            {
                res &= modelHasErrors;
            }
            return res;
        }
    }
}
