using System;
using System.Windows.Controls;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers;

/// <summary>
/// Classe di supporto per il caricamento dei pannelli.
/// </summary>
public class PanelData : BaseViewModel {

    private UserControl _uc;
    private FunctionManagerBaseViewModel _vm;
    private string _FunctionManagerTitle;

    /// <summary>
    /// Propriatà UserControl.
    /// </summary>
    public UserControl Uc {
        get => _uc;
        set {
            if ( Equals( _uc, value ) ) {
                return;
            }

            _uc = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Propriatà ViewModel.
    /// </summary>
    public FunctionManagerBaseViewModel Vm {
        get => _vm;
        set {
            if ( Equals( _vm, value ) ) {
                return;
            }

            _vm = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Funzione per il controllo dei validità dei dati.
    /// </summary>
    /// <returns></returns>
    public bool Valid() {
        // Valid is the step that binds the view to its view model. It sets the DataContext only
        // when both are present and returns whether it did.
        bool lrt = Uc != null && Vm != null;
        if ( lrt ) {
            Uc.DataContext = Vm;
        }
        return lrt;
    }

    /// <summary>
    /// Pulisce le proprietà.
    /// </summary>
    public void Delete() {
        // Only the view and view model are cleared; FunctionManagerTitle keeps its value.
        Uc = null;
        Vm = null;
    }

    /// <summary>
    /// Proprietà del titolo della funzione
    /// </summary>
    public string FunctionManagerTitle {
        get => _FunctionManagerTitle;
        set {
            if ( string.Equals( _FunctionManagerTitle, value, StringComparison.Ordinal ) ) {
                return;
            }

            _FunctionManagerTitle = value;
            OnPropertyChanged();
        }
    }

}
