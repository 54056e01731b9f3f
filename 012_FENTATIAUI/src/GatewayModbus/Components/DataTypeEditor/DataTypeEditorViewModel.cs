/*
 * Backs the data type editor of a grid row. It lists the selectable numeric formats, keeps the
 * register's own format as the default alongside a user override, and exposes the format in effect
 * as DataTypeSelected. DataTypeManual switches the selection between the user value and the
 * default, and DataTypeUser feeds the selection only while manual mode is on. Every real change of
 * the selection calls back to the gateway view model so it can update the row, but only after
 * construction with a register has finished. Visibility of the manual, default and publish parts
 * follows the row's own PublishVisibility.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.DataTypeEditor
{
    public class DataTypeEditorViewModel : BaseViewModel
    {
        private GatewayModbusViewModel _vm;
        private GatewayModbusRowViewModel _rowvm;

        /// <summary>
        /// Stays false during construction, so setting the initial values does not call
        /// UpdateRowDataType; the constructor sets it to true only when a register is given.
        /// </summary>
        private bool enableUpdate = false;

        #region PropertyCostructor

        public DataTypeEditorViewModel(ModbusInfoObject reg, GatewayModbusViewModel vm, GatewayModbusRowViewModel rowvm)
        {
            _vm = vm;
            _rowvm = rowvm;

            // Keys are the format codes stored on the register and in the user setting, and values
            // are their display labels; with no register the list stays empty.
            DataTypeList = new Dictionary<int, string>();

            if (reg != null)
            {
                #region reg != null

                DataTypeList.Add(1, "Uint16 - 1 Word");
                DataTypeList.Add(0, "Int16 - 1 Word");
                DataTypeList.Add(3, "UInt32 - 2 Word");
                DataTypeList.Add(2, "Int32 - 2 Word");
                DataTypeList.Add(5, "UInt64 - 4 Word");
                DataTypeList.Add(4, "Int64 - 4 Word");
                DataTypeList.Add(6, "Float - 2 Word");
                DataTypeList.Add(7, "Double - 4 Word");

                Tooltip = "Ovverride the default data format";

                // A data type code that has no entry in the list is labelled "unknown".
                DataTypeLabel = DataTypeList.ContainsKey((int)reg.SizeInfo.DataType) ? DataTypeList[(int)reg.SizeInfo.DataType] : "unknown";

                // The default is taken from the register's own data type, and the user value from
                // DataTypeUser.
                DataTypeDefault = (int)reg.SizeInfo.DataType;
                // Goes through the setter, so a code outside the list is replaced by 1; for
                // example, a stored user value of 9 becomes 1.
                DataTypeUser = reg.DataTypeUser;
                DataTypeManual = reg.DataTypeManual;

                // Needed because the DataTypeManual setter recomputes the selection only on a
                // change; when the register's flag is false, the field is already false and that
                // setter returns early.
                DataTypeSelected = _DataTypeManual ? DataTypeUser : DataTypeDefault;

                UpdateVisibility();

                enableUpdate = true;

                #endregion
            }
            else
            {
                #region reg == null

                // Without a register the editor parts are hidden and enableUpdate stays false, so
                // later selection changes never reach the gateway view model.
                ManualVisibility = Visibility.Hidden;
                DefaultVisibility = Visibility.Hidden;
                PublishVisibility = Visibility.Hidden;

                #endregion
            }
        }

        #endregion

        private int _DataTypeDefault;
        public int DataTypeDefault
        {
            get { return _DataTypeDefault; }
            set
            {
                if (_DataTypeDefault == value)
                    return;
                _DataTypeDefault = value;
                OnPropertyChanged("DataTypeDefault");
            }
        }

        private string _DataTypeLabel;
        public string DataTypeLabel
        {
            get { return _DataTypeLabel; }
            set
            {
                if (String.Equals(_DataTypeLabel, value, StringComparison.Ordinal))
                    return;
                _DataTypeLabel = value;
                OnPropertyChanged("DataTypeLabel");
            }
        }

        private bool _DataTypeManual = false;
        public bool DataTypeManual
        {
            get { return _DataTypeManual; }
            set
            {
                // Toggling manual mode swaps the selection: with default 3 and user 6, switching
                // on selects 6 and switching off selects 3 again, and each change reaches the
                // gateway through DataTypeSelected.
                if (_DataTypeManual != value)
                {
                    _DataTypeManual = value;
                    OnPropertyChanged("DataTypeManual");
                    OnPropertyChanged("MapMode");

                    DataTypeSelected = _DataTypeManual ? DataTypeUser : DataTypeDefault;

                    UpdateVisibility();
                }
            }
        }

        private int _DataTypeUser;
        public int DataTypeUser
        {
            get { return _DataTypeUser; }
            set
            {
                if (_DataTypeUser != value)
                {
                    _DataTypeUser = value;
                    // Coercion runs after the inequality check; with no register the list is
                    // empty, so every new value becomes 1.
                    if (!DataTypeList.ContainsKey(DataTypeUser))
                        _DataTypeUser = 1; // Uint16 by default
                    OnPropertyChanged("DataTypeUser");
                    // Outside manual mode the user value is only stored; it takes effect once
                    // DataTypeManual is switched on.
                    if (DataTypeManual)
                        DataTypeSelected = DataTypeUser;
                }
            }
        }

        private int _DataTypeSelected;
        public int DataTypeSelected
        {
            get { return _DataTypeSelected; }
            set
            {
                if (_DataTypeSelected != value)
                {
                    _DataTypeSelected = value;
                    OnPropertyChanged("DataTypeSelected");
                    // Hands over the row rather than the code; this is skipped while enableUpdate
                    // is false or when no gateway view model was given.
                    if (enableUpdate && _vm != null)
                    {
                        _vm.UpdateRowDataType(_rowvm);
                    }
                }
            }
        }

        public void UpdateVisibility()
        {
            // Without a row view model the three visibilities keep their current values, which
            // start as Visible when a register was given.
            if (_rowvm != null)
            {
                // When the row's publish part is hidden, all three editor parts are hidden
                // whatever the manual mode; otherwise exactly one of the manual and default parts
                // is shown.
                if (_rowvm.PublishVisibility == Visibility.Hidden)
                {
                    ManualVisibility = Visibility.Hidden;
                    DefaultVisibility = Visibility.Hidden;
                    PublishVisibility = Visibility.Hidden;
                }
                else
                {
                    ManualVisibility = DataTypeManual ? Visibility.Visible : Visibility.Hidden;
                    DefaultVisibility = DataTypeManual ? Visibility.Hidden : Visibility.Visible;
                    PublishVisibility = Visibility.Visible;
                }
            }
        }

        private string _Tooltip;
        public string Tooltip
        {
            get { return _Tooltip; }
            set
            {
                if (String.Equals(_Tooltip, value, StringComparison.Ordinal))
                    return;
                _Tooltip = value;
                OnPropertyChanged("Tooltip");
            }
        }

        private Visibility _ManualVisibility;
        public Visibility ManualVisibility
        {
            get { return _ManualVisibility; }
            set
            {
                if (_ManualVisibility == value)
                    return;
                _ManualVisibility = value;
                OnPropertyChanged("ManualVisibility");
            }
        }

        private Visibility _DefaultVisibility;
        public Visibility DefaultVisibility
        {
            get { return _DefaultVisibility; }
            set
            {
                if (_DefaultVisibility == value)
                    return;
                _DefaultVisibility = value;
                OnPropertyChanged("DefaultVisibility");
            }
        }

        private Visibility _PublishVisibility;
        public Visibility PublishVisibility
        {
            get { return _PublishVisibility; }
            set
            {
                if (_PublishVisibility == value)
                    return;
                _PublishVisibility = value;
                OnPropertyChanged("PublishVisibility");
            }
        }

        private IDictionary<int, string> _DataTypeList;
        public IDictionary<int, string> DataTypeList
        {
            get { return _DataTypeList; }
            set
            {
                if (Equals(_DataTypeList, value))
                    return;
                _DataTypeList = value;
                OnPropertyChanged("DataTypeList");
            }
        }
    }
}
