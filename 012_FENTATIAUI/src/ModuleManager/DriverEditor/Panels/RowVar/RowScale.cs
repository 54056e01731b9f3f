using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.Localization;
using System.Net.NetworkInformation;
using System.Windows.Controls.Primitives;
using System.Collections;
using System.Reflection;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar
{
    /// <summary>
    /// Associa una proprietà della var numerica di SCADA a un numero e la corrispondente proprietà di var numeriche UDC a una var
    /// </summary>
    public class RowScale : BaseViewModel
    {
        #region [ Proprietà ]

        /// <summary>
        /// Istanza della variabile (DriverEditorRowVar)
        /// </summary>
        private readonly DriverEditorRowVar _row;

        /// <summary>
        /// Nome della proprietà della variabile associata col numero
        /// </summary>
        private readonly string _propertyName;

        /// <summary>
        /// Nome della proprietà della variabile associata alla variabile
        /// </summary>
        private readonly string _propertyVarName;
        #endregion [ Proprietà ]

        #region [ Variabili dichiarative ]
        private IDictionary<string, string> _varList;
        private string _Var;
        private decimal? _Num;
        private Visibility _VarVisibility;
        private Visibility _NumVisibility;
        private bool _VarEnable;
        #endregion [ Variabili dichiarative ]

        #region [ Metodi di classe ]
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="row">Riferimento alla riga attualmente editata dall'utente</param>
        /// <param name="propertyName">Nome della proprietà dal cui valore è proporzionale a "Num"</param>
        /// <param name="propertyVarName">Nome della proprietà che è eventualmente associata alla variabile "Var"</param>
        public RowScale(DriverEditorRowVar row, string propertyName, string propertyVarName, IDictionary<string, string> varList)
        {
            _row = row;
            _propertyName = propertyName;
            _propertyVarName = propertyVarName;
            // Num is set before VarList and VarEnable, so the write-back in the Num setter only
            // finds the value the row already holds and returns early.
            Num = PropertyValue;
            Var = PropertyVarValue;
            VarList = varList;
            VarVisibility = Visibility.Collapsed;
            NumVisibility = Visibility.Visible;
            // Var mode starts on only when the row names a variable that is a key in varList; a
            // name missing from the list falls back to the fixed number.
            VarEnable = (varList != null && !String.IsNullOrEmpty(Var) && varList.ContainsKey(Var));
        }
        #endregion [ Metodi di classe ]

        #region [ Proprietà Pubbliche ]


        /// <summary>  
        ///  Property associata alla variabile  
        ///
        /// Nome della proprietà che rappresenta la var è "PropertyValue" Il suo valore viene assegnato al setter di "Num"
        /// </summary>  
        private decimal? PropertyValue
        {
            get
            {
                // This getter casts to decimal?, so a null row property is returned as null, and it
                // returns 0 when there is no row.
                return _row != null ? (decimal?)_row.GetType().GetProperty(_propertyName).GetValue(_row) : 0;
            }
            set
            {
                if (Nullable.Equals(PropertyValue, value)) return;

                // The cast here also accepts a null value from the row before a new value is
                // written.
                if ((_row != null) && ((decimal?)_row.GetType().GetProperty(_propertyName).GetValue(_row) != value))
                    _row.GetType().GetProperty(_propertyName).SetValue(_row, value);

                OnPropertyChanged("PropertyValue");
            }
        }

        /// <summary>  
        ///  Property associata alla variabile PropertyVarValue
        ///
        /// Nome della proprietà che rappresenta la var è "PropertyVarValue"
        /// </summary>  
        private string PropertyVarValue
        {
            get
            {
                return _row != null ?  (string)_row.GetType().GetProperty(_propertyVarName).GetValue(_row) : null;
            }
            set
            {
                if (String.Equals(PropertyVarValue, value, StringComparison.Ordinal)) return;

                if (_row != null)
                {
                    // A null variable name is stored on the row as an empty string, so clearing
                    // the variable leaves "" rather than null.
                    var v = value ?? String.Empty;
                    if ((string)_row.GetType().GetProperty(_propertyVarName).GetValue(_row) != v)
                        _row.GetType().GetProperty(_propertyVarName).SetValue(_row, v);
                }

                OnPropertyChanged("PropertyVarValue");
            }
        }

        /// <summary>  
        ///  lista delle variabili
        /// </summary>  
        public IDictionary<string, string> VarList
        {
            get
            {
                return _varList;
            }
            set
            {
                if (object.Equals(_varList, value)) return;
                _varList = value;
                OnPropertyChanged("VarList");
            }
        }

        /// <summary>  
        ///  Variabili Var
        /// <para></para>  Assegna alla proprietà associata alle var il valore di Var
        /// </summary>  
        public string Var
        {
            get
            {
                return _Var;
            }
            set
            {
                if (_Var != value)
                {
                    _Var = value;
                    OnPropertyChanged("Var");
                    PropertyVarValue = Var;
                }
            }
        }

        /// <summary>  
        ///  Variabili Num
        /// <para></para>  Assegna alla proprietà associata alle var il valore di Num
        /// </summary>  
        public decimal? Num
        {
            get
            {
                return _Num;
            }
            set
            {
                // This equality check returns on an unchanged value, which makes the second
                // comparison below always true when it is reached.
                if (Nullable.Equals(_Num, value)) return;
                if (_Num != value)
                {
                    _Num = value;
                    OnPropertyChanged("Num");
                    // Each change to Num is written through to the row property named by
                    // _propertyName.
                    PropertyValue = Num;
                }
            }
        }

        /// <summary>  
        ///  Proprietà Scope del pulsante
        /// </summary>  
        public Visibility VarVisibility
        {
            get { return _VarVisibility; }
            set
            {
                if (_VarVisibility == value) return;
                _VarVisibility = value;
                OnPropertyChanged("VarVisibility");
            }
        }
        /// <summary>  
        ///  Proprietà Scope del pulsante
        /// </summary>  
        public Visibility NumVisibility
        {
            get { return _NumVisibility; }
            set
            {
                if (_NumVisibility == value) return;
                _NumVisibility = value;
                OnPropertyChanged("NumVisibility");
            }
        }
        /// <summary>  
        ///  VarEnabled
        /// <para></para>  Se il valore è false azzera le proprietà associate alla var
        /// </summary>  
        public bool VarEnable
        {
            get
            {
                return _VarEnable;
            }
            set
            {
                if (_VarEnable != value)
                {
                    _VarEnable = value;
                    OnPropertyChanged("VarEnable");
                    VarVisibility = VarEnable ? Visibility.Visible : Visibility.Collapsed;
                    // The two visibilities always mirror each other, so only the number editor or
                    // the variable picker is shown.
                    NumVisibility = VarEnable ? Visibility.Collapsed : Visibility.Visible;
                    if (VarEnable == false)
                    {
                        // Switching back to a fixed number clears both row properties, which drops
                        // the previous number as well as the variable name.
                        Num = null;
                        Var = null;
                    }
                }
            }
        }
        #endregion [ Proprietà Pubbliche ]

    }
}
