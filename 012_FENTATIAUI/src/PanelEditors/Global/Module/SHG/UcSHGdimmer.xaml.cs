/*
 * Backs a settings panel for a dimmer option: three flag bits, five mode bits, a timeout and a
 * sensitivity. The view model unpacks the option's packed Flags and Mode integers into one bool
 * property per bit, either from the current values (OnUndo) or the defaults (OnDefault). It packs
 * those bools back into the option on OnSave. OnCopyFrom takes the values from another panel's
 * view model of the same type. OnUndo, OnDefault and OnSave do nothing until OnLoad has cast
 * Option to ShgDimmer, so a non-ShgDimmer option leaves the panel inert.
 */
using DevExpress.Xpf.Editors.Settings;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHG;

public partial class UcSHGdimmer : UserControl, IGlobalEditorPanel
{
  public UcSHGdimmer() => InitializeComponent();

  /// <summary>
  /// Yields null when the DataContext is not a UcSHGdimmerViewModel, and GetViewModel passes that
  /// null on.
  /// </summary>
  private UcSHGdimmerViewModel ViewModel => DataContext as UcSHGdimmerViewModel;

  public GlobalPanelBaseViewModel GetViewModel() => ViewModel;
  public event EventHandler<StateChangedEventArgs> StateChanged;
}

public class UcSHGdimmerViewModel : GlobalPanelBaseSinViewModel
{
  private ShgDimmer _opt;

  /// <summary>
  /// Keys are the timeout values stored in the option and values are display text; key 0 shows the
  /// localized always-on label instead of a number.
  /// </summary>
  private IDictionary<int, string> _TimeoutList;
  private bool _Buzzer;
  private bool _BuzzerSlider;
  private bool _Slider;
  private bool _AutoOffDisp;
  private bool _AutoOffFxLed;
  private bool _AutoOffLed;
  private bool _AutoOffBacklight;
  private bool _Backlight;
  private int _Timeout;
  private int _Sensitivity;

  public IDictionary<int, string> TimeoutList
  {
    get { return _TimeoutList; }
    set
    {
      // Dictionary does not override Equals, so this is a reference check: a new dictionary with
      // identical entries still raises the change notification.
      if (object.Equals(_TimeoutList, value))
        return;

      _TimeoutList = value;
      OnPropertyChanged(nameof(TimeoutList));
    }
  }

  public UcSHGdimmerViewModel()
  {
    // Only this assignment raises a notification; the Add calls that follow mutate the same
    // dictionary without notifying.
    TimeoutList = new Dictionary<int, string>();
    TimeoutList.Add(0, Keys.PanelComboBox.AlwaysOn);
    TimeoutList.Add(5, "5");
    TimeoutList.Add(10, "10");
    TimeoutList.Add(15, "15");
    TimeoutList.Add(20, "20");
    TimeoutList.Add(30, "30");
    TimeoutList.Add(40, "40");
    TimeoutList.Add(50, "50");
    TimeoutList.Add(60, "60");
    TimeoutList.Add(70, "70");
    TimeoutList.Add(80, "80");
  }

  protected override void OnLoad()
  {
    _opt = Option as ShgDimmer;
  }

  protected override void OnUndo()
  {
    if (_opt == null)
      return;

    // The stored int is reinterpreted as the flags enum and each bit is tested on its own, so if
    // only the Buzzer and Slider bits are set, Buzzer and Slider become true and BuzzerSlider
    // false.
    var flags = (ShgDimmer.FlagsEnum)_opt.Flags.Value;
    Buzzer = flags.HasFlag(ShgDimmer.FlagsEnum.Buzzer);
    BuzzerSlider = flags.HasFlag(ShgDimmer.FlagsEnum.BuzzerSlider);
    Slider = flags.HasFlag(ShgDimmer.FlagsEnum.Slider);

    var mode = (ShgDimmer.ModeEnum)_opt.Mode.Value;
    AutoOffDisp = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffDisp);
    AutoOffFxLed = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffFxLed);
    AutoOffLed = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffLed);
    AutoOffBacklight = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffBacklight);
    Backlight = mode.HasFlag(ShgDimmer.ModeEnum.Backlight);

    // Timeout is taken as stored and is not checked against the keys of TimeoutList.
    Timeout = _opt.Timeout.Value;
    Sensitivity = _opt.Sensitivity.Value;
  }

  protected override void OnDefault()
  {
    if (_opt == null)
      return;

    // Mirrors OnUndo, but reads each field's Default rather than its Value.
    var flags = (ShgDimmer.FlagsEnum)_opt.Flags.Default;
    Buzzer = flags.HasFlag(ShgDimmer.FlagsEnum.Buzzer);
    BuzzerSlider = flags.HasFlag(ShgDimmer.FlagsEnum.BuzzerSlider);
    Slider = flags.HasFlag(ShgDimmer.FlagsEnum.Slider);

    var mode = (ShgDimmer.ModeEnum)_opt.Mode.Default;
    AutoOffDisp = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffDisp);
    AutoOffFxLed = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffFxLed);
    AutoOffLed = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffLed);
    AutoOffBacklight = mode.HasFlag(ShgDimmer.ModeEnum.AutoOffBacklight);
    Backlight = mode.HasFlag(ShgDimmer.ModeEnum.Backlight);

    Timeout = _opt.Timeout.Default;
    Sensitivity = _opt.Sensitivity.Default;
  }

  protected override void OnCopyFrom(IGlobalEditorPanel gp)
  {
    // A source panel whose view model is null or of another type leaves every property unchanged.
    if (gp.GetViewModel() is not UcSHGdimmerViewModel v)
      return;

    Buzzer = v.Buzzer;
    BuzzerSlider = v.BuzzerSlider;
    Slider = v.Slider;

    AutoOffDisp = v.AutoOffDisp;
    AutoOffFxLed = v.AutoOffFxLed;
    AutoOffLed = v.AutoOffLed;
    AutoOffBacklight = v.AutoOffBacklight;
    Backlight = v.Backlight;

    Timeout = v.Timeout;
    Sensitivity = v.Sensitivity;
  }

  protected override void OnSave()
  {
    if (_opt == null)
      return;

    // Each true property contributes its bit and each false one contributes 0, so the stored Flags
    // becomes exactly these three bits and any other bit previously in Flags.Value is cleared.
    var flags =
      (Buzzer ? ShgDimmer.FlagsEnum.Buzzer : 0) |
      (BuzzerSlider ? ShgDimmer.FlagsEnum.BuzzerSlider : 0) |
      (Slider ? ShgDimmer.FlagsEnum.Slider : 0);
    _opt.Flags.Value = (int)flags;

    // Mode is rebuilt the same way from its five properties, replacing the whole stored integer.
    var mode =
      (AutoOffDisp ? ShgDimmer.ModeEnum.AutoOffDisp : 0) |
      (AutoOffFxLed ? ShgDimmer.ModeEnum.AutoOffFxLed : 0) |
      (AutoOffLed ? ShgDimmer.ModeEnum.AutoOffLed : 0) |
      (AutoOffBacklight ? ShgDimmer.ModeEnum.AutoOffBacklight : 0) |
      (Backlight ? ShgDimmer.ModeEnum.Backlight : 0);
    _opt.Mode.Value = (int)mode;

    _opt.Timeout.Value = Timeout;
    _opt.Sensitivity.Value = Sensitivity;
  }

  /// <summary>
  /// This and the other setters below raise a notification only when the value actually changes.
  /// </summary>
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

  public bool BuzzerSlider
  {
    get => _BuzzerSlider;
    set
    {
      if (_BuzzerSlider == value)
        return;

      _BuzzerSlider = value;
      OnPropertyChanged(nameof(BuzzerSlider));
    }
  }

  public bool Slider
  {
    get => _Slider;
    set
    {
      if (_Slider == value)
        return;

      _Slider = value;
      OnPropertyChanged(nameof(Slider));
    }
  }

  public bool AutoOffDisp
  {
    get => _AutoOffDisp;
    set
    {
      if (_AutoOffDisp == value)
        return;

      _AutoOffDisp = value;
      OnPropertyChanged(nameof(AutoOffDisp));
    }
  }

  public bool AutoOffFxLed
  {
    get => _AutoOffFxLed;
    set
    {
      if (_AutoOffFxLed == value)
        return;

      _AutoOffFxLed = value;
      OnPropertyChanged(nameof(AutoOffFxLed));
    }
  }

  public bool AutoOffLed
  {
    get => _AutoOffLed;
    set
    {
      if (_AutoOffLed == value)
        return;

      _AutoOffLed = value;
      OnPropertyChanged(nameof(AutoOffLed));
    }
  }

  public bool AutoOffBacklight
  {
    get => _AutoOffBacklight;
    set
    {
      if (_AutoOffBacklight == value)
        return;

      _AutoOffBacklight = value;
      OnPropertyChanged(nameof(AutoOffBacklight));
    }
  }

  public bool Backlight
  {
    get => _Backlight;
    set
    {
      if (_Backlight == value)
        return;

      _Backlight = value;
      OnPropertyChanged(nameof(Backlight));
    }
  }

  /// <summary>
  /// Holds a key of TimeoutList, where 0 is the always-on entry.
  /// </summary>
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

  /// <summary>
  /// Passed through unchanged between the option and the view; no range is enforced here.
  /// </summary>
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
}
