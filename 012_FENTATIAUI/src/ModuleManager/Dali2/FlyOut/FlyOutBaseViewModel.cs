/*
 * Base view model for a Dali2 fly-out panel. It holds the panel's type, name, message and open
 * state, and routes commands from the view into overridable hooks. A new IsOpen value raises
 * notification and then calls OpenPanel or ClosePanel, and each of those only forwards to an empty
 * virtual hook. The constructor binds a FlyOutCommand to this instance, and that command feeds
 * every string parameter into PanelCmdExecute.
 */
using System;
using System.Windows;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut;

public class FlyOutBaseViewModel : BaseViewModel
{
    private string _Type;
    public string Type
    {
        get => _Type;
        set
        {
            if (string.Equals(_Type, value, StringComparison.Ordinal)) return;
            _Type = value;
            OnPropertyChanged();
        }
    }

    private string _name;
    public string Name
    {
        get => _name;
        set
        {
            if (string.Equals(_name, value, StringComparison.Ordinal)) return;
            _name = value;
            OnPropertyChanged();
        }
    }

    private string _message;
    public string Msg
    {
        get => _message;
        set
        {
            if (string.Equals(_message, value, StringComparison.Ordinal)) return;
            _message = value;
            OnPropertyChanged();
        }
    }

    private bool _isOpen;
    public bool IsOpen
    {
        get => _isOpen;
        set
        {
            if (_isOpen == value) return;
            _isOpen = value;
            OnPropertyChanged();
            // The hook runs after notification and only when the value actually changed, so
            // assigning the current value never reopens or recloses the panel.
            if (IsOpen) OpenPanel();
            else ClosePanel();
        }
    }

    /// <summary>
    /// Goes through the IsOpen setter, so the matching open or close hook runs.
    /// </summary>
    public void ToggleOpen()
    {
        IsOpen = !IsOpen;
    }

    public void OpenPanel()
    {
        OnOpenPanel();
    }

    protected virtual void OnOpenPanel()
    {
    }

    public void ClosePanel()
    {
        OnClosePanel();
    }

    protected virtual void OnClosePanel()
    {
    }

    public FlyOutBaseViewModel()
    {
        FlyOutCmd = new FlyOutCommand(this);
    }

    /// <summary>
    /// Static shortcuts to the model singletons, shared by every fly-out; each read returns the
    /// current Instance.
    /// </summary>
    protected static WorkSpace WorkSpace => WorkSpace.Instance;
    protected static IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
    protected static ICtrlManager CtrlManager => global::FENTATIA.Model.CtrlManager.CtrlManager.Instance;

    #region Kontrolka

    private FlyOutCommand _flyOutCmd;
    public FlyOutCommand FlyOutCmd
    {
        get => _flyOutCmd;
        set
        {
            if (Equals(_flyOutCmd, value)) return;
            _flyOutCmd = value;
            OnPropertyChanged();
        }
    }

    private string _flyOutCmdText;
    public string FlyOutCmdText
    {
        get => _flyOutCmdText;
        set
        {
            if (string.Equals(_flyOutCmdText, value, StringComparison.Ordinal)) return;
            _flyOutCmdText = value;
            OnPropertyChanged();
        }
    }

    private string _flyOutCmdParameter;
    public string FlyOutCmdParameter
    {
        get => _flyOutCmdParameter;
        set
        {
            if (string.Equals(_flyOutCmdParameter, value, StringComparison.Ordinal)) return;
            _flyOutCmdParameter = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Starts Hidden and stays that way until something sets it.
    /// </summary>
    private Visibility _flyOutCmdVisibility = Visibility.Hidden;
    public Visibility FlyOutCmdVisibility
    {
        get => _flyOutCmdVisibility;
        set
        {
            if (_flyOutCmdVisibility == value) return;
            _flyOutCmdVisibility = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Null or empty commands are ignored. "Close" sets IsOpen to false, which runs ClosePanel only
    /// if the panel was open. A command equal to FlyOutCmdParameter goes to
    /// OnPanelCmdParameterExecuted and anything else goes to OnPanelCmdExecute. For example, with
    /// parameter "Apply", "Apply" takes the first path and "Refresh" takes the second.
    /// </summary>
    public void PanelCmdExecute(string cmd)
    {
        if (string.IsNullOrEmpty(cmd)) return;
        if (cmd == "Close")
        {
            IsOpen = false;
            return;
        }

        // A whitespace-only cmd that equals the parameter fails this test and falls through to
        // OnPanelCmdExecute.
        if (cmd == FlyOutCmdParameter && !string.IsNullOrWhiteSpace(cmd))
        {
            OnPanelCmdParameterExecuted(cmd);
        }
        else
        {
            OnPanelCmdExecute(cmd);
        }
    }

    /// <summary>
    /// By default this treats the parameter command like any other, so a subclass that overrides
    /// only OnPanelCmdExecute still receives it.
    /// </summary>
    protected virtual void OnPanelCmdParameterExecuted(string cmd)
    {
        OnPanelCmdExecute(cmd);
    }

    protected virtual void OnPanelCmdExecute(string cmd)
    {
    }

    #endregion
}
