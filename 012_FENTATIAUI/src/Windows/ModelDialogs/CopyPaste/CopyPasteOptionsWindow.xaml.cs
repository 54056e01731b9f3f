/*
 * Shows a dialog where the user chooses which parts a paste special operation includes, and hands
 * the choices back as PasteSpecialParameters. The constructor localizes the captions, checks all
 * four options, then attaches one shared handler to the yes and no buttons of every option. That
 * handler keeps the module–function links option usable only while functions, location tree and
 * modules are all checked. Confirm sets DialogResult to true, after which the caller reads
 * GetPasteSpecialParameters. The closing handler detaches every subscription the constructor made.
 */
namespace FENTATIA.UI.Windows.ModelDialogs.CopyPaste
{
  using System.ComponentModel;
  using System.Windows;

  using DevExpress.Xpf.Core;

  using NLog;

  using FENTATIA.Model.Installation;
  using FENTATIA.Model.Tasks.PasteSpecial;
  using FENTATIA.UI.Common;
  using FENTATIA.UI.Extensions;

  /// <summary>
  /// Interaction logic for CopyPasteOptionsWindow.xaml<br />
  /// This class is the code-behind for choosing which parts are included by a paste special operation.
  /// </summary>
  public partial class CopyPasteOptionsWindow : DXWindow
  {
    private static Logger logger = LogManager.GetCurrentClassLogger();

    #region Constructors

    /// <summary>
    /// The constructor of the Copy and Paste options window. <br />
    /// It initializes and localizes the component, checks all options via SetupUI() and hooks up the radio buttons<br /> 
    /// so that the module function links option is only available when all other options are checked.<br />
    /// </summary>
    public CopyPasteOptionsWindow()
    {
      this.InitializeComponent();
      this.LocalizeComponent();
      this.SetupUI();

      // Both the yes and the no button of each option are hooked, so a change in either direction
      // re-evaluates the link option.
      this.rbIsPasteFuntion.rdbYes.Checked += this.rdb_Checked;
      this.rbIsPasteFuntion.rdbNo.Checked += this.rdb_Checked;

      this.rbIsPasteLoctionTree.rdbYes.Checked += this.rdb_Checked;
      this.rbIsPasteLoctionTree.rdbNo.Checked += this.rdb_Checked;

      this.rbIsPasteModules.rdbYes.Checked += this.rdb_Checked;
      this.rbIsPasteModules.rdbNo.Checked += this.rdb_Checked;

      this.rbIsPasteModulesFunctionLinks.rdbYes.Checked += this.rdb_Checked;
      this.rbIsPasteModulesFunctionLinks.rdbNo.Checked += this.rdb_Checked;

      // Called explicitly because SetupUI ran before the handlers were attached; with all four
      // options checked, the link option starts enabled.
      this.UpdateRadioButtonUI();
    }
    #endregion Constructors

    #region Methods
    private void rdb_Checked(object sender, RoutedEventArgs e)
    {
      this.UpdateRadioButtonUI();
    }
    private void UpdateRadioButtonUI()
    {
      // For example, unchecking functions disables the link option and forces it unchecked.
      // Checking functions again re-enables it but leaves it unchecked.
      if (this.rbIsPasteFuntion.IsChecked && this.rbIsPasteLoctionTree.IsChecked && this.rbIsPasteModules.IsChecked)
      {
        this.rbIsPasteModulesFunctionLinks.IsEnabled = true;
      }
      else
      {
        this.rbIsPasteModulesFunctionLinks.IsEnabled = false;
        // Unchecking as well as disabling means GetPasteSpecialParameters never reports links
        // without all three parts they depend on.
        this.rbIsPasteModulesFunctionLinks.IsChecked = false;
      }
    }

    internal InstallationCommunicationManager Communication
    {
      get { return InstallationCommunicationManager.GetInstance(); }
    }
    private Model.Installation.Installation Installation
    {
      get { return Model.Installation.Installation.GetInstance(); }
    }

    private void LocalizeComponent()
    {
      this.windowParameterAccess.Title = UILabels.CopyPasteOptions.Localize();
      this.btnClose.Content = UILabels.Close.Localize();
      this.btnConfirm.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
      this.rbIsPasteLoctionTree.YesCaption = UILabels.PasteLocationTree.Localize();
      this.rbIsPasteModules.YesCaption = UILabels.PasteModules.Localize();
      this.rbIsPasteFuntion.YesCaption = UILabels.PasteFunctions.Localize();
      this.rbIsPasteModulesFunctionLinks.YesCaption = UILabels.PasteModuleFunctionLinks.Localize();
    }

    private void SetupUI()
    {
      // These assignments happen before any handler is attached, so they do not trigger
      // UpdateRadioButtonUI.
      this.rbIsPasteLoctionTree.IsChecked = true;
      this.rbIsPasteModules.IsChecked = true;
      this.rbIsPasteFuntion.IsChecked = true;
      this.rbIsPasteModulesFunctionLinks.IsChecked = true;
    }

    private Model.Installation.Installation Intallation
    {
      get { return Model.Installation.Installation.GetInstance(); }
    }

    #endregion Methods

    #region Event Handling

    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
      // A true DialogResult tells the ShowDialog caller that the choices were confirmed; btnClose
      // closes without setting it.
      this.DialogResult = true;
      this.Close();
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// <c>GetPasteSpecialParameters</c> retrieves paste special parameters
    /// </summary>
    internal PasteSpecialParameters GetPasteSpecialParameters()
    {
      // Values are read from the controls at call time, so the result reflects the state at the
      // moment of the call.
      return new PasteSpecialParameters() { IsPasteFuntions = this.rbIsPasteFuntion.IsChecked, IsPasteLoctionTree = this.rbIsPasteLoctionTree.IsChecked, IsPasteModules = this.rbIsPasteModules.IsChecked, IsPasteModulesFunctionLinks = this.rbIsPasteModulesFunctionLinks.IsChecked };
    }

    private void windowParameterAccess_Closing(object sender, CancelEventArgs e)
    {
      // Mirrors the constructor's subscriptions one for one.
      this.rbIsPasteFuntion.rdbYes.Checked -= this.rdb_Checked;
      this.rbIsPasteFuntion.rdbNo.Checked -= this.rdb_Checked;

      this.rbIsPasteLoctionTree.rdbYes.Checked -= this.rdb_Checked;
      this.rbIsPasteLoctionTree.rdbNo.Checked -= this.rdb_Checked;

      this.rbIsPasteModules.rdbYes.Checked -= this.rdb_Checked;
      this.rbIsPasteModules.rdbNo.Checked -= this.rdb_Checked;

      this.rbIsPasteModulesFunctionLinks.rdbYes.Checked -= this.rdb_Checked;
      this.rbIsPasteModulesFunctionLinks.rdbNo.Checked -= this.rdb_Checked;
    }

    #endregion Event Handling
  }
}
