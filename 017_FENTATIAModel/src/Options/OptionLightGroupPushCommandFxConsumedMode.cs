/*
 * Models how a push button drives a light group as four press flags, three action flags and one
 * visibility flag, each with a nullable twin holding its first assigned value. The setters fill
 * that twin on first use, skip writes that change nothing, and otherwise store the flag and call
 * OnPropertyChanged with its name. Reset replays the captured values through the same setters in
 * declaration order and leaves any never-assigned flag as it is. GetAsTag yields no text for this
 * option.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The command a push button sends to a group of lights (on, off or toggle) and on which press
    /// (rising edge, short, long or very long).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionLightGroupPushCommandFxConsumedMode : Option
    {
        /// <summary>
        /// Press flags are plain booleans with no exclusion between them; several can be true
        /// together, and the same holds for the three action flags.
        /// </summary>
        private bool _isRising;
        private bool? _default_isRising;
        private bool _isShortPress;
        private bool? _default_isShortPress;
        private bool _isLongPress;
        private bool? _default_isLongPress;
        private bool _isVeryLongPress;
        private bool? _default_isVeryLongPress;
        private bool _actionOn;
        private bool? _default_actionOn;
        private bool _actionOff;
        private bool? _default_actionOff;
        private bool _actionToggle;
        private bool? _default_actionToggle;
        /// <summary>
        /// IsActionVisible is captured and restored like the value flags, so Reset can change it as
        /// well.
        /// </summary>
        private bool _isActionVisible;
        private bool? _default_isActionVisible;

        /// <summary>
        /// Both constructors set the same option family; the second also hands the owning element
        /// to the base class.
        /// </summary>
        public OptionLightGroupPushCommandFxConsumedMode() : base(OptionFamilies.Signal_LightGroupPushWorkMode) { }

        public OptionLightGroupPushCommandFxConsumedMode(IElement owner) : base(OptionFamilies.Signal_LightGroupPushWorkMode, owner) { }

        public bool IsRising
        {
            get { return _isRising; }
            set
            {
                // First assignment wins: later writes, Reset's included, find the twin filled and
                // leave it unchanged. Example: IsRising first set to true records default true;
                // setting false later leaves the default at true.
                if (!_default_isRising.HasValue)
                    _default_isRising = value;
                // An equal write returns before OnPropertyChanged, so Reset of a flag already at
                // its default raises nothing.
                if (_isRising == value)
                    return;
                _isRising = value;
                OnPropertyChanged(nameof(IsRising));
            }
        }

        public bool IsShortPress
        {
            get { return _isShortPress; }
            set
            {
                if (!_default_isShortPress.HasValue)
                    _default_isShortPress = value;
                if (_isShortPress == value)
                    return;
                _isShortPress = value;
                OnPropertyChanged(nameof(IsShortPress));
            }
        }

        public bool IsLongPress
        {
            get { return _isLongPress; }
            set
            {
                if (!_default_isLongPress.HasValue)
                    _default_isLongPress = value;
                if (_isLongPress == value)
                    return;
                _isLongPress = value;
                OnPropertyChanged(nameof(IsLongPress));
            }
        }

        public bool IsVeryLongPress
        {
            get { return _isVeryLongPress; }
            set
            {
                if (!_default_isVeryLongPress.HasValue)
                    _default_isVeryLongPress = value;
                if (_isVeryLongPress == value)
                    return;
                _isVeryLongPress = value;
                OnPropertyChanged(nameof(IsVeryLongPress));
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
        /// Press flags are restored before action flags, so handlers on a press flag run while the
        /// actions still hold their current values. Example: current IsRising false and
        /// ActionToggle true, defaults IsRising true and ActionToggle false; the IsRising
        /// notification fires while ActionToggle still reads true.
        /// </summary>
        public override void Reset()
        {
            if (_default_isRising.HasValue)
                IsRising = _default_isRising.Value;
            if (_default_isShortPress.HasValue)
                IsShortPress = _default_isShortPress.Value;
            if (_default_isLongPress.HasValue)
                IsLongPress = _default_isLongPress.Value;
            if (_default_isVeryLongPress.HasValue)
                IsVeryLongPress = _default_isVeryLongPress.Value;
            if (_default_actionOn.HasValue)
                ActionOn = _default_actionOn.Value;
            if (_default_actionOff.HasValue)
                ActionOff = _default_actionOff.Value;
            if (_default_actionToggle.HasValue)
                ActionToggle = _default_actionToggle.Value;
            // Restored last, so a handler on IsActionVisible sees every other flag already at its
            // default.
            if (_default_isActionVisible.HasValue)
                IsActionVisible = _default_isActionVisible.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            // Empty string, never null, regardless of the flags.
            return string.Empty;
        }
    }
}
