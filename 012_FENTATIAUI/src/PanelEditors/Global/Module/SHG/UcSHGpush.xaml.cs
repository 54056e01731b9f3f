/*
 * Backs a settings panel for a push option with a buzzer switch, a timeout mode, a timeout and a
 * sensitivity. Values are loaded from the option's current or default values, copied from another
 * panel's view model of the same type, and written back on OnSave. TimeoutMode controls whether
 * the timeout field is visible: OnUpdateVisibility maps the mode to VisibilityTimeout. The setter
 * for TimeoutMode and every bulk assignment call UpdateVisibility so that the visibility follows
 * the mode. Apart from OnCopyFrom, nothing takes effect until OnLoad has cast Option to ShgPush.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors.Settings;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHG;

public partial class UcSHGpush : UserControl, IGlobalEditorPanel
{
  public UcSHGpush() => InitializeComponent();

  private UcSHGpushViewModel ViewModel => DataContext as UcSHGpushViewModel;

  public GlobalPanelBaseViewModel GetViewModel() => ViewModel;
  public event EventHandler<StateChangedEventArgs> StateChanged;
}

public class UcSHGpushViewModel : GlobalPanelBaseSinViewModel
{
  private ShgPush _opt;

  private IDictionary<int, string> _TimeoutModeList;
  private bool _Buzzer;
  private int _Timeout;
  private int _Sensitivity;
  private int _TimeoutMode;
  private Visibility _VisibilityTimeout;

  public IDictionary<int, string> TimeoutModeList
  {
    get { return _TimeoutModeList; }
    set
    {
      if (object.Equals(_TimeoutModeList, value))
        return;

      _TimeoutModeList = value;
      OnPropertyChanged(nameof(TimeoutModeList));
    }
  }

  public UcSHGpushViewModel()
  {
    // Keys 0, 1 and 2 are the stored modes: always off, always on and timeout.
    TimeoutModeList = new Dictionary<int, string>();
    TimeoutModeList.Add(0, Keys.PanelComboBox.AlwaysOff);
    TimeoutModeList.Add(1, Keys.PanelComboBox.AlwaysOn);
    TimeoutModeList.Add(2, "Timeout");

    UpdateVisibility();
  }

  protected override void OnLoad()
  {
    _opt = Option as ShgPush;
  }

  protected override void OnUndo()
  {
    if (_opt == null)
      return;

    Buzzer = _opt.Buzzer.Value;
    TimeoutMode = _opt.TimeoutMode.Value;
    Timeout = _opt.Timeout.Value;
    Sensitivity = _opt.Sensitivity.Value;
    // The TimeoutMode setter only refreshes visibility when the mode changes, so this call covers
    // the case where the loaded mode equals the previous one.
    UpdateVisibility();
  }

  protected override void OnDefault()
  {
    if (_opt == null)
      return;

    Buzzer = _opt.Buzzer.Default;
    TimeoutMode = _opt.TimeoutMode.Default;
    Timeout = _opt.Timeout.Default;
    Sensitivity = _opt.Sensitivity.Default;
    UpdateVisibility();
  }

  protected override void OnCopyFrom(IGlobalEditorPanel gp)
  {
    if (gp.GetViewModel() is not UcSHGpushViewModel v)
      return;

    Buzzer = v.Buzzer;
    TimeoutMode = v.TimeoutMode;
    Timeout = v.Timeout;
    Sensitivity = v.Sensitivity;
    UpdateVisibility();
  }

  protected override void OnSave()
  {
    if (_opt == null)
      return;

    _opt.Buzzer.Value = Buzzer;
    _opt.TimeoutMode.Value = TimeoutMode;
    _opt.Timeout.Value = Timeout;
    _opt.Sensitivity.Value = Sensitivity;
  }

  public bool Buzzer
  {
    get => _Buzzer;
    set
    {
      if (_Buzzer == value)
        return;

      _Buzzer = value;
      OnPropertyChanged(nameof(Buzzer));
    }
  }

  public int Timeout
  {
    get => _Timeout;
    set
    {
      if (_Timeout == value)
        return;

      _Timeout = value;
      OnPropertyChanged(nameof(Timeout));
    }
  }

  public int Sensitivity
  {
    get => _Sensitivity;
    set
    {
      if (_Sensitivity == value)
        return;

      _Sensitivity = value;
      OnPropertyChanged(nameof(Sensitivity));
    }
  }

  public int TimeoutMode
  {
    get => _TimeoutMode;
    set
    {
      // Visibility is refreshed only on an actual change; the bulk loaders add their own call for
      // the unchanged case.
      if (_TimeoutMode != value)
      {
        _TimeoutMode = value;
        OnPropertyChanged(nameof(TimeoutMode));
        UpdateVisibility();
      }
    }
  }

  /// <summary>
  /// Until a visibility update runs, this stays at the enum's default, Visible.
  /// </summary>
  public Visibility VisibilityTimeout
  {
    get => _VisibilityTimeout;
    set
    {
      if (_VisibilityTimeout == value)
        return;

      _VisibilityTimeout = value;
      OnPropertyChanged(nameof(VisibilityTimeout));
    }
  }

  /// <summary>
  /// Modes 0 and 1 collapse the timeout field and mode 2 shows it; any other value leaves
  /// VisibilityTimeout as it was.
  /// </summary>
  protected override void OnUpdateVisibility()
  {
    switch (TimeoutMode)
    {
      case 0:
      case 1:
        VisibilityTimeout = Visibility.Collapsed;
        break;

      case 2:
        VisibilityTimeout = Visibility.Visible;
        break;
    }
  }
}
