/*
 * Edits a TEMDIS module option. Bind type-checks the incoming object, then BindOption sets it as
 * DataContext and shows or collapses the LED intensity buttons and the set-selectable choice from
 * flags on the option. Bind then collapses the backlight, key-guide and LED-intensity controls
 * when the option's part number matches one specific literal. Captions and tooltips are localized
 * once at construction, and Unbind clears the option, the DataContext and the control's own
 * bindings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Extensions;


namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for TemdisModule.xaml
    /// </summary>
    public partial class TemdisModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private OptionTemdisModule _currentOption;

        public TemdisModule()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the named controls it writes to.
            LocalizeComponent();
        }

        #region IEditor Members

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)        {
            
            if (objToEdit is OptionTemdisModule option)
            {
                // BindOption runs first, so the flag-based visibility is set before the
                // part-number checks below. For the matching part number, collapsing
                // grdLedIntensity hides that grid and all its content whatever those flags said.
                BindOption(option);
                // Each of these four lines compares against the same literal. Any other part
                // number, including null, makes the control visible, which undoes a collapse left
                // by an earlier bind.
                rbDisplayBacklightAsStatusIndicator.Visibility = option.PartNumberOfThisModule == "SHEKxTEMDIS" ? Visibility.Collapsed : Visibility.Visible;
                rbKeyGuideLightEnable.Visibility = option.PartNumberOfThisModule == "SHEKxTEMDIS" ? Visibility.Collapsed : Visibility.Visible;
                rbDisplayBacklightEnable.Visibility = option.PartNumberOfThisModule == "SHEKxTEMDIS" ? Visibility.Collapsed : Visibility.Visible;
                grdLedIntensity.Visibility = option.PartNumberOfThisModule == "SHEKxTEMDIS" ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                Logger.Warn("TemdisModule: richiesto bind di elemento non di tipo opzione.");
            }
        }
        /// <summary>
        /// Calling this directly skips the part-number checks in Bind, so those four elements keep
        /// whatever visibility the previous bind gave them.
        /// </summary>
        public void BindOption(OptionTemdisModule optionTemdisModule)
        {
            DataContext = optionTemdisModule;
            _currentOption = optionTemdisModule;       
            // Must follow the field assignment, because it reads the flags through _currentOption.
            UpdateVisibilityForRevision();
        }
        
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion


        private void LocalizeComponent()
        {
            rbManualSetpoint.YesCaption= UILabels.EnableManualSetpoint.Localize();
            rbUnlockSetpoint.YesCaption = UILabels.EnableSetpointSettings.Localize();            
            rbTemporaryModeEnable.YesCaption = UILabels.TemporaryModeEnable.Localize();
            rbTemporaryAutoEscape.YesCaption = UILabels.EnableEscapeTemperatureMode.Localize();
            rbKeyGuideLightEnable.YesCaption = UILabels.KeyGuideLightEnable.Localize();
            rbDisplayBacklightEnable.YesCaption = UILabels.DisplayBacklightEnable.Localize();
            rbDisplayBacklightAsStatusIndicator.YesCaption = UILabels.DisplayBacklightAsStatusIndicator.Localize();
            rbSetCanBeSelectable.YesCaption = UILabels.SetCanBeSelectable.Localize();
            lblLedIntensity.Content = UILabels.LedIntensity.Localize();
            tbLowIntensity.ToolTip = UILabels.LowIntensity.Localize();
            tbHighIntensity.ToolTip = UILabels.HighIntensity.Localize();
            tbAutoIntensity.ToolTip = UILabels.AutoIntensity.Localize();
            rbSetResolution01.YesCaption = UILabels.SetResolutionAs01.Localize();
        }

        private void UpdateVisibilityForRevision()
        {
            tbAutoIntensity.Visibility = _currentOption.IsAutoIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbHighIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            tbLowIntensity.Visibility = _currentOption.IsLowIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            // The label follows the high-intensity flag alone, so with that flag false it is
            // collapsed even when the auto or low button is shown.
            lblLedIntensity.Visibility = _currentOption.IsHighIntensityEnabled ? Visibility.Visible : Visibility.Collapsed;
            rbSetCanBeSelectable.Visibility = _currentOption.SetCanBeSelectableIsVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public EditorUiRequirements UiRequirements
            => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }
    }
}
