/*
 * Edits an OptionRangeValued<double> with a slider. BindOption copies the option's name, bounds
 * and current value onto the controls. sldOption_ValueChanged writes later slider moves back to
 * CurrentValue and raises StateChanged. _isSetupUi prevents the values set during binding from
 * being treated as user edits.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using NLog;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Options
{
  /// <summary>
  /// Interaction logic for RangeValuedDouble.xaml
  /// </summary>
  public partial class RangeValuedDouble : UserControl, IEditor
  {
    /// <summary>
    /// Null before Bind and after Unbind. BoundElement returns it.
    /// </summary>
    private OptionRangeValued<double> _currentOption;

    #region Private fields
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    #endregion

    /// <summary>
    /// True only inside BindOption, where changing the slider programmatically can raise
    /// ValueChanged.
    /// </summary>
    private bool _isSetupUi;

    public RangeValuedDouble()
    {
      InitializeComponent();
    }

    public IEditable BoundElement
    {
      get
      {
        return _currentOption;
      }
    }

    public void Unbind()
    {
      _currentOption = null;
      DataContext = null;
      System.Windows.Data.BindingOperations.ClearAllBindings(this);
    }

    public void Bind(IEditable objToEdit)
    {
      var option = objToEdit as OptionRangeValued<double>;
      if (option != null)
      {
        BindOption(option);
      }
      else
      {
        Logger.Warn("RangeValuedDouble: richiesto bind di elemento non di tipo opzione.");
      }
    }

    public void BindOption(OptionRangeValued<double> optionToBind)
    {
      _isSetupUi = true;
      _currentOption = optionToBind;

      lblHeaderText.Content = _currentOption.DisplayName;
      // The range is set before Value so the slider does not clamp the new value to the previous
      // range.
      sldOption.Minimum = _currentOption.MinValue;
      sldOption.Maximum = _currentOption.MaxValue;
      // Snapping moves user drags onto tick positions, so values written back are tick values.
      sldOption.IsSnapToTickEnabled = true;
      sldOption.Value = _currentOption.CurrentValue;

      _isSetupUi = false;
    }

    public event System.EventHandler<StateChangedEventArgs> StateChanged;

    private void NotifyStateChanged()
    {
      if (this.StateChanged != null)
      {
        StateChanged(this, new StateChangedEventArgs());
      }
    }

    private void sldOption_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {

    }

    #region IEditor Members


    public EditorUiRequirements UiRequirements
    {
      get { return EditorUiRequirements.None; }
    }

    public void Execute(IEditorAction action)
    {
    }

    #endregion IEditor Members

    private void sldOption_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      if (_isSetupUi)
      {
        return;
      }
        // Writes only values that come from the user, because setup changes return early above.
        _currentOption.CurrentValue = sldOption.Value;
      NotifyStateChanged();
    }
  }
}
