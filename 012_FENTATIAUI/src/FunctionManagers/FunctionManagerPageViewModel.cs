using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers;

/// <summary>
/// Classe per diventare l'item di una pagina per le viste dei panel e per la generazione delle visualizzazioni da AppBar.
/// </summary>
public class FunctionManagerPageViewModel : BaseViewModel {

    /// <summary>
    /// Wraps one editor page: its view, its optional link view model, and the owning function
    /// manager that tracks which page is current.
    /// </summary>
    private UserControl _pageUserControl;
    private LinkPageVm _vm;
    private FunctionManagerBaseViewModel _fmvm;
    private string _name;
    private bool _isSelected;
    private Visibility _visibilityAccordionPage;
    private Visibility _visibilityPanelPage;
    private bool _enablePage;

    /// <summary>
    /// Public Constructor: FunctionManagerPageViewModel.
    /// </summary>
    /// <param name="uc">UserControl di riferimento.</param>
    /// <param name="title">Titolo della pagina.</param>
    /// <param name="fmvm">FunctionManagerBaseViewModel.</param>
    public FunctionManagerPageViewModel( UserControl uc, string title, FunctionManagerBaseViewModel fmvm ) {
        PageUserControl = uc;
        Fmvm = fmvm;
        fmvm?.Pages.Add( this );
        Name = title;
        IsSelected = false;
        // Both constructors start the page hidden and unselected; selecting it or enabling it is
        // what makes it visible.
        VisibilityPanelPage = Visibility.Hidden;
    }

    /// <summary>
    /// Public Constructor: FunctionManagerPageViewModel.
    /// </summary>
    /// <param name="uc">UserControl di riferimento.</param>
    /// <param name="title">Titolo della pagina.</param>
    /// <param name="fmvm">FunctionManagerBaseViewModel.</param>
    /// <param name="vm">LinkPageVm per le gestioni con i link e pannelli esterni.</param>
    public FunctionManagerPageViewModel( UserControl uc, string title, LinkPageVm vm, FunctionManagerBaseViewModel fmvm ) {
        // This overload is for pages that carry a LinkPageVm, which IsSelected initializes and
        // refreshes each time the page is selected.
        PageUserControl = uc;
        Vm = vm;
        Fmvm = fmvm;
        fmvm?.Pages.Add( this );
        Name = title;
        IsSelected = false;
        VisibilityPanelPage = Visibility.Hidden;
    }


    public UserControl PageUserControl {
        get => _pageUserControl;
        set {
            if ( Equals( _pageUserControl, value ) ) return;
            _pageUserControl = value;
            OnPropertyChanged();
        }
    }

    public LinkPageVm Vm {
        get => _vm;
        set {
            if ( Equals( _vm, value ) ) return;
            _vm = value;
            OnPropertyChanged();
        }
    }

    private FunctionManagerBaseViewModel Fmvm {
        get => _fmvm;
        set {
            if ( Equals( _fmvm, value ) ) return;
            _fmvm = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Nome della pagina per la visualizzazione nel Ribbon.
    /// </summary>
    public string Name {
        get => _name;
        set {
            if ( string.Equals( _name, value, StringComparison.Ordinal ) ) return;
            _name = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Property is used to determine if the pane is currently showing.
    /// </summary>
    public bool IsSelected {
        get => _isSelected;
        set {
            if ( _isSelected != value ) {
                _isSelected = value;
                OnPropertyChanged();
                // Selecting shows the page. Deselecting only hides it and does not notify the
                // owner, so the owner learns of page changes only from the page that becomes
                // selected.
                if ( _isSelected ) {
                    VisibilityPanelPage = Visibility.Visible;
                    // Without an owner the page still becomes visible, but the link view model is
                    // neither initialized nor refreshed, and no page change is reported.
                    if ( Fmvm != null ) {
                        // Init runs before Refresh, and both run before the owner is told about
                        // the change, so PageChanged sees a page whose data is already loaded.
                        Vm?.Init();
                        Vm?.Refresh();
                        Fmvm.PageCurrent = this;
                        Fmvm.PageChanged();
                    }
                } else {
                    VisibilityPanelPage = Visibility.Hidden;
                }
            }
        }
    }

    /// <summary>
    /// Proprirtà per nascondere la pagina negli accordion
    /// </summary>
    public Visibility VisibilityAccordionPage {
        get => _visibilityAccordionPage;
        set {
            if ( _visibilityAccordionPage == value ) return;
            _visibilityAccordionPage = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Proprirtà per nascondere la pagina e non aggiornare la vm.
    /// </summary>
    public Visibility VisibilityPanelPage {
        get => _visibilityPanelPage;
        set {
            if ( _visibilityPanelPage == value ) return;
            _visibilityPanelPage = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Proprietà per abilitare la pagina e mostrarne il pannello.
    /// </summary>
    public bool EnablePage {
        get => _enablePage;
        set {
            if ( _enablePage != value ) {
                _enablePage = value;
                OnPropertyChanged();
                // EnablePage and IsSelected both write VisibilityPanelPage, so whichever was set
                // last decides the visibility.
                VisibilityPanelPage = EnablePage
                    ? Visibility.Visible : Visibility.Hidden;
            }
        }
    }
}
