/*
 * Edits a switch-command option. One radio set picks when the switch triggers (rising edge,
 * falling edge or every change). The other picks the action (on, off or toggle). Both sets are
 * bound in XAML to the option, which BindOption sets as the DataContext. Bind ignores any item
 * that is not this option type. The action area is collapsed when the option's IsActionVisible is
 * false. Unbind detaches everything and forgets the option.
 */
using System;
using System.Windows.Controls;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;

namespace FENTATIA.UI.Options
{
    public partial class OptionLightGroupSwitchCommandConsumedMode : UserControl, IEditor
    {
        private Model.Options.OptionLightGroupSwitchCommandFxConsumedMode _currentOption;

        public OptionLightGroupSwitchCommandConsumedMode()
        {
            this.InitializeComponent();
            this.LocalizeComponent();
        }

        public Model.Options.OptionLightGroupSwitchCommandFxConsumedMode CurrentOption
        {
            get { return _currentOption; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            if ((objToEdit as Model.Options.OptionLightGroupSwitchCommandFxConsumedMode) != null)
            {
                BindOption(objToEdit as Model.Options.OptionLightGroupSwitchCommandFxConsumedMode);
            }
        }

        public void BindOption(Model.Options.OptionLightGroupSwitchCommandFxConsumedMode option)
        {
            // Tick-based names give each bind its own pair of radio groups. For example, ticks
            // 638000 give "638000trigger" and "638000action". The two DateTime.Now reads may
            // differ, but the suffixes keep the groups apart anyway.
            this.rbRising.GroupName = this.rbFalling.GroupName = this.rbEveryChange.GroupName = DateTime.Now.Ticks.ToString() + "trigger";
            this.rbOn.GroupName = this.rbOff.GroupName = this.rbToggle.GroupName = DateTime.Now.Ticks.ToString() + "action";

            // The context goes through null before the new option is set. Rebinding the same
            // object therefore still refreshes every bound control.
            this.DataContext = null;
            _currentOption = option;
            this.DataContext = this._currentOption;

            // nascondo la parte delle azioni se pulsante.
            this.lblHeaderActions.Visibility = this.grdActions.Visibility = this._currentOption.IsActionVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public void Unbind()
        {
            this.DataContext = null;
            // The radio button grid's own DataContext is cleared too. This covers the case where
            // the grid does not simply inherit it from this control.
            this.grdRadioButtons.DataContext = null;
            _currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        private void LocalizeComponent()
        {
            // The work-mode header and the trigger tooltips use CommonEntries values directly. The
            // action header and action tooltips are resolved through Localize().
            this.lblHeaderWorkmode.Content = CommonEntries.Signal.WorkMode;
            this.lblHeaderActions.Content = UILabels.Actions.Localize();

            this.rbRising.ToolTip = CommonEntries.ActionOn.Rising;
            this.rbFalling.ToolTip = CommonEntries.ActionOn.Falling;
            this.rbEveryChange.ToolTip = CommonEntries.ActionOn.EveryChange;
            this.rbOn.ToolTip = UILabels.GoToStateA.Localize();
            this.rbOff.ToolTip = UILabels.GoToStateB.Localize();
            this.rbToggle.ToolTip = UILabels.ToggleAbc.Localize();
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Actions sent to this editor are ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
