/*
 * Edits a push-command option through two radio button sets: one picks the trigger (rising edge,
 * short, long or very long pulse) and one picks the action (on, off or toggle). Selections flow
 * through XAML bindings to the option, which BindOption sets as the DataContext. Bind forwards
 * only items of the matching option type and silently ignores any other item. Unbind clears the
 * contexts, the option and every binding. The actions section is shown or hidden on each bind,
 * depending on the option.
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
    public partial class OptionLightGroupPushCommandConsumedMode : UserControl, IEditor
    {
        private Model.Options.OptionLightGroupPushCommandFxConsumedMode _currentOption;

        public OptionLightGroupPushCommandConsumedMode()
        {
            this.InitializeComponent();
            this.LocalizeComponent();
        }

        public Model.Options.OptionLightGroupPushCommandFxConsumedMode CurrentOption
        {
            get { return _currentOption; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            if ((objToEdit as Model.Options.OptionLightGroupPushCommandFxConsumedMode) != null)
            {
                BindOption(objToEdit as Model.Options.OptionLightGroupPushCommandFxConsumedMode);
            }
        }

        public void BindOption(Model.Options.OptionLightGroupPushCommandFxConsumedMode option)
        {
            // The group names are built from the current tick count plus a suffix. This keeps the
            // trigger and action buttons in two separate groups, with names that differ from those
            // used by earlier binds. For example, ticks 638000 give "638000trigger".
            this.rbRising.GroupName = this.rbShort.GroupName = this.rbLong.GroupName = this.rbVeryLong.GroupName = DateTime.Now.Ticks.ToString() + "trigger";
            this.rbOn.GroupName = this.rbOff.GroupName = this.rbToggle.GroupName = DateTime.Now.Ticks.ToString() + "action";

            // Nulling the DataContext first forces every binding to re-read its value, even when
            // the same option is bound again.
            this.DataContext = null;
            _currentOption = option;
            this.DataContext = this._currentOption;

            // nascondo la parte delle azioni se pulsante.
            this.lblHeaderActions.Visibility = this.grdActions.Visibility = this._currentOption.IsActionVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
           }

        public void Unbind()
        {
            this.DataContext = null;
            // The radio button grid's context is cleared separately. This matters if it holds a
            // context of its own rather than inheriting this one.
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
            // The work-mode header and the trigger tooltips come straight from CommonEntries. The
            // other labels go through Localize().
            this.lblHeaderWorkmode.Content = CommonEntries.Signal.WorkMode;
            this.lblHeaderActions.Content = UILabels.Actions.Localize();

            this.rbRising.ToolTip = CommonEntries.ActionOn.Rising;
            this.rbShort.ToolTip = CommonEntries.ActionOn.ShortPulse;
            this.rbLong.ToolTip = CommonEntries.ActionOn.LongPulse;
            this.rbVeryLong.ToolTip = CommonEntries.ActionOn.VeryLongPulse;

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
