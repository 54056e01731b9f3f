/*
 * Edits an OptionDimmerModule by making it the control's DataContext, so the XAML bindings read
 * and write its values. Bind accepts any IEditable but passes only an OptionDimmerModule on to
 * BindOption, which also fills the load-type and fail-state radio buttons with images and
 * tooltips. Unbind drops the option, the DataContext and the control's own bindings. Labels are
 * localized once, in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model;
using FENTATIA.UI.Extensions;
using NLog;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Core;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;

namespace FENTATIA.UI.Options
{
  /// <summary>
  /// Interaction logic for DimmerModule.xaml
  /// </summary>
  public partial class DimmerModule : UserControl, IEditor
  {
    #region Private Fields

    /// <summary>
    /// One logger shared by all instances; here it is used only to warn when Bind receives another
    /// type.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Returned by BoundElement. It is null before Bind and after Unbind, and a Bind call with the
    /// wrong type leaves it unchanged.
    /// </summary>
    private OptionDimmerModule _currentOption;
    #endregion Private Fields

    #region Public Constructors

    public DimmerModule()
    {
      InitializeComponent();

      // Runs after InitializeComponent because the label fields exist only once the XAML has been
      // loaded.
      LocalizeComponent();
    }

    #endregion Public Constructors

    #region Public Properties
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
      // Clears bindings set directly on this control; child bindings that rely on the DataContext
      // see the null set above.
      System.Windows.Data.BindingOperations.ClearAllBindings(this);
    }

    public void Bind(IEditable objToEdit)
    {
      // The as-cast turns a wrong type into null, so the result is a logged warning instead of an
      // exception.
      var option = objToEdit as OptionDimmerModule;
      if (option != null)
      {
        BindOption(option);
      }
      else
      {
        Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
      }
    }

    public void BindOption(OptionDimmerModule optionDimModule)
    {
      _currentOption = optionDimModule;
      // Setting the DataContext is what connects the XAML bindings to this option.
      DataContext = optionDimModule;

      //Carico le icone per quanto riguarda il tipo di carico
      rbInductive.Content = ImageLoaderHelper.GetImageFileInfo(optionDimModule, 0, "").ImgActivated;
      // Each call passes an index and an empty name, and only ImgActivated is used, so these icons
      // stay the same whether or not their button is checked.
      rbLed1.Content = ImageLoaderHelper.GetImageFileInfo(optionDimModule, 1, "").ImgActivated;
      rbLed2.Content = ImageLoaderHelper.GetImageFileInfo(optionDimModule, 2, "").ImgActivated;

      //Carico le icone per quanto riguarda il fail state
      rbtActive.Content = ImageLoaderHelper.GetImageFileInfo(optionDimModule, 3, "").ImgActivated;
      rbtPresentCondition.Content = ImageLoaderHelper.GetImageFileInfo(optionDimModule, 4, "").ImgActivated;

      // Tooltips are fixed strings, while the labels go through Localize().
      rbInductive.ToolTip = "RLC";
      rbLed1.ToolTip = "LED1";
      rbLed2.ToolTip = "LED2";
      rbtActive.ToolTip = "Disable Relè";
      rbtPresentCondition.ToolTip = "Keep condition";
    }

    #endregion Public Properties
    public event System.EventHandler<StateChangedEventArgs> StateChanged;

    private void LocalizeComponent()
    {
      lblRampTime.Content = UILabels.RampTime.Localize();
      lblSoftStart.Content = UILabels.SoftStart.Localize();
      lblSoftStop.Content = UILabels.SoftStop.Localize();
      lblOptions.Content = CommonEntries.Options;
      lblFailState.Content = UILabels.FailState.Localize();
      lblLoad.Content = UILabels.LoadType.Localize();
    }

    public FENTATIA.Model.Common.EditorUiRequirements UiRequirements
    {
      // No extra editor UI is requested from the host.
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
