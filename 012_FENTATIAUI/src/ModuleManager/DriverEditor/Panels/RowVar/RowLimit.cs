using System;
using System.Windows;
using System.Windows.Controls;

using FENTATIA.UI.Controls;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.Localization;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar
{
    /// <summary>
    /// Istanza di una variabile associata a un NumericUpDown o a un comboBox
    /// </summary>
    public class RowLimit : BaseViewModel
    {
        #region [ Proprietà ]

        /// <summary>
        /// Istanza della variabile (DriverEditorRowVar)
        /// </summary>
        private readonly DriverEditorRowVar _row;

        /// <summary>
        /// Nonme della proprietà della variabile associata col numero
        /// </summary>
        private readonly string _propertyName;

        #endregion [ Proprietà ]

        #region [ Variabili dichiarative ]

        private decimal _Value;
        private bool _Enable;
        private Visibility _ValueVisibility;
        #endregion [ Variabili dichiarative ]

        #region [ Metodi di classe ]
        /// <summary>
        /// Istanzia un oggetto RowLimit
        /// </summary>
        public RowLimit(DriverEditorRowVar row, string propertyName)
        {
            // Order matters: ValueVisibility is set first so the Enable setter's change check has
            // a known starting value, and Enable is set before Value so a null property is not
            // overwritten.
            _row = row;
            _propertyName = propertyName;
            ValueVisibility = System.Windows.Visibility.Collapsed;
            // A null property value means the limit is off; the checkbox starts checked only when
            // the row already holds a number.
            Enable = PropertyValue != null;
            // When the property is null the editor shows 0, and because _Value already starts at 0
            // the setter does nothing and the row keeps null.
            Value = PropertyValue ?? 0;
        }
        #endregion [ Metodi di classe ]

        #region [ Proprietà Pubbliche ]
        /// <summary>  
        ///  Property associata alla variabile  
        ///
        /// Nome della proprietà che rappresenta la var è "PropertyValue" Il suo valore viene assegnato al setter di "Value"
        /// </summary>  
        private decimal? PropertyValue
        {
            get
            {
                // The property is read by name through reflection on every access, so
                // _propertyName must name a decimal or decimal? property that exists on the row.
                return _row != null ? (decimal?)_row.GetType().GetProperty(_propertyName).GetValue(_row) : null;
            }
            set
            {
                // An unchanged value returns early, so assigning Value back from the row never
                // raises a notification or writes again.
                if (Nullable.Equals(PropertyValue, value)) return;

                if (_row != null && ((decimal?)_row.GetType().GetProperty(_propertyName).GetValue(_row) != value))
                    _row.GetType().GetProperty(_propertyName).SetValue(_row, value);

                OnPropertyChanged("PropertyValue");
            }
        }

        /// <summary>  
        ///  Valore della property associata alla variabile
        /// </summary>  
        public decimal Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    OnPropertyChanged("Value");
                    // Every edited number is written straight through to the row, even while
                    // Enable is false.
                    PropertyValue = Value;
                }
            }
        }

        /// <summary>  
        ///  Enabled
        /// <para></para>  Se il valore è false assegna null alla property associata alla var
        /// </summary>  
        public bool Enable
        {
            get
            {
                return _Enable;
            }
            set
            {
                if (_Enable != value)
                {
                    _Enable = value;
                    OnPropertyChanged("Enable");

                    ValueVisibility = Enable ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    // Turning the limit off clears the row's property to null, but _Value keeps
                    // the last number, so turning it back on writes the shown value to the row.
                    if (Enable == false)
                        PropertyValue = null;
                    else if (PropertyValue == null)
                        PropertyValue = Value;
                }
            }
        }

        /// <summary>  
        ///  ValueVisibility
        /// </summary>  
        public Visibility ValueVisibility
        {
            get { return _ValueVisibility; }
            set
            {
                if (_ValueVisibility != value)
                {
                    _ValueVisibility = value;
                    OnPropertyChanged("ValueVisibility");
                }

            }
        }

        #endregion [ Proprietà Pubbliche ]
    }
}
