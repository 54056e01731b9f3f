/*
 * Models how a switch drives a light group as three edge flags, three action flags and a
 * visibility flag, each paired with a nullable field holding its first assigned value. Every
 * setter records that value if none is held, returns when the value is unchanged, and otherwise
 * stores it and calls OnPropertyChanged with the property name. Reset writes the recorded values
 * back through the setters in declaration order, skipping flags never assigned.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The command a switch sends to a group of lights (on, off or toggle) and on which edge (rising,
    /// falling or every change).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionLightGroupSwitchCommandFxConsumedMode : Option
    {
        /// <summary>
        /// Edge flags and action flags are independent booleans; choosing one does not clear the
        /// others, so IsRising and IsFalling can both be true.
        /// </summary>
        private bool _isRising;
        private bool? _default_isRising;
        private bool _isFalling;
        private bool? _default_isFalling;
        private bool _isEveryChange;
        private bool? _default_isEveryChange;
        private bool _actionOn;
        private bool? _default_actionOn;
        private bool _actionOff;
        private bool? _default_actionOff;
        private bool _actionToggle;
        private bool? _default_actionToggle;
        private bool _isActionVisible;
        private bool? _default_isActionVisible;

        /// <summary>
        /// Both constructors set the same option family; only the second passes the owning element
        /// to the base class.
        /// </summary>
        public OptionLightGroupSwitchCommandFxConsumedMode() : base(OptionFamilies.Signal_LightGroupSwitchWorkMode) { }

        public OptionLightGroupSwitchCommandFxConsumedMode(IElement owner) : base(OptionFamilies.Signal_LightGroupSwitchWorkMode, owner) { }

        public bool IsRising
        {
            get { return _isRising; }
            set
            {
                // The default is recorded before the equality check, so a first write of false
                // onto a false field still sets default false, with no notification raised.
                if (!_default_isRising.HasValue)
                    _default_isRising = value;
                // Unchanged writes return early, so assigning a flag its current value, as Reset
                // does for flags already at their default, raises nothing.
                if (_isRising == value)
                    return;
                _isRising = value;
                OnPropertyChanged(nameof(IsRising));
            }
        }

        public bool IsFalling
        {
            get { return _isFalling; }
            set
            {
                if (!_default_isFalling.HasValue)
                    _default_isFalling = value;
                if (_isFalling == value)
                    return;
                _isFalling = value;
                OnPropertyChanged(nameof(IsFalling));
            }
        }

        public bool IsEveryChange
        {
            get { return _isEveryChange; }
            set
            {
                if (!_default_isEveryChange.HasValue)
                    _default_isEveryChange = value;
                if (_isEveryChange == value)
                    return;
                _isEveryChange = value;
                OnPropertyChanged(nameof(IsEveryChange));
            }
        }

        public bool ActionOn
        {
            get { return _actionOn; }
            set
            {
                if (!_default_actionOn.HasValue)
                    _default_actionOn = value;
                if (_actionOn == value)
                    return;
                _actionOn = value;
                OnPropertyChanged(nameof(ActionOn));
            }
        }

        public bool ActionOff
        {
            get { return _actionOff; }
            set
            {
                if (!_default_actionOff.HasValue)
                    _default_actionOff = value;
                if (_actionOff == value)
                    return;
                _actionOff = value;
                OnPropertyChanged(nameof(ActionOff));
            }
        }

        public bool ActionToggle
        {
            get { return _actionToggle; }
            set
            {
                if (!_default_actionToggle.HasValue)
                    _default_actionToggle = value;
                if (_actionToggle == value)
                    return;
                _actionToggle = value;
                OnPropertyChanged(nameof(ActionToggle));
            }
        }

        public bool IsActionVisible
        {
            get { return _isActionVisible; }
            set
            {
                if (!_default_isActionVisible.HasValue)
                    _default_isActionVisible = value;
                if (_isActionVisible == value)
                    return;
                _isActionVisible = value;
                OnPropertyChanged(nameof(IsActionVisible));
            }
        }

        /// <summary>
        /// Writes go through the setters one at a time, so each changed flag raises its own
        /// notification and handlers can see partly restored state. Example: current IsEveryChange
        /// true and IsRising false, defaults IsRising true and IsEveryChange false; after the first
        /// write both are true until IsEveryChange is restored.
        /// </summary>
        public override void Reset()
        {
            if (_default_isRising.HasValue)
                IsRising = _default_isRising.Value;
            if (_default_isFalling.HasValue)
                IsFalling = _default_isFalling.Value;
            if (_default_isEveryChange.HasValue)
                IsEveryChange = _default_isEveryChange.Value;
            if (_default_actionOn.HasValue)
                ActionOn = _default_actionOn.Value;
            if (_default_actionOff.HasValue)
                ActionOff = _default_actionOff.Value;
            if (_default_actionToggle.HasValue)
                ActionToggle = _default_actionToggle.Value;
            // Restored last, so its handlers see every edge and action flag already restored.
            if (_default_isActionVisible.HasValue)
                IsActionVisible = _default_isActionVisible.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            // Always empty, never null.
            return string.Empty;
        }
    }
}
