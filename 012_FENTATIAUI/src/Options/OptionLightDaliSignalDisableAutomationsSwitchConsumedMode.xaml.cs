/*
 * Editor control for the switch variant of the disable-automations option. It has two trigger
 * sections, rising and falling edge, where the push variant has four pulse types. The constructor
 * localizes captions after InitializeComponent. Bind accepts only
 * OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode, and BindOption replaces the
 * DataContext without touching IsReadOnly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;

namespace FENTATIA.UI.Options
{
    ///<summary>
    ///     Interaction logic for OptionLightDaliSignalDisableAutomationsSwitchConsumedMode.xaml
    ///</summary>
    public partial class OptionLightDaliSignalDisableAutomationsSwitchConsumedMode : UserControl, IEditor
    {
        private OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode _currentOption;

        public OptionLightDaliSignalDisableAutomationsSwitchConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode CurrentOption => _currentOption;

        #region Implementation of IEditor

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // A null or differently typed argument is ignored here.
            if (!(objToEdit is OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode))
                return;
            BindOption(objToEdit as OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode);
        }

        public void BindOption(OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode option)
        {
            // Resetting to null before assigning forces the bindings to refresh even when the same
            // option instance is passed in again.
            DataContext = null;
            _currentOption = option;
            DataContext = _currentOption;
        }

        public void Unbind()
        {
            // Unlike the commands editors, this never dereferences the option, so it can run when
            // nothing is bound.
            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement => _currentOption;

        private void LocalizeComponent()
        {
            lblHeaderWorkmode.Content = CommonEntries.Signal.WorkMode;
            // Header and tooltip receive the same string through right-to-left chained assignment.
            ExRising.Header = TbRising.ToolTip = CommonEntries.ActionOn.Rising;
            ExFalling.Header = TbFalling.ToolTip = CommonEntries.ActionOn.Falling;
            // One localized caption serves both the rising and falling sections, for each of
            // DisableOn, ExitFromDisable and ToggleExit.
            LblPressDisableOnDisplayName.Content =
                LblFallingDisableOnDisplayName.Content = UILabels.DisableOn.Localize();
            LblPressExitFromDisableDisplayName.Content =
                LblFallingExitFromDisableDisplayName.Content = UILabels.ExitFromDisable.Localize();
            LblFallingToggleExitDisplayName.Content=
                LblPressToggleExitDisplayName.Content = UILabels.ToggleExit.Localize();
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }

        #endregion
    }
}
