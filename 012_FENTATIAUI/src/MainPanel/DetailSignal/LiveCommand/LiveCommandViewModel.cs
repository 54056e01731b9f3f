/*
 * Backs a small dialog that edits a signal's offset and sends it to the controller. BindSignal
 * snapshots the offset into both OffsetOld and Offset. Later edits of Offset or ResetCounter show
 * the save button whenever the offset differs from the snapshot or the reset flag is set.
 * SaveCommand writes the offset back to the signal property and requests a controller send only
 * when the value changed, then raises IsDone in every case.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.DetailSignal.LiveCommand;

public class LiveCommandViewModel :    BaseViewModel
{
  private ISignal _iSig;
  private double _OffsetOld;

  private double _Offset;

  private double _OffsetMin;

  private double _OffsetMax;

  private double _OffsetIncrement;

  private bool _ResetCounter;

  private Visibility _VisibilityOffset = Visibility.Collapsed;

  private Visibility _VisibilityReset = Visibility.Collapsed;

  private bool _IsDone;

  private ExitCommand _ExitCmd;

  private Visibility _SaveButtonVisibility = Visibility.Collapsed;

  private SaveCommand _SaveCmd;

  private string _Title;

  private string _CommandDescription;

  private ImageSource _ImageCntr;

  

  /// <summary>
  /// Title, icon and description are fixed at construction, and both commands hold this instance.
  /// </summary>
  public LiveCommandViewModel()
  {
    ExitCmd = new ExitCommand(this);
    SaveCmd = new SaveCommand(this);
    Title = "Signal command panel";
    ImageCntr = ImageCache.SvgToImage("MainPanel/FunctionDetails/SendToController.svg", 20, 20);
    CommandDescription = "Send to crontroller";
  }

  /// <summary>
  /// A null signal, or one without a signal property, leaves every previous value untouched.
  /// </summary>
  public void BindSignal(ISignal iSig)
  {
    _iSig = iSig;
    if (_iSig != null && _iSig.GetSignalProperty() != null)
    {
      // Offset is assigned before OffsetOld, so its setter compares against the old snapshot and
      // may show the save button; the next line hides it again. Example: with OffsetOld at 0 and a
      // stored value of 2.5, setting Offset to 2.5 shows the button, then OffsetOld becomes 2.5
      // and the button is collapsed.
      OffsetOld = Offset = (_iSig.GetSignalProperty().ValueOffset).CurrentValue;
      SaveButtonVisibility = Visibility.Collapsed;
            
      // The editor bounds are fixed for all signals; only the step size comes from the signal
      // property.
      OffsetMin = -1000000000000000.0;
      OffsetMax = 999999999999999.0;
      OffsetIncrement = _iSig.GetSignalProperty().GetIncrement();
      // The offset editor is collapsed when the type flags include Offset and shown otherwise. The
      // reset option starts hidden on every bind.
      VisibilityOffset = (_iSig.GetSignalProperty().TypeFlag.Value).
          HasFlag(SignalProperty.SignalTypeEnum.Offset) ? Visibility.Collapsed : Visibility.Visible;
      VisibilityReset =  Visibility.Collapsed;
    }
  }

  /// <summary>
  /// The check compares against the property's Value, not against OffsetOld. IsDone is set even
  /// when nothing was sent or no signal is bound.
  /// </summary>
  public void SaveCommand()
  {
    if ((_iSig != null && _iSig.GetSignalProperty() != null && (_iSig.GetSignalProperty().ValueOffset).Value != Offset))
    {
      (_iSig.GetSignalProperty().ValueOffset).Value = Offset;
      // The send is requested by parameter id after the local value has been updated.
      OptManager.SendParameterDataToController(_iSig.GetSignalProperty().ParameterId.Value);
    }

    IsDone = true;
  }
  
  public double OffsetOld
  {
    get
    {
      return _OffsetOld;
    }
    set
    {
      if (_OffsetOld == value)
        return;
      _OffsetOld = value;
      OnPropertyChanged("OffsetOld");
    }
  }

  /// <summary>
  /// Each real change re-evaluates the save button; an equal value skips both the notification and
  /// the re-evaluation.
  /// </summary>
  public double Offset
  {
    get
    {
      return _Offset;
    }
    set
    {
      if (_Offset != value)
      {
        _Offset = value;
        OnPropertyChanged("Offset");
        UpdateSaveButtonVisibility();
      }
    }
  }

  public double OffsetMin
  {
    get
    {
      return _OffsetMin;
    }
    set
    {
      if (_OffsetMin == value)
        return;
      _OffsetMin = value;
      OnPropertyChanged("OffsetMin");
    }
  }

  public double OffsetMax
  {
    get
    {
      return _OffsetMax;
    }
    set
    {
      if (_OffsetMax == value)
        return;
      _OffsetMax = value;
      OnPropertyChanged("OffsetMax");
    }
  }

  public double OffsetIncrement
  {
    get
    {
      return _OffsetIncrement;
    }
    set
    {
      if (_OffsetIncrement == value)
        return;
      _OffsetIncrement = value;
      OnPropertyChanged("OffsetIncrement");
    }
  }

  public Visibility VisibilityOffset
  {
    get
    {
      return _VisibilityOffset;
    }
    set
    {
      if (_VisibilityOffset == value)
        return;
      _VisibilityOffset = value;
      OnPropertyChanged("VisibilityOffset");
    }
  }

  /// <summary>
  /// Turning the reset flag on shows the save button even when the offset is unchanged.
  /// </summary>
  public bool ResetCounter
  {
    get
    {
      return _ResetCounter;
    }
    set
    {
      if (_ResetCounter != value)
      {
        _ResetCounter = value;
        OnPropertyChanged("ResetCounter");
        UpdateSaveButtonVisibility();
      }
    }
  }
  
  public Visibility VisibilityReset
  {
    get
    {
      return _VisibilityReset;
    }
    set
    {
      if (_VisibilityReset == value)
        return;
      _VisibilityReset = value;
      OnPropertyChanged("VisibilityReset");
    }
  }

  public void BeforeExit()
  {
  }

  /// <summary>
  /// Only SaveCommand sets this, and nothing in this class resets it to false.
  /// </summary>
  public bool IsDone
  {
    get
    {
      return _IsDone;
    }
    set
    {
      if (_IsDone != value)
      {
        _IsDone = value;
        OnPropertyChanged("IsDone");
      }
    }
  }

  public ExitCommand ExitCmd
  {
    get
    {
      return _ExitCmd;
    }
    set
    {
      if (object.Equals(_ExitCmd, value))
        return;
      _ExitCmd = value;
      OnPropertyChanged("ExitCmd");
    }
  }

  public SaveCommand SaveCmd
  {
    get
    {
      return _SaveCmd;
    }
    set
    {
      if (object.Equals(_SaveCmd, value))
        return;
      _SaveCmd = value;
      OnPropertyChanged("SaveCmd");
    }
  }

  public Visibility SaveButtonVisibility
  {
    get
    {
      return _SaveButtonVisibility;
    }
    set
    {
      if (_SaveButtonVisibility == value)
        return;
      _SaveButtonVisibility = value;
      OnPropertyChanged("SaveButtonVisibility");
    }
  }

  /// <summary>
  /// Example: OffsetOld 1.0, Offset 1.0 and ResetCounter false give Collapsed; changing Offset to
  /// 1.5, or setting ResetCounter, gives Visible.
  /// </summary>
  private void UpdateSaveButtonVisibility()
  {
        SaveButtonVisibility = OffsetOld != Offset || ResetCounter ? Visibility.Visible : Visibility.Collapsed;
    }

  public string Title
  {
    get
    {
      return _Title;
    }
    set
    {
      if (string.Equals(_Title, value, StringComparison.Ordinal))
        return;
      _Title = value;
      OnPropertyChanged("Title");
    }
  }

  public string CommandDescription
  {
    get
    {
      return _CommandDescription;
    }
    set
    {
      if (string.Equals(_CommandDescription, value, StringComparison.Ordinal))
        return;
      _CommandDescription = value;
      OnPropertyChanged("CommandDescription");
    }
  }

  public ImageSource ImageCntr
  {
    get
    {
      return _ImageCntr;
    }
    set
    {
      if (object.Equals(_ImageCntr, value))
        return;
      _ImageCntr = value;
      OnPropertyChanged("ImageCntr");
    }
  }

  protected static OptionManager OptManager => OptionManager.Instance;

  protected static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
}

public class PanelCommand : ICommand
{
  private readonly LiveCommandViewModel _vm;

  public event EventHandler CanExecuteChanged;

  public PanelCommand(LiveCommandViewModel vm)
  {
    _vm = vm;
  }

  public bool CanExecute(object parameter)
  {
    return true;
  }

  public void Execute(object parameter)
  {
  }
}
