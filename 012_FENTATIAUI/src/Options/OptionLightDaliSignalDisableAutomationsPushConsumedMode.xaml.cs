/*
 * Editor control for the push variant of the disable-automations option, with four trigger
 * sections: rising edge, short pulse, long pulse and very long pulse. The constructor localizes
 * all captions once, after InitializeComponent has created the named elements. Bind filters by
 * type and BindOption swaps the DataContext, which drives the XAML bindings. Unlike the commands
 * editors, binding here neither changes IsReadOnly nor populates dynamic options.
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
    ///     Interaction logic for OptionLightDaliSignalDisableAutomationsPushConsumedMode.xaml
    ///</summary>
    public partial class OptionLightDaliSignalDisableAutomationsPushConsumedMode : UserControl, IEditor
    {
        private OptionLightDaliSignalDisableAutomationsPushFxConsumedMode _currentOption;

        public OptionLightDaliSignalDisableAutomationsPushConsumedMode()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the named labels and expanders it
            // writes to do not exist until then.
            LocalizeComponent();
        }

        public OptionLightDaliSignalDisableAutomationsPushFxConsumedMode CurrentOption => _currentOption;

        #region Implementation of IEditor

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // Null and other option types fail this check, so the call does nothing and any
            // current binding stays.
            if (!(objToEdit is OptionLightDaliSignalDisableAutomationsPushFxConsumedMode))
                return;
            BindOption(objToEdit as OptionLightDaliSignalDisableAutomationsPushFxConsumedMode);
        }

        public void BindOption(OptionLightDaliSignalDisableAutomationsPushFxConsumedMode option)
        {
            // Clearing first makes WPF re-evaluate every binding even when the same option is
            // bound again. Assigning an unchanged DataContext raises no change notification.
            DataContext = null;
            _currentOption = option;
            DataContext = _currentOption;
        }

        public void Unbind()
        {
            // Nothing here dereferences the stored option, so Unbind is harmless when nothing is
            // bound.
            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement => _currentOption;

        private void LocalizeComponent()
        {
            lblHeaderWorkmode.Content = CommonEntries.Signal.WorkMode;
            // Each expander header and its tab tooltip share one string. The chained assignment
            // evaluates right to left, so both get the same value.
            ExRising.Header = TbRising.ToolTip = CommonEntries.ActionOn.Rising;
            ExClick.Header = TbClick.ToolTip = CommonEntries.ActionOn.ShortPulse;
            ExLong.Header = TbLong.ToolTip = CommonEntries.ActionOn.LongPulse;
            ExVeryLong.Header = TbVeryLong.ToolTip = CommonEntries.ActionOn.VeryLongPulse;

            // The same DisableOn caption is reused for all four pulse sections. The next two
            // groups do the same for ExitFromDisable and ToggleExit.
            LblPressDisableOnDisplayName.Content=
                 LblClickDisableOnDisplayName.Content=
                 LblLongClickDisableOnDisplayName.Content=
                 LblVeryLongClickDisableOnDisplayName.Content = UILabels.DisableOn.Localize();

            LblPressExitFromDisableDisplayName.Content =
                LblClickExitFromDisableDisplayName.Content=
                LblLongClickExitFromDisableDisplayName.Content=
                LblVeryLongClickExitFromDisableDisplayName.Content = UILabels.ExitFromDisable.Localize();

            LblLongClickToggleExitDisplayName.Content=
                LblPressToggleExitDisplayName.Content=
                LblVeryLongClickToggleExitDisplayName.Content=
                LblClickToggleExitDisplayName.Content = UILabels.ToggleExit.Localize();
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }

        #endregion
    }
}
