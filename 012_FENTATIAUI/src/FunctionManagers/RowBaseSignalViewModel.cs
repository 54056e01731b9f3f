/*
 * View model for one row of a function panel's grid of signals and parameters. A row is built in
 * one of three ways: from a function, keyed under a parent group; from one of the function's own
 * signals, with an optional flag list and an editable or fixed name; or from a fixed local-group
 * parameter, which shows only its system name. Each property raises a change notification only
 * when its value really changes. Name, TestValueBool and TestValueDouble write through to the
 * model element or signal, so editing the row edits the model. Flag choices come in through the
 * signal constructor and UpdateCustomList and go out through GetFlags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.FunctionManagers;

/// <summary>
/// Classe per le righe di segnali e parametri per i pannelli.
/// </summary>
public class RowBaseSignalViewModel : BaseViewModel {

    #region Variables Binding Properties

    private FunctionManagerBaseViewModel _vm;
    /// <summary>
    /// Set by the function and signal constructors and left null for local-group rows. With no
    /// element, the Name setter neither substitutes DefName nor writes back to a model.
    /// </summary>
    private IElement _Element;
    private ISignal _Signal;
    private IFunction _Function;
    private LocalGroupOptions _LocGroup;
    private int _RowId;
    private int _RowParentId;
    /// <summary>
    /// Function rows use "parentId.UId", so parent 3 and UId 17 give "3.17". Signal rows use the
    /// bare UId, and local-group rows take the key passed in by the caller.
    /// </summary>
    private string _RowKey;
    private string _RowParentKey;
    private string _Name;
    /// <summary>
    /// Holds the name as first loaded by the constructors; nothing in this class updates it
    /// afterwards.
    /// </summary>
    private string _NameOriginal;
    private string _NameFixed;
    private string _Path;
    private ImageSource _ImagePath;
    private Visibility _VisibilityName;
    private Visibility _VisibilityNameFixed;
    private IGlobalEditorPanel _PanelEditorGlobal;
    /// <summary>
    /// Chooses which test value reaches the signal. When true, TestValueBool is written as 1 or 0;
    /// when false, TestValueDouble is written.
    /// </summary>
    private bool _BoolCheck;
    private double _Increment;
    private double _ValidMax;
    private double _ValidMin;
    private Visibility _VisibilityTestValue;
    private bool _TestValueBool;
    private double _TestValueDouble;
    private Visibility _VisibilityCustomField;
    /// <summary>
    /// Maps each flag value to its label. A null list is replaced by an empty dictionary, so this
    /// is never null after the signal constructor.
    /// </summary>
    private IDictionary<int, string> _CustomList;
    private IList<object> _Selected;

    #endregion

    /// <summary>
    /// Public Constructor RowBaseSignalViewModel: per segnali o parametri sul file di configurazione.
    /// </summary>
    /// <param name="vm">FunctionManagerBaseViewModel.</param>
    /// <param name="iFun">IFunction con le proprietà del segnale.</param>
    /// <param name="parId">Chiave del gruppo.</param>
    public RowBaseSignalViewModel( FunctionManagerBaseViewModel vm, IFunction iFun, int parId ) {
        // Element must be set before Name, because the Name setter reads Element for the
        // default-name fallback and for the write-back.
        Element = iFun;
        Function = iFun;
        _vm = vm;
        RowId = iFun.UId;
        RowParentId = parId;
        RowKey = parId + "." + iFun.UId.ToString();
        RowParentKey = parId.ToString();
        // An empty model name becomes DefName here. A null model name equals the null backing
        // field, so the setter sees no change and Name stays null.
        Name = Function.Name;
        ImagePath = ObjectTypeManager.Instance.GetIconPath( Function );
        // Read after the Name setter has run, so NameOriginal gets the substituted DefName rather
        // than an empty string.
        NameOriginal = Name;
        VisibilityName = Visibility.Visible;
        VisibilityNameFixed = Visibility.Hidden;
        VisibilityCustomField = Visibility.Hidden;
        VisibilityTestValue = Visibility.Hidden;
    }

    /// <summary>
    /// Row of one of the function's own signals. The flags select the entries of the custom list
    /// (for example flags 5 with entries 1, 2 and 4 select 1 and 4), which GetFlags reads back; with
    /// no list the field is hidden. A signal whose name may not be edited shows it as a fixed name.
    /// </summary>
    public RowBaseSignalViewModel( FunctionManagerBaseViewModel vm, ISignal iSig, int flags = 0, IDictionary<int, string> customList = null, bool nameEditable = true ) {
        Element = iSig;
        Signal = iSig;
        _vm = vm;
        RowId = iSig.UId;
        // Signal rows set neither a parent id nor a parent key, so RowParentId stays 0 and
        // RowParentKey stays null. ImagePath also stays null.
        RowKey = iSig.UId.ToString();
        Name = iSig.Name;
        NameOriginal = Name;
        NameFixed = Name;
        VisibilityName = nameEditable ? Visibility.Visible : Visibility.Hidden;
        VisibilityNameFixed = nameEditable ? Visibility.Hidden : Visibility.Visible;
        VisibilityTestValue = Visibility.Hidden;
        // Must run before the next line, which reads CustomList.Keys. A null list becomes an empty
        // dictionary, so the selection comes out as an empty list instead of throwing.
        UpdateCustomList( customList );
        // A key is selected when it shares any bit with flags, so a key of 0 is never selected.
        // For example, flags 6 with keys 1, 2, 4 and 8 selects 2 and 4. The key ends up boxed as
        // object in the selection.
        Selected = CustomList.Keys.Where( k => ( flags & k ) != 0 ).Cast<object>().ToList();
    }

    /// <summary>
    /// Public Constructor RowBaseSignalViewModel: Per i parametri fissi nel file di configurazione.
    /// </summary>
    /// <param name="vm">FunctionManagerBaseViewModel.</param>
    /// <param name="lGrp">Opzioni del gruppo locale.</param>
    /// <param name="key">Chiave del gruppo.</param>
    /// <param name="parKey">Chiave gruppo parent.</param>
    public RowBaseSignalViewModel( FunctionManagerBaseViewModel vm, LocalGroupOptions lGrp, string key, string parKey ) {
        // Set first because the next lines read RowId, RowParentId and NameFixed from it.
        LocGroup = lGrp;
        _vm = vm;
        RowId = LocGroup.ParameterId.Value;
        RowParentId = LocGroup.Identifier.OwnerId;
        RowKey = key;
        RowParentKey = parKey;
        // Only the fixed name is filled. Name and Element stay null, so this row has no editable
        // name and writes nothing back to a model.
        NameFixed = LocGroup.Identifier.SystemName;
        ImagePath = null;
        VisibilityName = Visibility.Hidden;
        VisibilityNameFixed = Visibility.Visible;
        VisibilityCustomField = Visibility.Hidden;
        VisibilityTestValue = Visibility.Hidden;
    }

    #region Public Property Binding

    public IElement Element {
        get => _Element;
        set {
            if ( Equals( _Element, value ) ) {
                return;
            }

            _Element = value;
            OnPropertyChanged();
        }
    }

    public ISignal Signal {
        get => _Signal;
        set {
            if ( Equals( _Signal, value ) ) {
                return;
            }

            _Signal = value;
            OnPropertyChanged();
        }
    }

    public IFunction Function {
        get => _Function;
        set {
            if ( Equals( _Function, value ) ) {
                return;
            }

            _Function = value;
            OnPropertyChanged();
        }
    }

    public LocalGroupOptions LocGroup {
        get => _LocGroup;
        set {
            if ( Equals( _LocGroup, value ) ) {
                return;
            }

            _LocGroup = value;
            OnPropertyChanged();
        }
    }

    public int RowId {
        get => _RowId;
        set {
            if ( _RowId == value ) {
                return;
            }

            _RowId = value;
            OnPropertyChanged();
        }
    }

    public int RowParentId {
        get => _RowParentId;
        set {
            if ( _RowParentId == value ) {
                return;
            }

            _RowParentId = value;
            OnPropertyChanged();
        }
    }

    public string RowKey {
        get => _RowKey;
        set {
            if ( string.Equals( _RowKey, value, StringComparison.Ordinal ) ) {
                return;
            }

            _RowKey = value;
            OnPropertyChanged();
        }
    }

    public string RowParentKey {
        get => _RowParentKey;
        set {
            if ( string.Equals( _RowParentKey, value, StringComparison.Ordinal ) ) {
                return;
            }

            _RowParentKey = value;
            OnPropertyChanged();
        }
    }

    public string Name {
        get => _Name;
        set {
            if ( _Name != value ) {
                // Clearing the name, whether to null or to empty, shows the element's DefName.
                // Without an element, an empty string is kept as given.
                _Name = string.IsNullOrEmpty( value )
                    ? Element != null
                    ? Element.DefName : value
                    : value;
                OnPropertyChanged();
                // The model name is written whenever it differs from the name the model shows (its
                // DefName when empty), so setting the name back to the default also replaces the
                // model's previous custom name, while loading an unnamed element writes nothing.
                if ( Element != null && _Name != ( string.IsNullOrEmpty( Element.Name ) ? Element.DefName : Element.Name ) ) {
                    Element.Name = _Name;
                }
            }

        }
    }

    public string NameOriginal {
        get => _NameOriginal;
        set {
            if ( string.Equals( _NameOriginal, value, StringComparison.Ordinal ) ) {
                return;
            }

            _NameOriginal = value;
            OnPropertyChanged();
        }
    }

    public string NameFixed {
        get => _NameFixed;
        set {
            if ( string.Equals( _NameFixed, value, StringComparison.Ordinal ) ) {
                return;
            }

            _NameFixed = value;
            OnPropertyChanged();
        }
    }

    public string Path {
        get => _Path;
        set {
            if ( string.Equals( _Path, value, StringComparison.Ordinal ) ) {
                return;
            }

            _Path = value;
            OnPropertyChanged();
        }
    }

    public ImageSource ImagePath {
        get => _ImagePath;
        set {
            if ( Equals( _ImagePath, value ) ) {
                return;
            }

            _ImagePath = value;
            OnPropertyChanged();
        }
    }

    public Visibility VisibilityName {
        get => _VisibilityName;
        set {
            if ( _VisibilityName == value ) {
                return;
            }

            _VisibilityName = value;
            OnPropertyChanged();
        }
    }

    public Visibility VisibilityNameFixed {
        get => _VisibilityNameFixed;
        set {
            if ( _VisibilityNameFixed == value ) {
                return;
            }

            _VisibilityNameFixed = value;
            OnPropertyChanged();
        }
    }

    public IGlobalEditorPanel PanelEditorGlobal {
        get => _PanelEditorGlobal;
        set {
            if ( Equals( _PanelEditorGlobal, value ) ) {
                return;
            }

            _PanelEditorGlobal = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Changing this flag does not push a value to the signal by itself. Only the next change to
    /// one of the test values writes to ValueCheck.
    /// </summary>
    public bool BoolCheck {
        get => _BoolCheck;
        set {
            if ( _BoolCheck == value ) {
                return;
            }

            _BoolCheck = value;
            OnPropertyChanged();
        }
    }

    public double Increment {
        get => _Increment;
        set {
            if ( _Increment == value ) {
                return;
            }

            _Increment = value;
            OnPropertyChanged();
        }
    }

    public double ValidMax {
        get => _ValidMax;
        set {
            if ( _ValidMax == value ) {
                return;
            }

            _ValidMax = value;
            OnPropertyChanged();
        }
    }

    public double ValidMin {
        get => _ValidMin;
        set {
            if ( _ValidMin == value ) {
                return;
            }

            _ValidMin = value;
            OnPropertyChanged();
        }
    }

    public Visibility VisibilityTestValue {
        get => _VisibilityTestValue;
        set {
            if ( _VisibilityTestValue == value ) {
                return;
            }

            _VisibilityTestValue = value;
            OnPropertyChanged();
        }
    }

    public bool TestValueBool {
        get => _TestValueBool;
        set {
            if ( _TestValueBool != value ) {
                _TestValueBool = value;
                OnPropertyChanged();
                // Function rows and local-group rows have no signal, so on those rows the test
                // value stays local to the row.
                if ( Signal != null ) {
                    if ( BoolCheck ) {
                        // For example, setting this to true with BoolCheck on stores 1 in
                        // ValueCheck.Value. The same change with BoolCheck off updates only the
                        // row.
                        Signal.GetSignalProperty().ValueCheck.Value = _TestValueBool
                            ? 1 : 0;
                    }
                }
            }
        }
    }

    public double TestValueDouble {
        get => _TestValueDouble;
        set {
            if ( _TestValueDouble != value ) {
                _TestValueDouble = value;
                OnPropertyChanged();
                if ( Signal != null ) {
                    // For example, setting 2.5 while BoolCheck is true keeps 2.5 in the row but
                    // leaves the signal's ValueCheck unchanged.
                    if ( BoolCheck == false ) {
                        Signal.GetSignalProperty().ValueCheck.Value = _TestValueDouble;
                    }
                }
            }
        }
    }

    public Visibility VisibilityCustomField {
        get => _VisibilityCustomField;
        set {
            if ( _VisibilityCustomField == value ) {
                return;
            }

            _VisibilityCustomField = value;
            OnPropertyChanged();
        }
    }

    public IDictionary<int, string> CustomList {
        get => _CustomList;
        set {
            if ( Equals( _CustomList, value ) ) {
                return;
            }

            _CustomList = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The constructor fills this with the CustomList keys as boxed ints. GetFlags unboxes each
    /// item with an int cast, so any item of another type throws InvalidCastException.
    /// </summary>
    public IList<object> Selected {
        get => _Selected;
        set {
            if ( Equals( _Selected, value ) ) {
                return;
            }

            _Selected = value;
            OnPropertyChanged();
        }
    }
    #endregion

    /// <summary>
    /// Funzione per lettura degli items selezionate dalla Combobox con più selezioni.
    /// </summary>
    /// <returns>Restituisce la somma del valore degli items selezionati.</returns>
    public int GetFlags() {
        int tot = 0;
        // A null selection yields 0.
        if ( Selected != null ) {
            foreach ( var value in Selected ) {
                // The selections are combined with bitwise OR, not added. Selecting 2 and 4 gives
                // 6, and 2 selected twice still gives 2.
                tot |= ( int )value;
            }
        }
        return tot;
    }

    /// <summary>
    /// Funzione per l'aggiornamento delle Combobox con more selezioni.
    /// </summary>
    /// <param name="newList">Nuova lista con valori.</param>
    public void UpdateCustomList( IDictionary<int, string> newList ) {
        // This method leaves Selected unchanged, so GetFlags still reports the earlier choice
        // until Selected is replaced.
        if ( newList == null ) {
            CustomList = new Dictionary<int, string>();
            VisibilityCustomField = Visibility.Hidden;
            return;
        }
        // A non-null list is shown even when it is empty.
        CustomList = newList;
        VisibilityCustomField = Visibility.Visible;
    }

    /// <summary>
    /// Funzione per l'aggiornamento del path degli iconfile
    /// </summary>
    /// <param name="path">path delle icone su svg format</param>
    public void UpdatePath( string path ) {
        // Path changes only when the new string differs under ordinal comparison; otherwise no
        // notification is raised.
        Path = path;
    }

}
