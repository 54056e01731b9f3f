/*
 * Tracks whether a row field differs from its loaded value and shows a change marker when it does.
 * Data comes in through a subclass setter such as FieldBitVm.SetData, which stores the original
 * value and calls ResetChanged. After that, each edit recomputes UserChanged, and
 * ChangedVisibility follows it while DisableUpdate is false. Undo sets DisableUpdate first,
 * restores the value, and then lets ResetChanged re-enable updates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj
{
    /// <summary>
    /// Base for one editable field of a device or instance row: its label, the row it belongs to,
    /// and whether the user changed it since the data was loaded.
    /// </summary>
    public class FieldBaseVm : BaseViewModel
    {
        protected FieldBaseVm(string label, BaseRow row)
        {
            Label = label;
            Row = row;
        }

        public BaseRow Row { get; }

        public void ResetChanged()
        {
            UserChanged = false;
            ChangedVisibility = Visibility.Hidden;
            DisableUpdate = false;
        }

        /// <summary>
        /// Restores the loaded value without lighting the change marker.
        /// </summary>
        public void Undo()
        {
            DisableUpdate = true;
            OnUndo();
            ResetChanged();
        }

        protected virtual void OnUndo() { }

        /// <summary>
        /// This starts true, so edits made before the first ResetChanged still set UserChanged but
        /// leave the marker hidden.
        /// </summary>
        protected bool DisableUpdate = true;

        /// <summary>
        /// Fills in the caller's member name, so the property setters can raise the change without
        /// an argument.
        /// </summary>
        protected new void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => base.OnPropertyChanged(propertyName);

        private bool _userChanged;
        public bool UserChanged
        {
            get => _userChanged;
            set
            {
                if (_userChanged == value) return;
                _userChanged = value;
                OnPropertyChanged();
                // With DisableUpdate true, the flag still changes but the visibility keeps its
                // current value.
                if (!DisableUpdate) ChangedVisibility = UserChanged ? Visibility.Visible : Visibility.Hidden;
            }
        }

        private string _label = "";
        public string Label
        {
            get => _label;
            set
            {
                if (string.Equals(_label, value, StringComparison.Ordinal)) return;
                _label = value;
                OnPropertyChanged();
            }
        }

        private Visibility _changedVisibility = Visibility.Hidden;
        public Visibility ChangedVisibility
        {
            get => _changedVisibility;
            set
            {
                if (_changedVisibility == value) return;
                _changedVisibility = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// One on/off field of a row, such as the instance enable flag.
    /// </summary>
    public class FieldBitVm : FieldBaseVm
    {
        public FieldBitVm(string label, BaseRow row) : base(label, row)
        {
        }

        public void SetData(bool val)
        {
            // FilterBit is set before Original, so its setter may briefly mark a change. For
            // example, with Original false, SetData(true) marks a change until ResetChanged clears
            // it.
            FilterBit = val;
            Original = val;
            ResetChanged();
        }

        protected override void OnUndo()
        {
            FilterBit = Original;
        }

        private bool _filterBit;
        public bool FilterBit
        {
            get => _filterBit;
            set
            {
                if (_filterBit == value) return;
                _filterBit = value;
                OnPropertyChanged();
                // Compares against the loaded value, so toggling back clears the flag. With
                // Original false, setting true gives changed, and setting false again gives
                // unchanged.
                UserChanged = Original != FilterBit;
            }
        }

        public bool Original { get; private set; }
    }
}
