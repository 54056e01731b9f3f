/*
 * Edits a relay's safe mode and its on and off times, holding them as local copies of the ReleSafe
 * option. OnLoad caches the option, and after that undo and default fill the local values from it,
 * save writes them back, and copy takes them from another panel of the same type. Setting SafeMode
 * triggers a visibility refresh that shows the time fields only for mode 3. Each property raises a
 * change notification only when its value really changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using FENTATIA.Localization;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Modules.ReleSafe;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelReleSafe
{
    public class ReleSafeViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Cached by OnLoad. Undo, default and save all return early while it is null, so OnLoad
        /// must run before them to have any effect.
        /// </summary>
        private ReleSafe _opt;
        /// <summary>
        /// Maps each SafeMode integer to its label, which is what binds the mode's stored value to
        /// the text shown in the combo box.
        /// </summary>
        private IDictionary<int, string> _SafeModeList;
        private int _SafeMode;
        private int _TimeOn;
        private int _TimeOff;
        /// <summary>
        /// Starts at the default Visibility value, Visible, until a SafeMode change or a visibility
        /// refresh sets it.
        /// </summary>
        private Visibility _VisibilityTime;

        public ReleSafeViewModel()
            : base()
        {
            // Keys 0 to 3 are the only modes with labels here, and key 3 is the one
            // OnUpdateVisibility checks.
            this.SafeModeList = new Dictionary<int, string>();
            this.SafeModeList.Add(0, Keys.PanelComboBox.AlwaysOn);
            this.SafeModeList.Add(1, Keys.PanelComboBox.AlwaysOff);
            this.SafeModeList.Add(2, Keys.PanelComboBox.MantainStatus);
            this.SafeModeList.Add(3, Keys.PanelComboBox.Recycling);
        }

        protected override void OnLoad()
        {
            // The as cast leaves _opt null if Option is not a ReleSafe, which turns undo, default
            // and save into no-ops.
            _opt = Option as ReleSafe;
        }

        protected override void OnUndo()
        {
            // With no option loaded, the local values stay as they are.
            if (_opt == null)
                return;

            // The SafeMode setter refreshes visibility, so restoring a stored 3 shows the time
            // fields again.
            SafeMode = _opt.SafeMode.Value;
            TimeOn = _opt.TimeOn.Value;
            TimeOff = _opt.TimeOff.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            // Resets the values to the option's defaults in the view model only, and nothing is
            // stored until OnSave.
            SafeMode = _opt.SafeMode.Default;
            TimeOn = _opt.TimeOn.Default;
            TimeOff = _opt.TimeOff.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copying is silent when the other panel's view model is null or of another type.
            // Values are taken only from a panel of this same type.
            ReleSafeViewModel vm = gp.GetViewModel() as ReleSafeViewModel;

            if (vm == null)
                return;

            SafeMode = vm.SafeMode;
            TimeOn = vm.TimeOn;
            TimeOff = vm.TimeOff;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;

            // Writes the edited values into the cached option object. Undo reads from that same
            // object, so after a save it restores these values.
            _opt.SafeMode.Value = SafeMode;
            _opt.TimeOn.Value = TimeOn;
            _opt.TimeOff.Value = TimeOff;
        }

        public IDictionary<int, string> SafeModeList
        {
            get
            {
                return _SafeModeList;
            }
            set
            {
                // object.Equals compares references for dictionaries, so assigning a new
                // dictionary with equal contents still raises the notification.
                if (object.Equals(_SafeModeList, value))
                    return;

                _SafeModeList = value;
                OnPropertyChanged("SafeModeList");
            }
        }

        public int SafeMode
        {
            get
            {
                return _SafeMode;
            }
            set
            {
                // Example: a change from 0 to 3 raises SafeMode changed and then UpdateVisibility.
                // Setting 3 again does neither.
                if (_SafeMode != value)
                {
                    _SafeMode = value;
                    OnPropertyChanged("SafeMode");
                    // Called after the notification and only on a real change; OnUpdateVisibility
                    // below is the override that maps the mode to VisibilityTime.
                    UpdateVisibility();

                }
            }
        }

        public int TimeOn
        {
            get
            {
                return _TimeOn;
            }
            set
            {
                // Equal values return early, so bindings are not notified for a no-op assignment.
                if (_TimeOn == value)
                    return;

                _TimeOn = value;
                OnPropertyChanged("TimeOn");
            }
        }

        public int TimeOff
        {
            get
            {
                return _TimeOff;
            }
            set
            {
                if (_TimeOff == value)
                    return;

                _TimeOff = value;
                OnPropertyChanged("TimeOff");
            }
        }

        public Visibility VisibilityTime
        {
            get
            {
                return _VisibilityTime;
            }
            set
            {
                if (_VisibilityTime == value)
                    return;

                _VisibilityTime = value;
                OnPropertyChanged("VisibilityTime");
            }
        }

        protected override void OnUpdateVisibility()
        {
            // Mode 3, labelled Recycling in SafeModeList, is the only mode that shows the on and
            // off times; modes 0, 1, 2 and any unlisted value collapse them.
            if (SafeMode == 3)
                VisibilityTime = Visibility.Visible;
            else
                VisibilityTime = Visibility.Collapsed;
        }
    }
}
