/*
 * Editor view for a digital trigger action option. It maps the option's five triggers (rising,
 * falling, short, long and very long), each found by a fixed system name, onto the matching
 * trigger view models of its DataContext. Bind copies the name, checked state, visibility and
 * action rows into the view. Unbind copies only the checked states back, then detaches the view.
 * DataContext must already hold an OptionDigitalTriggerActionViewModel before Bind, and Bind must
 * come before Unbind, because both read that view model and Unbind also reads the bound option.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options.DigitalTriggerAction;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.UI.Options.DigitalTriggerAction
{
    public partial class UcOptionDigitalTriggerActionView : UserControl, IEditor
    {
        /// <summary>
        /// The option under edit. BindOption sets it, and Unbind clears it after writing back.
        /// </summary>
        private OptionDigitalTriggerAction _currentOption;

        public UcOptionDigitalTriggerActionView()
        {
            InitializeComponent();
        }

        public OptionDigitalTriggerActionViewModel ViewModel => DataContext as OptionDigitalTriggerActionViewModel;

        public OptionDigitalTriggerAction CurrentOption => _currentOption;
        /// <summary>
        /// The editor asks the host for no extra UI.
        /// </summary>
        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;
        public IEditable BoundElement => _currentOption;
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Any other type is ignored without an error, so a previously bound option stays bound.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is OptionDigitalTriggerAction)
            {
                BindOption(objToEdit as OptionDigitalTriggerAction);
            }
        }

        private void BindOption(OptionDigitalTriggerAction option)
        {
            _currentOption = option;
            // The trigger view models are filled in place, not replaced, so state from an earlier
            // bind into the same view model carries over.
            var viewmodel = DataContext as OptionDigitalTriggerActionViewModel;

            //------------------RISING----------------------------
            var trigRising = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Rising"));
            // SingleOrDefault throws if two triggers share this name. If the name is missing it
            // returns null, and TriggerRising then keeps its previous values.
            if (trigRising != null)
            {
                viewmodel.TriggerRising.SystemName = trigRising.SystemName;
                viewmodel.TriggerRising.IsChecked = trigRising.IsChecked;
                // A hidden trigger becomes Collapsed rather than Hidden, so it takes no space in
                // the layout.
                viewmodel.TriggerRising.IsVisible = SetVisibility(trigRising.IsVisible);
                foreach (var action in trigRising.Actions)
                {
                    // The action's IsVisible is passed as isEnable, so an action the model marks
                    // invisible shows as a disabled row. AddAction skips names already present, so
                    // rebinding keeps the old rows' flags.
                    viewmodel.TriggerRising.AddAction(action.SystemName, action.IsVisible, action.IsChecked, CurrentOption.PartNumberFunction);
                }
            }
            //------------------FALLING----------------------------
            var trigfall = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Falling"));
            // These are the same steps as for the rising trigger, applied to the falling trigger
            // and TriggerFalling.
            if (trigfall != null)
            {
                viewmodel.TriggerFalling.SystemName = trigfall.SystemName;
                viewmodel.TriggerFalling.IsChecked = trigfall.IsChecked;
                viewmodel.TriggerFalling.IsVisible = SetVisibility(trigfall.IsVisible);
                foreach (var action in trigfall.Actions)
                {
                    viewmodel.TriggerFalling.AddAction(action.SystemName, action.IsVisible, action.IsChecked,CurrentOption.PartNumberFunction);
                }
            }
            //------------------SHOTPRESS----------------------------
            var trigshot = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Short"));
            // These are the same steps, applied to the short-press trigger and TriggerShort.
            if (trigshot != null)
            {
                viewmodel.TriggerShort.SystemName = trigshot.SystemName;
                viewmodel.TriggerShort.IsChecked = trigshot.IsChecked;
                viewmodel.TriggerShort.IsVisible = SetVisibility(trigshot.IsVisible);
                foreach (var action in trigshot.Actions)
                {
                    viewmodel.TriggerShort.AddAction(action.SystemName, action.IsVisible, action.IsChecked, CurrentOption.PartNumberFunction);
                }
            }
            //------------------LONGPRESS----------------------------
            var triglong = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Long"));
            // These are the same steps, applied to the long-press trigger and TriggerLong.
            if (triglong != null)
            {
                viewmodel.TriggerLong.SystemName = triglong.SystemName;
                viewmodel.TriggerLong.IsChecked = triglong.IsChecked;
                viewmodel.TriggerLong.IsVisible = SetVisibility(triglong.IsVisible);
                foreach (var action in triglong.Actions)
                {
                    viewmodel.TriggerLong.AddAction(action.SystemName, action.IsVisible, action.IsChecked, CurrentOption.PartNumberFunction);
                }
            }
            //------------------VERYLONGPRESS----------------------------
            var triggVLong = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.VeryLong"));
            // These are the same steps, applied to the very-long-press trigger and
            // TriggerVeryLong.
            if (triggVLong != null)
            {
                viewmodel.TriggerVeryLong.SystemName = triggVLong.SystemName;
                viewmodel.TriggerVeryLong.IsChecked = triggVLong.IsChecked;
                viewmodel.TriggerVeryLong.IsVisible = SetVisibility(triggVLong.IsVisible);
                foreach (var action in triggVLong.Actions)
                {
                    viewmodel.TriggerVeryLong.AddAction(action.SystemName, action.IsVisible, action.IsChecked, CurrentOption.PartNumberFunction);
                }
            }
        }

        /// <summary>
        /// This maps true to Visible and false to Collapsed.
        /// </summary>
        private Visibility SetVisibility(bool isVisible)
        {
            if (!isVisible)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// This editor takes no editor actions; every request is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            // no-op
        }

        /// <summary>
        /// Writes back only the checked states of the triggers and their actions; names, visibility
        /// and enabling are read-only here. Like BindOption, this step skips any of the five triggers
        /// missing from the option. It must run before DataContext is cleared below, because it reads
        /// the view model.
        /// </summary>
        public void Unbind()
        {
            // The view model is read again from DataContext, so it must still be the same instance
            // that Bind filled.
            var viewmodel = DataContext as OptionDigitalTriggerActionViewModel;

            //------------------RISING----------------------------
            var trigRising = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Rising"));
            if (trigRising != null)
            {
                trigRising.IsChecked = viewmodel.TriggerRising.IsChecked;
                foreach (var action in viewmodel.TriggerRising.Actions)
                {
                    // Each row's checked state is handed to the model trigger by its system name.
                    // The rows came from that same trigger's actions during Bind.
                    trigRising.SetActionChecked(action.SystemName, action.IsChecked);
                }
            }
            //------------------FALLING----------------------------
            var trigfall = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Falling"));
            if (trigfall != null)
            {
                trigfall.IsChecked = viewmodel.TriggerFalling.IsChecked;
                foreach (var action in viewmodel.TriggerFalling.Actions)
                {
                    trigfall.SetActionChecked(action.SystemName, action.IsChecked);
                }
            }
            //------------------SHOTPRESS----------------------------
            var trigshot = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Short"));
            if (trigshot != null)
            {
                trigshot.IsChecked = viewmodel.TriggerShort.IsChecked;
                foreach (var action in viewmodel.TriggerShort.Actions)
                {
                    trigshot.SetActionChecked(action.SystemName, action.IsChecked);
                }
            }
            //------------------LONGPRESS----------------------------
            var triglong = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.Long"));
            if (triglong != null)
            {
                triglong.IsChecked = viewmodel.TriggerLong.IsChecked;
                foreach (var action in viewmodel.TriggerLong.Actions)
                {
                    triglong.SetActionChecked(action.SystemName, action.IsChecked);
                }
            }
            //------------------VERYLONGPRESS----------------------------
            var triggVLong = _currentOption.Triggers.SingleOrDefault(t => t.SystemName.Equals("Digital.Trigger.VeryLong"));
            if (triggVLong != null)
            {
                triggVLong.IsChecked = viewmodel.TriggerVeryLong.IsChecked;
                foreach (var action in viewmodel.TriggerVeryLong.Actions)
                {
                    triggVLong.SetActionChecked(action.SystemName, action.IsChecked);
                }
            }

            // DataContext is cleared after all writes back. ClearAllBindings then removes the
            // bindings set on this control itself.
            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }
    }
}
