/*
 * Backs a data type selector. It exposes the shared table of data types as DataTypeList, keeps the
 * selected type in DataTypeInt, and keeps a function code in FunctionInt. The function code
 * decides which of two views is shown: for codes 1, 2, 261 and 271 the label is visible and the
 * combo collapsed, and for every other code it is the reverse. The constructor starts in the combo
 * state, which matches the default FunctionInt of 0.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.DataTypeEditor
{
    public class DataTypeEditorViewModel : BaseViewModel
    {
        private Visibility _LabelVisibility;
        private Visibility _ComboVisibility;
        private int _FunctionInt;
        private int _DataTypeInt;
        private IDictionary<int, string> _DataTypeList;

        public DataTypeEditorViewModel()
        {
            // Every instance gets the same static dictionary object, so any change to its contents
            // would show in all editors.
            DataTypeList = _DataTypeListShared;
            LabelVisibility = Visibility.Collapsed;
            ComboVisibility = Visibility.Visible;
        }

        public Visibility LabelVisibility
        {
            get { return _LabelVisibility; }
            set
            {
                if (_LabelVisibility == value) return;
                _LabelVisibility = value;
                OnPropertyChanged("LabelVisibility");
            }
        }
        public Visibility ComboVisibility
        {
            get { return _ComboVisibility; }
            set
            {
                if (_ComboVisibility == value) return;
                _ComboVisibility = value;
                OnPropertyChanged("ComboVisibility");
            }
        }

        public int FunctionInt
        {
            get { return _FunctionInt; }
            set
            {
                if (_FunctionInt != value)
                {
                    _FunctionInt = value;
                    OnPropertyChanged("FunctionInt");
                    // Setting FunctionInt to 261 shows the label, and setting it back to 0 shows
                    // the combo again. Only this setter and the constructor change the two
                    // visibilities.
                    if (_FunctionInt == 1 || _FunctionInt == 261 || _FunctionInt == 271 || _FunctionInt == 2)
                    {
                        LabelVisibility = Visibility.Visible;
                        ComboVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        LabelVisibility = Visibility.Collapsed;
                        ComboVisibility = Visibility.Visible;
                    }
                }
            }
        }

        public int DataTypeInt
        {
            get { return _DataTypeInt; }
            set
            {
                if (_DataTypeInt != value)
                {
                    // Checks the value already stored, not the incoming one. If the stored value
                    // is not a key of DataTypeList, listeners first see DataTypeInt become 0 and
                    // then the new value, so two notifications are raised. The incoming value is
                    // stored whether or not it is a key.
                    if (!DataTypeList.ContainsKey(DataTypeInt))
                    {
                        _DataTypeInt = 0;
                        OnPropertyChanged("DataTypeInt");
                    }
                    _DataTypeInt = value;
                    OnPropertyChanged("DataTypeInt");
                }
            }
        }

        public IDictionary<int, string> DataTypeList
        {
            get { return _DataTypeList; }
            set
            {
                if (Equals(_DataTypeList, value)) { return; }
                _DataTypeList = value;
                OnPropertyChanged("DataTypeList");
            }
        }

        /// <summary>
        /// Keys are the VARTYPE values cast to int, each paired with the text
        /// EnumExtensions.GetDescription returns for it, fourteen entries in all. The collection
        /// initializer calls Add, so two members sharing an underlying value would make the static
        /// initialization throw.
        /// </summary>
        static readonly Dictionary<int, string> _DataTypeListShared = new Dictionary<int, string>()
        {
            {(int) VARTYPE.unsigendInt1, EnumExtensions.GetDescription( VARTYPE.unsigendInt1)},
            {(int) VARTYPE.unsigendInt2, EnumExtensions.GetDescription( VARTYPE.unsigendInt2)},
            {(int) VARTYPE.unsigendInt4, EnumExtensions.GetDescription( VARTYPE.unsigendInt4)},
            {(int) VARTYPE.signendInt2, EnumExtensions.GetDescription( VARTYPE.signendInt2)},
            {(int) VARTYPE.signendInt4, EnumExtensions.GetDescription( VARTYPE.signendInt4)},
            {(int) VARTYPE.floatingPoint, EnumExtensions.GetDescription( VARTYPE.floatingPoint)},
            {(int) VARTYPE.doubleFpBe01, EnumExtensions.GetDescription( VARTYPE.doubleFpBe01)},
            {(int) VARTYPE.doubleFpBe10, EnumExtensions.GetDescription( VARTYPE.doubleFpBe10)},
            {(int) VARTYPE.extDoubleFpBe0123, EnumExtensions.GetDescription( VARTYPE.extDoubleFpBe0123)},
            {(int) VARTYPE.extDoubleFpBe1032, EnumExtensions.GetDescription( VARTYPE.extDoubleFpBe1032)},
            {(int) VARTYPE.extDoubleFpLe0123, EnumExtensions.GetDescription( VARTYPE.extDoubleFpLe0123)},
            {(int) VARTYPE.extDoubleFpLe1032, EnumExtensions.GetDescription( VARTYPE.extDoubleFpLe1032)},
            {(int) VARTYPE.ascii, EnumExtensions.GetDescription( VARTYPE.ascii)},
            {(int) VARTYPE.bitString, EnumExtensions.GetDescription( VARTYPE.bitString)},
        };
    }
}
