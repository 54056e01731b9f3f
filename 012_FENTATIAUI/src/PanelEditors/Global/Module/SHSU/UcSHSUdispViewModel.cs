/*
 * Edits a ShsuDisp option. OnLoad captures the option object, OnUndo copies its stored DispPn,
 * Timeout and Home into the bindable properties, and OnSave writes Timeout and Home back.
 * OnDefault and OnCopyFrom reset or copy only Timeout and Home. OnUndo, OnDefault and OnSave do
 * nothing until OnLoad has found a ShsuDisp. OnUpdateVisibility rebuilds HomeList from DispPn and
 * moves Home to a key that display type offers.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.ObjectModel.OptionModels.Modules.SHSU;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHSU;

public class UcSHSUdispViewModel : GlobalPanelBaseSinViewModel
{
    #region Properties

    /// <summary>
    /// Stays null when Option is not a ShsuDisp, and the early returns in OnUndo, OnDefault and
    /// OnSave rely on that.
    /// </summary>
    private ShsuDisp _opt;

    private IDictionary<int, string> _homeList;
    public IDictionary<int, string> HomeList
    {
        get => _homeList;
        set => SetProperty(ref _homeList, value, () => HomeList);
    }

    private string _dispPn;
    public string DispPn
    {
        get => _dispPn;
        set
        {
            if (_dispPn == value) return;
            _dispPn = value;
            OnPropertyChanged(() => DispPn);
            // Each change of display type asks for the home choices to be refreshed.
            UpdateVisibility();
        }
    }

    private int _timeout;
    public int Timeout
    {
        get => _timeout;
        set
        {
            if (_timeout == value) return;
            _timeout = value;
            OnPropertyChanged(() => Timeout);
        }
    }

    private int _home;
    public int Home
    {
        get => _home;
        set
        {
            if (_home == value) return;
            _home = value;
            OnPropertyChanged(() => Home);
        }
    }
    
    private Visibility _visibilityHome;
    public Visibility VisibilityHome
    {
        get => _visibilityHome;
        set
        {
            if (_visibilityHome == value) return;
            _visibilityHome = value;
            OnPropertyChanged(() => VisibilityHome);
        }
    }
    #endregion
    #region Constructor

    public UcSHSUdispViewModel()
    {
        HomeList = new Dictionary<int, string>();
    }
    
    #endregion
    #region Methods

    protected override void OnLoad()
    {
        _opt = Option as ShsuDisp;
    }

    protected override void OnUndo()
    {
        if (_opt == null)
            return;

        // DispPn is set first, so any Home filtering it triggers runs before the stored Home is
        // assigned, and the stored Home is the value that remains.
        DispPn = _opt.DispPn.Value;
        Timeout = _opt.Timeout.Value;
        Home = _opt.Home.Value;
    }

    protected override void OnDefault()
    {
        if (_opt == null)
            return;
        // DispPn has no default here; only Timeout and Home are reset.
        Timeout = _opt.Timeout.Default;
        Home = _opt.Home.Default;
    }

    protected override void OnCopyFrom(IGlobalEditorPanel gp)
    {
        // Copies only from another panel of this type; DispPn is not copied, so the target keeps
        // its own display type.
        if (gp.GetViewModel() is not UcSHSUdispViewModel objToCopy)
            return;

        Timeout = objToCopy.Timeout;
        Home = objToCopy.Home;
    }
    
    protected override void OnSave()
    {
        if (_opt == null)
            return;

        _opt.Timeout.Value = Timeout;
        _opt.Home.Value = Home;
    }

    /// <summary>
    /// Keys are the Home values and the strings are the shown names. For example, "SHSUTHD" gives
    /// {0: Temperature, 2: Humidity}, so a Home of 1 falls back to 0.
    /// </summary>
    protected override void OnUpdateVisibility()
    {
        var dict = new Dictionary<int, string>();

        // A null or unrecognized DispPn matches no case: HomeList becomes empty, and Home and
        // VisibilityHome keep their values.
        switch (DispPn)
        {
            case "SHSUTD":
                Home = 0; // Use temp only for display
                // Temperature is the only choice here, so the selector is hidden and HomeList
                // stays empty.
                VisibilityHome = Visibility.Collapsed;
                break;
            case "SHSUCOTD":
                dict.Add(0, "Temperature");
                dict.Add(1, "Co2");
                if(Home != 0 && Home != 1)
                    Home = 0;
                VisibilityHome = Visibility.Visible;
                break;
            case "SHSUCOTHD":
                dict.Add(0, "Temperature");
                dict.Add(1, "Co2");
                dict.Add(2, "Humidity");
                if(Home != 0 && Home != 1 && Home != 2)
                    Home = 0;
                VisibilityHome = Visibility.Visible;
                break;
            case "SHSUTHD":
                dict.Add(0, "Temperature");
                dict.Add(2, "Humidity");
                if(Home != 0 && Home != 2)
                    Home = 0;
                VisibilityHome = Visibility.Visible;
                break;
        }

        // Assigned after Home has been adjusted, and it replaces the list on every call, even when
        // the keys are the same.
        HomeList = dict;
    }
    #endregion
}
