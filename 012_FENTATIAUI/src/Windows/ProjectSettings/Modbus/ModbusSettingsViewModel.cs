/*
 * Backs the Modbus settings window by wrapping a PanelModbusViewModel built for the project the
 * workspace reports as loaded. The constructor sets the default title and Save label first, then
 * builds the panel with a grouped layout and its own commands collapsed, and reloads it.
 * SaveCommand writes through that panel and then sets IsDone. Each property setter raises a change
 * notification only when the new value differs from the stored one.
 */
using System;
using System.ComponentModel;
using System.Windows;
using static FENTATIA.ObjectModel.Settings.DataEnum;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MultiProject.Panels.Modbus;

namespace FENTATIA.UI.Windows.ProjectSettings.Modbus;

public class ModbusSettingsViewModel : BaseViewModel
{
    private PanelModbusViewModel _modbusViewModel;
    private ExitCommand _ExitCmd;
    private PanelCommand _PanelCmd;
    private bool _isDone;
    private string _title;
    private string _commandDescription;

    #region ConstructorDestructor

    public ModbusSettingsViewModel()
    {
        ExitCmd = new ExitCommand(this);
        PanelCmd = new PanelCommand(this);
        Title = "Settings";
        CommandDescription = "Save";

        // Under the XAML designer construction stops here, so the workspace is never touched at
        // design time and ModbusViewModel stays null.
        if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;

        // The panel is created for DataType.Modbus with a null third argument, and its command
        // area is collapsed, so Save is offered only through this view model.
        ModbusViewModel = new PanelModbusViewModel(
            DataType.Modbus, WorkSpace.GetProjectLoaded(), null)
        {
            GroupViewMode = DevExpress.Xpf.LayoutControl.LayoutGroupView.Group,
            CommandVisibility = Visibility.Collapsed
        };

        // Reload runs after the object initializer, so the layout and visibility options are
        // already in place when the panel loads its data.
        ModbusViewModel.Reload();
    }

    private static WorkSpace WorkSpace => WorkSpace.Instance;

    #endregion

    public PanelModbusViewModel ModbusViewModel
    {
        get { return _modbusViewModel; }
        set
        {
            if (Equals(_modbusViewModel, value)) return;
            _modbusViewModel = value;
            OnPropertyChanged("ModbusViewModel");
        }
    }

    /// <summary>
    /// Left empty because this view model subscribes to no events and holds nothing to release.
    /// </summary>
    public void BeforeExit()
    {
    }

    /// <summary>
    /// IsDone is set only if Save returns without throwing. ModbusViewModel is null when the view
    /// model was built in design mode.
    /// </summary>
    public void SaveCommand()
    {
        ModbusViewModel.Save();
        IsDone = true;
    }

    public ExitCommand ExitCmd
    {
        get { return _ExitCmd; }
        set
        {
            if (Equals(_ExitCmd, value)) return;
            _ExitCmd = value;
            OnPropertyChanged("ExitCmd");
        }
    }

    public PanelCommand PanelCmd
    {
        get { return _PanelCmd; }
        set
        {
            if (Equals(_PanelCmd, value)) return;
            _PanelCmd = value;
            OnPropertyChanged("PanelCmd");
        }
    }

    public bool IsDone
    {
        get { return _isDone; }
        set
        {
            if (_isDone == value) return;
            _isDone = value;
            OnPropertyChanged("IsDone");
        }
    }

    public string Title
    {
        get { return _title; }
        set
        {
            // Ordinal comparison treats a case-only change, such as "Save" to "save", as a real
            // change and raises the notification.
            if (string.Equals(_title, value, StringComparison.Ordinal)) return;
            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public string CommandDescription
    {
        get { return _commandDescription; }
        set
        {
            if (string.Equals(_commandDescription, value, StringComparison.Ordinal)) return;
            _commandDescription = value;
            OnPropertyChanged("CommandDescription");
        }
    }
}
