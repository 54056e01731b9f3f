/*
 * Shows up to three image radio buttons for an OptionExclusiveSelection and writes the user's
 * choice back to its SelectedIndex. BindOption stores the option. When the option's owner is an
 * ISignal with AnalogInfo, BindOption subscribes to that info's PropertyChanged, so later changes
 * to measure unit, multiplier or pulse weight rerun SetupOption. SetupOption hides unused columns,
 * loads each visible button's image pair and shows the image that matches the checked state. A
 * click goes through OnRowChecked to FireSelectionIndexChanged, which updates the property and the
 * model, swaps the images, then raises the routed event and StateChanged.
 */
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using FENTATIA.Common;
using NLog;

namespace FENTATIA.UI.Options
{
  /// <summary>
  /// Interaction logic for ExclusiveSelection.xaml
  /// </summary>
  public partial class ExclusiveSelection : UserControl, IEditor
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    #region RoutedEvents
    // Create a custom routed event by first registering a RoutedEventID
    // This event uses the bubbling routing strategy
    public static readonly RoutedEvent SelectionIndexChangedEvent = EventManager.RegisterRoutedEvent(
        "SelectionIndexChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExclusiveSelection)
    );
    #endregion RoutedEvents

    #region DependencyProperties
    /// <summary>
    /// FireSelectionIndexChanged updates this value; SetupOption reads option.SelectedIndex and
    /// does not set it.
    /// </summary>
    public static readonly DependencyProperty CurrentSelectionIndexProperty =
       DependencyProperty.Register("CurrentSelectionIndex", typeof(int), typeof(ExclusiveSelection), new UIPropertyMetadata(0));

    public static readonly DependencyProperty OptionsBackgroundBrushProperty =
      DependencyProperty.Register("OptionsBackgroundBrush", typeof(Brush), typeof(ExclusiveSelection),
      new UIPropertyMetadata(Brushes.Transparent));
    #endregion DependencyProperties

    #region Private Fields
    /// <summary>
    /// Sizes both arrays below. Column i of _optionsArray, _imgPacks[i] and option.Options[i] all
    /// refer to the same choice.
    /// </summary>
    const int NUM_OF_COLS = 3;
    /// <summary>
    /// Image pair per column: ImgActivated is shown when the button is checked, ImgDeactivated
    /// otherwise.
    /// </summary>
    private readonly ImageLoaderHelper.ImageFilePacks[] _imgPacks;
    private readonly RadioButton[] _optionsArray;
    /// <summary>
    /// True only when the bound owner is a signal with AnalogInfo. In that case a single-option
    /// selection takes its image from the measure unit.
    /// </summary>
    private bool _checkUnitMeasureChanges;
    private OptionExclusiveSelection _currentOption;
    private OptionAnalogueSignal _measureUnitOption;
    /// <summary>
    /// While true, OnRowChecked returns at once, so Checked events raised during setup or during a
    /// fired change are ignored.
    /// </summary>
    private bool _settingupUi;
    #endregion Private Fields

    #region Public Constructors

    public ExclusiveSelection()
    {
      // Raised before InitializeComponent so that Checked events coming from XAML-set states are
      // ignored while the arrays are still null.
      _settingupUi = true;
      InitializeComponent();
      lblWarningUsed.Content = UI.Common.UILabels.WarningSignalUsed.Localize();

      _optionsArray = new RadioButton[NUM_OF_COLS];
      _optionsArray[0] = rdbAA;
      _optionsArray[1] = rdbAB;
      _optionsArray[2] = rdbAC;

      _imgPacks = new ImageLoaderHelper.ImageFilePacks[NUM_OF_COLS];
      _imgPacks[0] = new ImageLoaderHelper.ImageFilePacks();
      _imgPacks[1] = new ImageLoaderHelper.ImageFilePacks();
      // Empty packs give every column a non-null pair before the first bind.
      _imgPacks[2] = new ImageLoaderHelper.ImageFilePacks();

      _currentOption = null;
      _settingupUi = false;
    }
    #endregion Public Constructors

    #region Public Properties

    public int CurrentSelectionIndex
    {
      get { return (int)GetValue(CurrentSelectionIndexProperty); }
      set { SetValue(CurrentSelectionIndexProperty, value); }
    }

    public Brush OptionsBackgroundBrush
    {
      get { return (Brush)GetValue(OptionsBackgroundBrushProperty); }
      set { SetValue(OptionsBackgroundBrushProperty, value); }
    }

    #endregion Public Properties

    #region Public Methods

    public void Unbind()
    {
      // Detaching the handler stops a previously bound signal from calling SetupOption on a
      // control that now edits something else.
      if (_measureUnitOption != null)
      {
        _measureUnitOption.PropertyChanged -= measureUnitOpt_PropertyChanged;
        _measureUnitOption = null;
      }
      _currentOption = null;
      DataContext = null;
      _checkUnitMeasureChanges = false;

      // Resets every column to hidden, enabled (undoing ShowOnlySelected), with no content and a
      // fresh image pair.
      for (int i = 0; i < NUM_OF_COLS; i++)
      {
        _optionsArray[i].Visibility = System.Windows.Visibility.Hidden;
        _optionsArray[i].IsEnabled = true;
        _optionsArray[i].Content = null;
        _imgPacks[i] = new ImageLoaderHelper.ImageFilePacks();
      }
    }

    public void Bind(IEditable objToEdit)
    {
      var option = objToEdit as OptionExclusiveSelection;
      if (option != null)
      {
        BindOption(option);
      }
      else
      {
        Logger.Warn("ExclusiveSelection: richiesto bind di elemento non di tipo opzione.");
      }
    }

    public void BindOption(OptionExclusiveSelection option)
    {
      _currentOption = option;

      // Stays -1 cast to the enum when the owner is not an ISignal, and is passed to
      // ImageLoaderHelper as is.
      MeasureUnits currentMeasureUnit = (MeasureUnits)(-1);
      _checkUnitMeasureChanges = false;
      if (_currentOption.Owner is ISignal)
      {
        ISignal signal = _currentOption.Owner as ISignal;
        currentMeasureUnit = signal.MeasureUnit;

        if (signal.AnalogInfo != null)
        {
          _measureUnitOption = signal.AnalogInfo;
          _checkUnitMeasureChanges = true;
          // This subscription is what keeps the images in step with later unit edits; Unbind
          // removes it.
          _measureUnitOption.PropertyChanged += measureUnitOpt_PropertyChanged;
        }
      }
      SetupOption(_currentOption, currentMeasureUnit);
    }



    public IEditable BoundElement
    {
      get 
      { 
        return _currentOption;
      }
    }



    #endregion Public Methods

    public event System.EventHandler<StateChangedEventArgs> StateChanged;

    private void measureUnitOpt_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Member names come from lambdas, so they stay in step with the property names. Changes to
      // any other property do not reload the images.
      if (e.PropertyName == Utility.GetMemberName((OptionAnalogueSignal o) => o.MeasureUnit) ||
       e.PropertyName == Utility.GetMemberName((OptionAnalogueSignal o) => o.Multiplier) ||
       e.PropertyName == Utility.GetMemberName((OptionAnalogueSignal o) => o.PulseWeight))
      {
        if (_currentOption != null)
        {
          // Passes -1 rather than the signal's unit. The single-option case reads the unit
          // directly from _measureUnitOption.
          SetupOption(_currentOption, (MeasureUnits)(-1));
        }
      }
    }

    private void SetupOption(OptionExclusiveSelection option, MeasureUnits currentMeasureUnit = (MeasureUnits)(-1))
    {
      // Example: with two options, column 2 is hidden and columns 0 and 1 are loaded.
      int numCols = option.Options.Count;

      lblHeaderText.Content = option.DisplayName;

      //Imposto la mutua esclusione in funzione di quale opzione è impostata
      for (int i = 0; i < NUM_OF_COLS; i++)
      {
        // Radio buttons that share a GroupName in the same visual root exclude each other, so
        // options of one family are exclusive even across separate controls.
        _optionsArray[i].GroupName = option.OptionFamily.ToString();
      }


      //Nascondo quelle colonne che non devono essere caricate
      for (int i = numCols; i < NUM_OF_COLS; i++)
      {
        _optionsArray[i].Visibility = System.Windows.Visibility.Hidden;
      }

      //Inizializzo le colonne necessarie
      for (int i = 0; i < numCols; i++)
      {
        if (_checkUnitMeasureChanges)
        {
          // Only a lone option on an analog signal uses the measure-unit image. Multi-option
          // selections still use the per-index image.
          if (option.Options.Count == 1)
          {
            _imgPacks[i] = ImageLoaderHelper.GetImageFileInfo(_measureUnitOption.MeasureUnit);
          }
          else
          {
            _imgPacks[i] = ImageLoaderHelper.GetImageFileInfo(option, i, option.Options[i].OptionDisplayName, currentMeasureUnit);
          }
        }
        else
        {
          _imgPacks[i] = ImageLoaderHelper.GetImageFileInfo(option, i, option.Options[i].OptionDisplayName, currentMeasureUnit);
        }

        _optionsArray[i].Visibility = System.Windows.Visibility.Visible;
        _optionsArray[i].IsChecked = (option.SelectedIndex == i) ? true : false;
        _optionsArray[i].ToolTip = option.Options[i].OptionDisplayTooltip;
        // Example: with SelectedIndex 1, column 1 gets its activated image and columns 0 and 2 get
        // their deactivated images.
        _optionsArray[i].Content = _optionsArray[i].IsChecked.Value ?
                                   _imgPacks[i].ImgActivated :
                                   _imgPacks[i].ImgDeactivated;
      }
    }

    private void OnRowChecked(object sender, RoutedEventArgs e)
    {
      if (_settingupUi)
      {
        return;
      }

      RadioButton rBtn = e.OriginalSource as RadioButton;

      // Held for the whole change, so nested Checked events are ignored until
      // FireSelectionIndexChanged returns.
      _settingupUi = true;
      // The button's Name is compared with the field names to map it to index 0, 1 or 2. Any other
      // source does nothing.
      if (rBtn.Name == Utility.GetMemberName(() => rdbAA))
      {
        FireSelectionIndexChanged(0);
      }
      else if (rBtn.Name == Utility.GetMemberName(() => rdbAB))
      {
        FireSelectionIndexChanged(1);
      }
      else if (rBtn.Name == Utility.GetMemberName(() => rdbAC))
      {
        FireSelectionIndexChanged(2);
      }
      _settingupUi = false;
    }

    /// <summary>
    /// CLR wrapper that lets callers subscribe to the bubbling routed event with += and -=.
    /// </summary>
    public event RoutedEventHandler SelectionIndexChanged
    {
      add { AddHandler(SelectionIndexChangedEvent, value); }
      remove { RemoveHandler(SelectionIndexChangedEvent, value); }
    }

    void FireSelectionIndexChanged(int optionIndex)
    {
      // Property and model are updated before the events are raised, so handlers of both events
      // already see the new index.
      CurrentSelectionIndex = optionIndex;
      _currentOption.SelectedIndex = optionIndex;

      for (int i = 0; i < _optionsArray.Length; i++)
      {
        // Covers all three columns, hidden ones included, so exactly one column shows its
        // activated image.
        _optionsArray[i].Content = (i == optionIndex) ? _imgPacks[i].ImgActivated : _imgPacks[i].ImgDeactivated;
      }
      RaiseEvent(new RoutedEventArgs(SelectionIndexChangedEvent));

      NotifyStateChanged();
    }

    private void NotifyStateChanged()
    {
      // With no subscribers the event is null, so the check prevents a NullReferenceException.
      if (this.StateChanged != null)
      {
        StateChanged(this, new StateChangedEventArgs());
      }
    }

    /// <summary>
    /// Switches to read-only display: all buttons are disabled and only the checked one stays
    /// visible. Unchecked or indeterminate (null) buttons are hidden. Unbind re-enables them.
    /// </summary>
    public void ShowOnlySelected()
    {
      for (int i = 0; i < NUM_OF_COLS; i++)
      {
        _optionsArray[i].IsEnabled = false;

        //Se la radiobutton è settata visualizzo solamente
        //quella radiobutton
        if (_optionsArray[i].IsChecked != null)
        {
          if (_optionsArray[i].IsChecked.Value == true)
          {
            _optionsArray[i].Visibility = System.Windows.Visibility.Visible;
          }
          else
          {
            _optionsArray[i].Visibility = System.Windows.Visibility.Hidden;
          }
        }
        else
        {
          _optionsArray[i].Visibility = System.Windows.Visibility.Hidden;
        }
      }
    }

    public FENTATIA.Model.Common.EditorUiRequirements UiRequirements
    {
      // No extra editor UI is requested.
      get { return EditorUiRequirements.None; }
    }

    /// <summary>
    /// All editor actions are ignored.
    /// </summary>
    public void Execute(FENTATIA.Model.Interfaces.IEditorAction action)
    {
    }
  }
}
