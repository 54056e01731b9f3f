/*
 * Backs one function's editor panel: it holds the function model, its title texts, the signal
 * rows, the chosen icon, the selected row's global editor, the location and user note side panels,
 * and the pages that show signal links. A subclass sets FxBaseModel and then calls PostLoad.
 * PostLoad fills the titles, turns link updating on and runs it, calls the subclass hooks that
 * fill icons and rows, and selects the first row. Close(save) then runs on the UI dispatcher. It
 * either commits the location, rows, validation and project insert, or discards by deleting a new
 * function or restoring the name snapshot. In both cases it then disposes the pages and notifies
 * the main panel. SignalList, the link page list and the link-update flag are shared by these
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.FunctionManagers.Location;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;
using FENTATIA.UI.PanelEditors.Global;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.FunctionManagers;

/// <summary>
/// Subclasses fill icons and rows and save their own model through the three abstract hooks, and
/// may override the virtual On* hooks. FxBaseModel must be set before PostLoad does anything, and
/// before Close or the SignalSelected setter run, because those dereference
/// FxBaseModel.RawFunction.
/// </summary>
public abstract class FunctionManagerBaseViewModel : BaseViewModel
{
    /// <summary>
    /// The main view that owns this panel. Close uses its MainPanel for the final notification, and
    /// MainViewViewModel exposes it.
    /// </summary>
    private readonly MainView.MainViewViewModel _mvwm;
    private MainPanel.MainPanelViewModel _mpvm;

    /// <summary>
    /// When true, discarding in Close deletes the function from the project instead of restoring
    /// its name snapshot, and InitLocation starts from the location passed in rather than the
    /// function's own parent location.
    /// </summary>
    protected bool NewCreated;

    /// <summary>
    /// Called by PostLoad after the link pages have been updated; expected to fill IconList.
    /// </summary>
    protected abstract void OnLoadIcons();
    /// <summary>
    /// Called by PostLoad right after OnLoadIcons; once it returns, the first row in SignalList, if
    /// any, becomes the selection.
    /// </summary>
    protected abstract void OnLoadFunctionSignals();
    /// <summary>
    /// First step of SaveViewModel, run before the global signal links are refreshed and before
    /// each row's editor saves.
    /// </summary>
    protected abstract void OnSaveViewModel();

    /// <summary>
    /// Only the collections, the panel command, the expander image and the location view model are
    /// set up here; nothing about the function is read until PostLoad.
    /// </summary>
    protected FunctionManagerBaseViewModel(MainView.MainViewViewModel mvvm)
    {
        _mvwm = mvvm;
        _mpvm = _mvwm.MainPanel;

        IconList = new ObservableCollection<KeyValuePair<string, ImageSource>>();
        SignalList = new AsyncObservableCollection<RowBaseSignalViewModel>();

        PanelCmd = new PanelCommand(this);

        ButtonExpanderImage = ObjManager.LoadImage("Command/AdvancedSettingsOpen.svg");

        PanelLocations = new LocationViewModel(_mvwm, this);

        // Link updating starts switched off so UpdateLinks does nothing while pages register
        // through AddToPageLinks; PostLoad switches it on once the model is loaded.
        _disableUpdateLink = true;
        AllFunctionLinks = new HashSet<int>();
    }

    /// <summary>
    /// Carregamento das configurações da função
    /// </summary>
    protected void PostLoad()
    {
        // With no function model nothing is loaded: titles stay unset, links are not updated, and
        // icons, rows and visibility keep their constructed defaults.
        if (FxBaseModel == null) return;

        FxObjectName = FxBaseModel.RawFunction.Name;
        // FxSmartName is only written when the function has a parent location; otherwise it keeps
        // its current value, which is null on a first load.
        if (FxBaseModel.RawFunction.ParentLoc != null)
            FxSmartName = FxBaseModel.RawFunction.ParentLoc.Path;
        FxTypeName = FxBaseModel.RawFunction.PropName.DefName.Value;

        // The flag must be cleared before UpdateLinks, because while it is set UpdateLinks skips
        // every link page.
        _disableUpdateLink = false;
        UpdateLinks();

        OnLoadIcons();
        OnLoadFunctionSignals();

        // Selecting the first row makes the SignalSelected setter build and show that row's global
        // editor straight away.
        if (SignalList.Count > 0)
            SignalSelected = SignalList[0];

        // Brings panels and titles in line with the Show flags. Both start false, so the side
        // panel starts collapsed and both titles read as "show".
        UpdateShowVisibility();
    }
    
    /// <summary>
    /// Função relacionado ao panel
    /// </summary>
    public FnBase FxBaseModel
    {
        get => _fxBaseModel;
        set
        {
            // Only stores the model; the titles and rows are refreshed by calling PostLoad
            // afterwards.
            if (Equals(_fxBaseModel, value)) return;
            _fxBaseModel = value;
            OnPropertyChanged(nameof(FxBaseModel));
        }
    }

    private FnBase _fxBaseModel;

    /// <summary>
    /// Nome do tipo da função para ser exibida no panel titulo
    /// </summary>
    public string FxTypeName
    {
        get => _fxTypeName;
        set
        {
            if (String.Equals(_fxTypeName, value, StringComparison.Ordinal)) return;
            _fxTypeName = value;
            OnPropertyChanged(nameof(FxTypeName));
        }
    }

    private string _fxTypeName;

    /// <summary>
    /// Nome do objeto para ser exibida no panel titulo
    /// </summary>
    public string FxObjectName
    {
        get => _fxObjectName;
        set
        {
            if (String.Equals(_fxObjectName, value, StringComparison.Ordinal)) return;
            _fxObjectName = value;
            OnPropertyChanged(nameof(FxObjectName));
        }
    }

    private string _fxObjectName;

    /// <summary>
    /// Inforamações do localizador para ser exibida no panel titulo
    /// </summary>
    public string FxSmartName
    {
        get => _fxSmartName;
        set
        {
            if (String.Equals(_fxSmartName, value, StringComparison.Ordinal)) return;
            _fxSmartName = value;
            OnPropertyChanged(nameof(FxSmartName));
        }
    }

    private string _fxSmartName;

    /// <summary>
    /// Comandos para botões do panel, são executados no 'OnPanelCommand'
    /// </summary>
    public PanelCommand PanelCmd
    {
        get => _panelCmd;
        set
        {
            if (Equals(_panelCmd, value)) return;
            _panelCmd = value;
            OnPropertyChanged(nameof(PanelCmd));
        }
    }

    private PanelCommand _panelCmd;

    /// <summary>
    /// Callback dos comandos dos botões do panel
    /// </summary>
    /// <param name="cmd">Comando do botão pressionado</param>
    public void PanelCommand(string cmd)
    {
        // Null or empty commands are dropped here, so OnPanelCommand always receives a non-empty
        // string.
        if (String.IsNullOrEmpty(cmd)) return;
        OnPanelCommand(cmd);
    }

    protected virtual void OnPanelCommand(string cmd) { }


    /// <summary>
    /// Salvar todas as linhas de todos os panels
    /// </summary>
    private void SaveViewModel()
    {
        // The order matters: the subclass saves its model, then all signal links are refreshed,
        // then each row's editor saves, then OnSaveFunctionSignals runs, and only after that are
        // the function's name and path written.
        OnSaveViewModel();

        FENTATIA.Model.Parameters.v2.OptionManager.Instance.UpdateAllSignalLinks();

        // Only rows with an Element are saved. The loop runs over a copied list, so rows added or
        // removed while editors save do not disturb the enumeration.
        foreach (var row in SignalList.Where(o => o.Element!=null).ToList())
        {
            row.PanelEditorGlobal?.GetViewModel().Save();
            
            // A row whose Name now differs from NameOriginal has its element queued in the project
            // for refresh by UId.
            if(row.Element!=null && row.NameOriginal != row.Name)
                Project.AddToBeRefreshed(row.Element.UId);
        }
        
        OnSaveFunctionSignals();

        // Path is written only together with a name change. If the name is unchanged, a new
        // FxSmartName does not reach RawFunction.Path here.
        if (FxBaseModel.RawFunction.Name != FxObjectName)
        {
            FxBaseModel.RawFunction.Name = FxObjectName;
            FxBaseModel.RawFunction.Path = FxSmartName;
        }

        // On every save the function becomes its own ParentMod and its own Provider.
        FxBaseModel.RawFunction.ParentMod = FxBaseModel.RawFunction;
        FxBaseModel.RawFunction.Provider = FxBaseModel.RawFunction;
    }
    
    protected virtual void OnSaveFunctionSignals() { }

    /// <summary>
    /// Called by Close after either committing or discarding, just before the main panel is
    /// notified.
    /// </summary>
    private void DisposePages()
    {
        OnDisposePages();
    }

    protected virtual void OnDisposePages() { }
    
    /// <summary>
    /// Visibilidade do painel auxiliar do panel
    /// </summary>
    public Visibility AuxiliaryVisibility
    {
        get => _auxiliaryVisibility;
        set
        {
            if (_auxiliaryVisibility == value) return;
            _auxiliaryVisibility = value;
            OnPropertyChanged(nameof(AuxiliaryVisibility));
        }
    }

    /// <summary>
    /// Starts collapsed; UpdateShowVisibility makes it visible when either the location tree or the
    /// user note is shown.
    /// </summary>
    private Visibility _auxiliaryVisibility = Visibility.Collapsed;

    /// <summary>
    /// View modal do localizador
    /// </summary>
    public LocationViewModel PanelLocations
    {
        get => _panelLocations;
        set
        {
            if (Equals(_panelLocations, value)) return;
            _panelLocations = value;
            OnPropertyChanged(nameof(PanelLocations));
        }
    }

    private LocationViewModel _panelLocations;

    /// <summary>
    /// Visibilidade do localizador
    /// </summary>
    public Visibility VisiblePanelLocationTree
    {
        get => _visiblePanelLocationTree;
        set
        {
            if (_visiblePanelLocationTree == value) return;
            _visiblePanelLocationTree = value;
            OnPropertyChanged(nameof(VisiblePanelLocationTree));
        }
    }

    private Visibility _visiblePanelLocationTree = Visibility.Collapsed;

    /// <summary>
    /// Titulo do botao de exibir/ocultar localizador
    /// </summary>
    public string LocationTitle
    {
        get => _locationTitle;
        set
        {
            if (String.Equals(_locationTitle, value, StringComparison.Ordinal)) return;
            _locationTitle = value;
            OnPropertyChanged(nameof(LocationTitle));
        }
    }

    /// <summary>
    /// The initial text matches ShowLocation being false; UpdateShowVisibility switches it to the
    /// hide text when the tree is shown.
    /// </summary>
    private string _locationTitle = (string)Keys.Ribbon.Function.LocationShow;


    /// <summary>
    /// Set by UpdateShowVisibility to the negation of ShowLocation; it starts true to match
    /// ShowLocation's initial false.
    /// </summary>
    public bool HideLocation
    {
        get => _hideLocation;
        set
        {
            if (_hideLocation == value) return;
            _hideLocation = value;
            OnPropertyChanged(nameof(HideLocation));
        }
    }

    private bool _hideLocation = true;

    /// <summary>
    /// Any change reruns UpdateShowVisibility, so the tree visibility, the side panel, the title
    /// and HideLocation follow the flag.
    /// </summary>
    public bool ShowLocation
    {
        get => _showLocation;
        set
        {
            if (_showLocation != value)
            {
                _showLocation = value;
                OnPropertyChanged(nameof(ShowLocation));
                UpdateShowVisibility();
            }
        }
    }

    private bool _showLocation;

    /// <summary>
    /// Visibilidade da observação do usuário
    /// </summary>
    public Visibility VisiblePanelUserNote
    {
        get => _visiblePanelUserNote;
        set
        {
            if (_visiblePanelUserNote == value) return;
            _visiblePanelUserNote = value;
            OnPropertyChanged(nameof(VisiblePanelUserNote));
        }
    }

    private Visibility _visiblePanelUserNote = Visibility.Collapsed;

    /// <summary>
    /// Titulo do botao de exibir/ocultar observação do usuário
    /// </summary>
    public string UserNoteTitle
    {
        get => _userNoteTitle;
        set
        {
            if (String.Equals(_userNoteTitle, value, StringComparison.Ordinal)) return;
            _userNoteTitle = value;
            OnPropertyChanged(nameof(UserNoteTitle));
        }
    }

    private string _userNoteTitle = (string)Keys.Ribbon.Function.UserNoteShow;

    /// <summary>
    /// Set by UpdateShowVisibility to the negation of ShowUserNote; it starts true to match
    /// ShowUserNote's initial false.
    /// </summary>
    public bool HideUserNote
    {
        get => _hideUserNote;
        set
        {
            if (_hideUserNote == value) return;
            _hideUserNote = value;
            OnPropertyChanged(nameof(HideUserNote));
        }
    }

    private bool _hideUserNote = true;

    /// <summary>
    /// Any change reruns UpdateShowVisibility, so the note visibility, the side panel, the title
    /// and HideUserNote follow the flag.
    /// </summary>
    public bool ShowUserNote
    {
        get => _showUserNote;
        set
        {
            if (_showUserNote != value)
            {
                _showUserNote = value;
                OnPropertyChanged(nameof(ShowUserNote));
                UpdateShowVisibility();
            }
        }
    }

    private bool _showUserNote;

    public string UserNote
    {
        get => _userNote;
        set
        {
            if (_userNote != value)
            {
                _userNote = value;
                OnPropertyChanged(nameof(UserNote));
            }
        }
    }

    private string _userNote;

    /// <summary>
    /// Derives every dependent value from the two flags. For example, ShowLocation true and
    /// ShowUserNote false give a visible tree, a visible side panel, the location-hide title and
    /// HideLocation false, together with a collapsed note, the note-show title and HideUserNote
    /// true.
    /// </summary>
    private void UpdateShowVisibility()
    {
        VisiblePanelLocationTree = ShowLocation ? Visibility.Visible : Visibility.Collapsed;
        AuxiliaryVisibility = (ShowLocation || ShowUserNote) ? Visibility.Visible : Visibility.Collapsed;
        LocationTitle = (string)(ShowLocation ? Keys.Ribbon.Function.LocationHide : Keys.Ribbon.Function.LocationShow);
        HideLocation = !ShowLocation;

        VisiblePanelUserNote = ShowUserNote ? Visibility.Visible : Visibility.Collapsed;
        AuxiliaryVisibility = (ShowLocation || ShowUserNote) ? Visibility.Visible : Visibility.Collapsed;
        UserNoteTitle = (string)(ShowUserNote ? Keys.Ribbon.Function.UserNoteHide : Keys.Ribbon.Function.UserNoteShow);
        HideUserNote = !ShowUserNote;
    }


    /// <summary>
    /// Faz o fechamento do panel e salva ou não as configurações
    /// </summary>
    public void Close(bool save)
    {
        // The queued action reads the flag from this field rather than from the parameter.
        _save = save;

        // All work runs through InvokeIfNotNullAndRequired at Normal priority. When
        // Application.Current is null, the null-conditional call skips the whole close, including
        // saving, disposal and the notification.
        Application.Current?.InvokeIfNotNullAndRequired(() =>
        {
            // The chosen location is read before SaveLocations runs. This happens only when
            // saving.
            if (_save)
                FxBaseModel.RawFunction.ParentLoc = PanelLocations?.GetFunctionLocation();

            // The location panel always gets the save flag, so it can commit or revert its own
            // state whether or not the function is saved.
            PanelLocations?.SaveLocations(_save);

            if (_save)
            {
                // Rows and names are saved before Validation, so validation sees the edited
                // values.
                SaveViewModel();

                FxBaseModel.Validation();

                // A function with no location falls back to the project's first location. If the
                // project has none, a new location is created as its own parent, module and
                // provider and inserted before the function is attached to it.
                if (FxBaseModel.RawFunction.ParentLoc == null)
                {
                    // Não tem localizador: atribuir o Localizador Principal    
                    var loc = Project.GetAllLocations().FirstOrDefault();
                    if (loc == null)
                    {
                        loc = FactoryMain.GetLocation();
                        loc.ParentLoc = loc;
                        loc.ParentMod = loc;
                        loc.Provider = loc;

                        Project.Insert(loc);
                    }
                    FxBaseModel.RawFunction.ParentLoc = loc;
                }

                // Runs for both new and existing functions: the function is inserted and then
                // queued for refresh by its UId.
                Project.Insert(FxBaseModel.RawFunction);
                Project.AddToBeRefreshed(FxBaseModel.RawFunction.UId);
            }
            else
            {
                // Discarding a new function removes it from the project. For an existing one only
                // the name property's snapshot is restored here, and SaveViewModel does not run,
                // so the row editors are not saved.
                if (NewCreated)
                {
                    Project.Delete(FxBaseModel.RawFunction);
                }
                else
                {
                    FxBaseModel.RawFunction.PropName.RestoreSnapshot();
                }
            }

            DisposePages();

            // The main panel is notified after pages are disposed, on both the save and the
            // discard path.
            _mvwm.MainPanel.FunctionManagerNotification();
        }, DispatcherPriority.Normal);
    }

    private bool _save;
    /// <summary>
    /// Lista de icones do tipo da função do panel
    /// </summary>
    public ObservableCollection<KeyValuePair<string, ImageSource>> IconList
    {
        get => _iconList;
        set
        {
            if (Equals(_iconList, value)) return;
            _iconList = value;
            OnPropertyChanged(nameof(IconList));
        }
    }
    private ObservableCollection<KeyValuePair<string, ImageSource>> _iconList;

    /// <summary>
    /// Icone selecionado da função do panel
    /// </summary>
    public KeyValuePair<string, ImageSource> IconSelected
    {
        get => _iconSelected;
        set
        {
            if (EqualityComparer<KeyValuePair<string, ImageSource>>.Default.Equals(_iconSelected, value))
                return;

            // A new pair whose key equals the current key is ignored, even if its image differs,
            // so no change is raised and rows keep their images.
            if (_iconSelected.Key != value.Key)
            {
                _iconSelected = value;
                OnPropertyChanged(nameof(IconSelected));

                // Only top-level signal rows, where RowId equals RowParentId, take the new image;
                // linked option rows added by AddSignalLinks keep theirs.
                foreach (var row in SignalList
                             .Where(o => o.Signal != null
                                         && o.RowId == o.RowParentId)
                             .ToList())
                {
                    row.ImagePath = IconSelected.Value;
                }
            }
        }
    }

    private KeyValuePair<string, ImageSource> _iconSelected;
    /// <summary>
    /// Lista dos sinais do panel
    /// </summary>
    public ObservableCollection<RowBaseSignalViewModel> SignalList
    {
        get => _signalList;
        set
        {
            if (Equals(_signalList, value)) return;
            _signalList = value;
            OnPropertyChanged(nameof(SignalList));
        }
    }
    private ObservableCollection<RowBaseSignalViewModel> _signalList;

    /// <summary>
    /// Filtro dos sinais que estão aparecendo na lista
    /// </summary>
    public CriteriaOperator FilterCriteriaRows
    {
        get => _filterCriteriaRows;
        set
        {
            if (Equals(_filterCriteriaRows, value)) return;
            _filterCriteriaRows = value;
            OnPropertyChanged(nameof(FilterCriteriaRows));
        }
    }
    /// <summary>
    /// Builds a RowId-in-list filter for the rows grid. For example, visibleList {5, 7} leaves only
    /// the rows with RowId 5 or 7 shown. The single In condition is combined onto a null starting
    /// value with &amp;=.
    /// </summary>
    protected void UpdateSignalListFilterCriteria(IList<int> visibleList)
    {
        var lres = new List<CriteriaOperator>
        {
            new InOperator("RowId", visibleList)
        };

        CriteriaOperator op = null;
        foreach (var lprop in lres)
            op &= lprop;

        FilterCriteriaRows = op;
    }
    private CriteriaOperator _filterCriteriaRows;


    /// <summary>
    /// Item selecionado
    /// </summary>
    public RowBaseSignalViewModel SignalSelected
    {
        get => _signalSelected;
        set
        {
            // Compares by reference, so selecting an equal but different row instance still counts
            // as a change.
            if (!ReferenceEquals(_signalSelected, value))
            {
                _signalSelected = value;
                OnPropertyChanged(nameof(SignalSelected));

                if (_signalSelected != null)
                {
                    // The editor is built once per row and cached on the row, so selecting the row
                    // again reuses it; rows without a Signal never get one.
                    if (_signalSelected.Signal != null && _signalSelected.PanelEditorGlobal == null)
                    {
                        _signalSelected.PanelEditorGlobal = GlobalPanelEditorHelper.GetEditor(
                            _signalSelected.Signal,
                            FxBaseModel.RawFunction, this);
                    }

                    // When the row has no editor, the panel is collapsed while PanelEditorGlobal
                    // is set to null. On a null selection the previous editor stays assigned but
                    // is hidden.
                    PanelEditorGlobal = _signalSelected.PanelEditorGlobal;
                    VisibilityPanelEditorGlobal = _signalSelected.PanelEditorGlobal != null
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                else
                {
                    VisibilityPanelEditorGlobal = Visibility.Collapsed;
                }
            }
        }
    }
    
    private RowBaseSignalViewModel _signalSelected;

    /// <summary>
    /// Painel do editor global
    /// </summary>
    public IGlobalEditorPanel PanelEditorGlobal
    {
        get => _panelEditorGlobal;
        set
        {
            if (Equals(_panelEditorGlobal, value)) return;
            _panelEditorGlobal = value;
            OnPropertyChanged(nameof(PanelEditorGlobal));
        }
    }
    private IGlobalEditorPanel _panelEditorGlobal;

    /// <summary>
    /// Visibilidade do painel de edidor global
    /// </summary>
    public Visibility VisibilityPanelEditorGlobal
    {
        get => _visibilityPanelEditorGlobal;
        set
        {
            if (_visibilityPanelEditorGlobal == value) return;
            _visibilityPanelEditorGlobal = value;
            OnPropertyChanged(nameof(VisibilityPanelEditorGlobal));
        }
    }
    private Visibility _visibilityPanelEditorGlobal;

    /// <summary>
    /// Visualizar a coluna de teste
    /// </summary>
    public bool VisibleSignalTest
    {
        get => _visibleSignalTest;
        set
        {
            if (_visibleSignalTest == value) return;
            _visibleSignalTest = value;
            OnPropertyChanged(nameof(VisibleSignalTest));
        }
    }
    private bool _visibleSignalTest;

    /// <summary>
    /// Exibe os sinais que esta em link com a função
    /// </summary>
    protected void AddSignalLinks(ISignal iSig)
    {
        // Adds one row for each option group linked to the signal. For example, signal 12 linked
        // to function 40 with parameter 3 gives key "12.40" and rowKey "12.40.3". A header row for
        // the owning function is added once per key, and only when that owner id resolves to an
        // IFunction in the project; the option row is added in every case.
        foreach (var lopt in FENTATIA.Model.Parameters.v2.OptionManager.Instance.GetLinkedGroups(iSig.UId))
        {
            var key = iSig.UId + "." + lopt.Identifier.OwnerId;
            var rowKey = key + "." + lopt.ParameterId.Value;

            if (SignalList.FirstOrDefault(o => o.RowKey == key) == null)
            {
                if (Project[lopt.Identifier.OwnerId] is IFunction f)
                    SignalList.Add(new RowBaseSignalViewModel(this, f, iSig.UId));
            }

            SignalList.Add(new RowBaseSignalViewModel(this, lopt, rowKey, key));
        }
    }



    /// <summary>
    /// Definir status do localizador
    /// </summary>
    public void InitLocation(ILocation mpLoc)
    {
        // -1 is passed on when neither branch applies: a new function with no location given, or
        // an existing function without a parent location.
        int locId = -1;

        // A new function takes the caller's location; an existing one takes its own parent
        // location, even if a location is passed in.
        if (NewCreated && mpLoc != null)
            locId = mpLoc.UId;
        else if (FxBaseModel.RawFunction.ParentLoc != null)
            locId = FxBaseModel.RawFunction.ParentLoc.UId;

        if (PanelLocations != null)
        {
            // SetLocation runs through the dispatcher helper at Normal priority, and only when a
            // location view model exists.
            Application.Current?.InvokeIfNotNullAndRequired(() =>
            {
                PanelLocations.SetLocation(locId);
            }, DispatcherPriority.Normal);
        }
    }

    /// <summary>
    /// Updates the title path and passes it on only to top-level signal rows, where RowId equals
    /// RowParentId and a Signal is present.
    /// </summary>
    public void UpdatePath(string path)
    {
        FxSmartName = path;
        foreach (var row in SignalList.Where(o => o.RowId == o.RowParentId && o.Signal != null))
            row.UpdatePath(path);
    }
    
    public void UpdateSignalProperty()
    {
        OnUpdateSignalProperty();
    }

    protected virtual void OnUpdateSignalProperty() { }

    /// <summary>
    /// Sets step, range and test value for one signal row (math and multigate outputs) from the
    /// signal's resolution; a null signal or one with no row is ignored.
    /// </summary>
    protected void SignalPropertyChange(ISignal iSig)
    {
        if (iSig == null) return;
        // The row is found by RowId equal to the signal's UId; with no such row, nothing changes.
        var se = SignalList.FirstOrDefault(o => o.RowId == iSig.UId);
        if (se == null) return;

        // Bounds are rounded to the step's decimals, e.g. Dp2 with a max of 12.345 gives an
        // increment of 0.01 and ValidMax 12.35.
        switch (iSig.GetSignalProperty().Resolution.Value)
        {
            case FENTATIA.Common.Resolution.ResolutionEnum.Dp1:
                se.Increment = 0.1;
                se.ValidMax = System.Math.Round(iSig.GetSignalProperty().ValueMax.Value, 1);
                se.ValidMin = System.Math.Round(iSig.GetSignalProperty().ValueMin.Value, 1);
                break;

            case FENTATIA.Common.Resolution.ResolutionEnum.Dp2:
                se.Increment = 0.01;
                se.ValidMax = System.Math.Round(iSig.GetSignalProperty().ValueMax.Value, 2);
                se.ValidMin = System.Math.Round(iSig.GetSignalProperty().ValueMin.Value, 2);
                break;

            case FENTATIA.Common.Resolution.ResolutionEnum.Dp3:
                se.Increment = 0.001;
                se.ValidMax = System.Math.Round(iSig.GetSignalProperty().ValueMax.Value, 3);
                se.ValidMin = System.Math.Round(iSig.GetSignalProperty().ValueMin.Value, 3);
                break;

            case FENTATIA.Common.Resolution.ResolutionEnum.Dp0:
            // Dp0 and any unlisted resolution fall back to whole-number steps and bounds.
            default:
                se.Increment = 1;
                se.ValidMax = System.Math.Round(iSig.GetSignalProperty().ValueMax.Value);
                se.ValidMin = System.Math.Round(iSig.GetSignalProperty().ValueMin.Value);
                break;
        }

        // The test value starts from the signal's check value and is clamped to the rounded
        // bounds. For example, a check value of 15 with ValidMax 12.35 becomes 12.35, and -3 with
        // ValidMin 0 becomes 0.
        se.TestValueDouble = iSig.GetSignalProperty().ValueCheck.Value;
        if (se.TestValueDouble < se.ValidMin) se.TestValueDouble = se.ValidMin;
        if (se.TestValueDouble > se.ValidMax) se.TestValueDouble = se.ValidMax;
        se.VisibilityTestValue = Visibility.Visible;
    }
    
    /// <summary>
    /// The pages of the manager, in the order they were made; each page adds itself.
    /// </summary>
    public ObservableCollection<FunctionManagerPageViewModel> Pages { get; } = new ObservableCollection<FunctionManagerPageViewModel>();

    /// <summary>
    /// The main view, whose function manager commands save or discard and return.
    /// </summary>
    public MainView.MainViewViewModel MainViewViewModel => _mvwm;

    /// <summary>
    /// The page currently shown; setting the same page again raises no change.
    /// </summary>
    public FunctionManagerPageViewModel PageCurrent
    {
        get => _pageCurrent;
        set
        {
            if (Equals(_pageCurrent, value)) return;
            _pageCurrent = value;
            OnPropertyChanged(nameof(PageCurrent));
        }
    }

    private FunctionManagerPageViewModel _pageCurrent;
    
    /// <summary>
    /// Also guards against re-entry: while UpdateLinks loops over the pages the flag is set, so a
    /// nested UpdateLinks call returns at once.
    /// </summary>
    private bool _disableUpdateLink;
    /// <summary>
    /// Created on the first AddToPageLinks call and null until then, which UpdateLinks and
    /// PanelEditorDataChanged both check.
    /// </summary>
    private IList<LinkPageVm> _pageLinks;
    /// <summary>
    /// Created empty by the constructor.
    /// </summary>
    public HashSet<int> AllFunctionLinks;
    
    /// <summary>
    /// Pages are kept in the order they were added, and UpdateLinks and PanelEditorDataChanged
    /// visit them in that order.
    /// </summary>
    protected void AddToPageLinks(LinkPageVm pageLink)
    {
        _pageLinks ??= new List<LinkPageVm>();
        _pageLinks.Add(pageLink);
    }

    /// <summary>
    /// Switching swaps the expander icon between the close image (true) and the open image (false);
    /// the constructor loads the open image to match the initial false.
    /// </summary>
    public bool ToggleExpander
    {
        get => _toggleExpander;
        set
        {
            if (_toggleExpander != value)
            {
                _toggleExpander = value;
                OnPropertyChanged(nameof(ToggleExpander));

                ButtonExpanderImage = _toggleExpander
                    ? ObjManager.LoadImage("Command/AdvancedSettingsClose.svg")
                    : ObjManager.LoadImage("Command/AdvancedSettingsOpen.svg");
            }
        }
    }

    private bool _toggleExpander;

    /// <summary>
    /// Imagem do expander do botão de abrir/fechar configuração
    /// </summary>
    public ImageSource ButtonExpanderImage
    {
        get => _buttonExpanderImage;
        set
        {
            if (Equals(_buttonExpanderImage, value)) return;
            _buttonExpanderImage = value;
            OnPropertyChanged(nameof(ButtonExpanderImage));
        }
    }
    private ImageSource _buttonExpanderImage;

    /// <summary>Mudando de página</summary>
    public void PageChanged()
    {
        OnPageChanged();
    }
    
    /// <summary>Mudando de página</summary>
    protected virtual void OnPageChanged(){ }


    /// <summary>
    /// Asks every registered link page to refresh its linked signals, but only once PostLoad has
    /// enabled updates and only when no update is already running.
    /// </summary>
    public void UpdateLinks()
    {
        if (!_disableUpdateLink)
        {
            _disableUpdateLink = true;
            if (_pageLinks != null)
            {
                foreach (var pg in _pageLinks)
                    pg.UpdateSignalLinked();
            }
            _disableUpdateLink = false;
        }
    }

    /// <summary>
    /// Forwards the changed id to every registered link page; it does nothing when no page has
    /// registered. Unlike UpdateLinks, it has no re-entry flag.
    /// </summary>
    public void PanelEditorDataChanged(int id)
    {
        if (_pageLinks == null) return;
        foreach (var pag in _pageLinks)
            pag.PanelEditorDataChanged(id);
    }

    /// <summary>
    /// Forwards to OnUpdateOptions, whose base version does nothing.
    /// </summary>
    public void UpdateOptions()
    {
        OnUpdateOptions();
    }

    protected virtual void OnUpdateOptions()
    {
        
    }

    /// <summary>
    /// The location and user note panel titles come from a plain cast of the key, while the Group*
    /// texts below call Localize on each read.
    /// </summary>
    public string PanelLocationTitle => (string)Keys.Function.Generic.PanelLocation;

    public string PanelUserNoteTitle => (string)Keys.Function.Generic.PanelUserNote;

    public string GroupOptions => Keys.Function.Group.Options.Localize();
    public string GroupInput => Keys.Function.Group.Input.Localize();
    public string GroupOutput => Keys.Function.Group.Output.Localize();
    public string GroupFeedback => Keys.Function.Group.Feedback.Localize();
    public string GroupSmsCmd => Keys.Function.Group.SmsCmd.Localize();
    public string GroupSmsTrigger => Keys.Function.Group.SmsTrigger.Localize();
    public string GroupSmsMessage => Keys.Function.Group.SmsMessage.Localize();
    public string GroupProbe => Keys.Function.Group.Probe.Localize();
    public string GroupLight => Keys.Function.Group.Light.Localize();
    public string GroupZoneAlarm => Keys.Function.Group.ZoneAlarm.Localize();
    public string GroupSiren => Keys.Function.Group.Siren.Localize();
    public string GroupAlarm => Keys.Function.Group.Alarm.Localize();
    public string GroupCommand => Keys.Function.Group.Command.Localize();
    public string GroupCounter => Keys.Function.Group.Counter.Localize();
    public string GroupInputSiren => Keys.Function.Group.InputSiren.Localize();
    public string GroupTemperatureZone => Keys.Function.Group.TemperatureZone.Localize();
    public string GroupWind => Keys.Function.Group.Wind.Localize();
    public string GroupTemperature => Keys.Function.Group.Temperature.Localize();
    public string GroupRain => Keys.Function.Group.Rain.Localize();
    public string GroupEmergency => Keys.Function.Group.Emergency.Localize();
    public string GroupMotorSignal => Keys.Function.Group.MotorSignal.Localize();
    public string GroupMotorModule => Keys.Function.Group.MotorModule.Localize();
    public string GroupReadyTime => Keys.Function.Group.ReadyTime.Localize();
    public string GroupDayLight => Keys.Function.Group.DayLight.Localize();
    public string GroupRoomLight => Keys.Function.Group.RoomLight.Localize();
    public string GroupAutomationAnalog => Keys.Function.Group.AutomationAnalog.Localize();
    public string GroupPowerSupply => Keys.Function.Group.PowerSupply.Localize();
    public string GroupOccupancy => Keys.Function.Group.Occupancy.Localize();
    public string GroupOutdoorLight => Keys.Function.Group.OutdoorLight.Localize();
    public string GroupAutomationCalendar => Keys.Function.Group.AutomationCalendar.Localize();
    public string GroupAutomationSignals => Keys.Function.Group.AutomationSignals.Localize();
    public string GroupCorridor => Keys.Function.Group.Corridor.Localize();
    public string GroupGlass => Keys.Function.Group.Glass.Localize();
    public string GroupAnalogOutput => Keys.Function.Group.AnalogOutput.Localize();
    public string GroupCalendar => Keys.Function.Group.Calendar.Localize();
    public string GroupTableTc => Keys.Function.Group.TableTc.Localize();
    public string GroupDisplay => Keys.Function.Group.Display.Localize();
    public string GroupHumidity => Keys.Function.Group.Humidity.Localize();
    public string GroupCo2 => Keys.Function.Group.Co2.Localize();
    public string GroupDctOutputDigital => Keys.Function.Group.DctOutputDigital.Localize();
    public string GroupSettings => Keys.Function.Group.Settings.Localize();
    public string GroupFunctionSignals => Keys.Function.Group.FunctionSignals.Localize();

    /// <summary>
    /// Resolved through GetInstance on every access rather than held in a field.
    /// </summary>
    protected Project Project => Project.GetInstance();

    protected static IEventService EvtService => FactoryEventService.GetEventService();

    /// <summary>
    /// Used for image loading, including the expander icons in the constructor and in
    /// ToggleExpander.
    /// </summary>
    protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
}
