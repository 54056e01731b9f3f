/*
 * Backs the variable name picker: it lists dictionary variables not used elsewhere, lets only one
 * of them stay checked, and writes the chosen key back to the row view model. StateContent has to
 * be set first, because it supplies the PanelRowVarViewModel (_Vm) that Open and Close use and the
 * current name kept in VarName. The "Open" command fills VarNameList on first use and shows the
 * panel, rows call UpdateCheckedVarName whenever their Checked flag changes, and "Close" hides the
 * panel and applies the checked row. The _disableUpdate flag is shared by the fill and the
 * callback to stop nested callbacks.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;

using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using DevExpress.Xpf.Core.Native;


namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.VarNameEditor
{
    /// <summary>
    /// View model del Control
    /// </summary>
    public class VarNameViewModel : BaseViewModel
    {
        public VarNameViewModel()
        {
            // The command holds this instance, so the bound buttons end up in PanelCmdExecute.
            PanelCmd = new PanelCommand(this);
            VarNameList = new AsyncObservableCollection<VarNameRow>();
            VarName = String.Empty;

            // The button stays hidden until StateContent provides a row that is not a control
            // variable.
            ButtonVisibility = Visibility.Collapsed;
        }

        #region [ Properties ]

        /// <summary>  
        ///  Lista delle variabili ModbusXXXReg
        /// </summary>  
        private AsyncObservableCollection<VarNameRow> _VarNameList;
        public AsyncObservableCollection<VarNameRow> VarNameList
        {
            get
            {
                return _VarNameList;
            }
            set
            {
                if (Object.Equals(_VarNameList, value))
                    return;
                _VarNameList = value;
                OnPropertyChanged("VarNameList");
            }
        }

        /// <summary>  
        ///  Indice selected nella griglia
        /// </summary>  
        private VarNameRow _CurrentVarName;
        public VarNameRow CurrentVarName
        {
            get
            {
                return _CurrentVarName;
            }
            set
            {
                if (Object.Equals(_CurrentVarName, value))
                    return;
                _CurrentVarName = value;
                OnPropertyChanged("CurrentVarName");
            }
        }

        /// <summary>
        /// Nome della variabile corrente:
        ///     * Se CurrentVarName = null allora è il nome dell'istanza, ossia il nome della variabile così come si presenta nella riga
        ///     * Se CurrentVarName != null allora è il nome del key della variabile ModbusXXXReg selezionata dall'utente
        /// </summary>
        private string _varName;
        public string VarName
        {
            get { return _varName; }
            set
            {
                if (String.Equals(_varName, value, StringComparison.Ordinal))
                    return;
                _varName = value;
                OnPropertyChanged("VarName");
            }
        }

        private VarNameContent _StateContent;
        /// <summary>  
        ///  StateContent
        /// </summary>  
        public VarNameContent StateContent
        {
            get
            {
                return _StateContent;
            }
            set
            {
                // Lancio l'aggiornamento solo se sono cambio l'istanza del vm. Se è la stessa non devo eseguire nessuna azione
                if (_StateContent != value && value != null)
                {
                    // Null is ignored as well, so clearing the binding keeps the last content; a
                    // new instance is stored, told about this view model, and then read.
                    _StateContent = value;
                    OnPropertyChanged("StateContent");
                    _StateContent.SetViewModel(this);

                    // prepara la var vm
                    _Vm = StateContent.Vm;
                    // If the content carries no row view model, VarName and ButtonVisibility keep
                    // their earlier values.
                    if (_Vm != null)
                    {
                        VarName = _Vm.Name;
                        ButtonVisibility = _Vm.IsControlVariable ? Visibility.Collapsed : Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>  
        ///  Check
        /// </summary>  
        private bool _disableUpdate;
        /// <summary>
        /// Called by each VarNameRow after its Checked flag changes; makes the checked rows behave
        /// as a single choice.
        /// </summary>
        public void UpdateCheckedVarName(VarNameRow row, bool previous)
        {
            if (_disableUpdate)
                return;

            // Set before the other rows are unchecked: each of those sets calls back into this
            // method, which then returns at once instead of recursing.
            _disableUpdate = true;

            if (row.Checked)
            {
                #region [ Disabilita tutti gli altri nodi ]
                // Rows with the same key as row are skipped; ToList fixes the set of rows before
                // any of them is changed.
                var currentNodeRows = VarNameList
                    .Where(o => o.Checked == true && o.Key != row.Key)
                    .ToList();

                foreach (var item in currentNodeRows)
                {
                    item.Checked = false;
                }
                #endregion [ Disabilita tutti gli altri nodi ]
            }
            // Example: B is the only checked row and the user unchecks it, so row is B, previous
            // is true and no row is checked, and B gets checked again. A selection can thus only
            // be moved to another row, never cleared.
            if (!(VarNameList.Any(o => o.Checked == true)) && previous)
            {

                // The re-check runs on a Task instead of inline, so it goes through B's Checked
                // setter and this method again outside the current call.
                var t = new Task(() => { row.Checked = true; });
                t.Start();

            }
            _disableUpdate = false;
        }
        #endregion [ Properties ]

        #region [ Private variables ]
        /// <summary>
        /// Row view model taken from StateContent; read by the Open and Close commands.
        /// </summary>
        private PanelRowVarViewModel _Vm;
        #endregion

        #region [ Public Properties ]

        /// <summary>  
        ///  Proprietà Scope del pulsante
        /// </summary>  
        private Visibility _ButtonVisibility;
        public Visibility ButtonVisibility
        {
            get { return _ButtonVisibility; }
            set
            {
                if (_ButtonVisibility == value) return;
                _ButtonVisibility = value;
                OnPropertyChanged("ButtonVisibility");
            }
        }

        /// <summary>  
        /// Commands del pannello
        /// </summary>  
        private PanelCommand _PanelCmd;
        public PanelCommand PanelCmd
        {
            get
            {
                return _PanelCmd;
            }
            set
            {
                if (Object.Equals(_PanelCmd, value))
                    return;
                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        /// <summary>  
        ///  Visualizza il pannello
        /// </summary>  
        private bool _ShowPanel;
        public bool ShowPanel
        {
            get
            {
                return _ShowPanel;
            }
            set
            {
                if (_ShowPanel == value) return;
                _ShowPanel = value;
                OnPropertyChanged("ShowPanel");
            }
        }
        #endregion

        /// <summary>  
        ///  Esegue il comando del pannello
        /// </summary>  
        public void PanelCmdExecute(string cmd)
        {
            // Null or empty commands, and any name other than "Open" and "Close", are ignored.
            if (String.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "Open":
                    {
                        #region [ Aggiorna VarNameList ]

                        // The list is built only on the first Open; later opens reuse it,
                        // including whichever row is checked.
                        if (VarNameList.Count == 0)
                        {
                            // disabilita la trasmissione della notifica
                            _disableUpdate = true;
                            // Both switches stay off for the whole fill, so checking the current
                            // name below does not run UpdateCheckedVarName.
                            VarNameList.IsNotificationEnabled = false;

                            // Needs _Vm, so StateContent must have been set; variables whose keys
                            // appear in GetUsedVarName are left out of the list.
                            var driverVarList = ObjectTypeManager.Instance.GetDctVarList();
                            var usedVarNameList = _Vm.GetUsedVarName();

                            foreach (DctVarItem item in driverVarList)
                            {
                                // solo se non è utilizzata
                                if (!usedVarNameList.Contains(item.Key))
                                {
                                    VarNameList.Add(new VarNameRow(item, this));
                                }
                            }

                            // verifica se la var attscata allla riga è utilizzata
                            var name = VarNameList
                                .FirstOrDefault(o => o.Key == VarName);

                            // se non è utilizzata la seleziona
                            if (name != null) name.Checked = true;

                            // abilita la trasmissione della notifica
                            VarNameList.IsNotificationEnabled = true;
                            // One refresh after notifications are back on updates the bound grid
                            // for all rows added above.
                            VarNameList.RefreshBoundData();

                            _disableUpdate = false;
                        }
                        #endregion [ Aggiorna VarNameList ]

                        ShowPanel = true;
                    }
                    break;

                case "Close":
                    ShowPanel = false;

                    // Takes the first checked row; when none is checked, VarName and the row view
                    // model stay unchanged.
                    var selectRow = VarNameList.FirstOrDefault(o => o.Checked == true);
                    if (selectRow != null)
                    {
                        // VarName now holds the selected key, the second case described on the
                        // VarName property.
                        VarName = selectRow.Key;

                        // Varia associata alla PropertyvarName
                        _Vm.SetVarName(selectRow.Key);
                    }
                    break;

                default:
                    break;
            }
        }

    }
}
