/*
 * Holds the settings of a two-switch temperature display module: flags for which temperature is
 * shown, set point limits and resolution, two timeouts, backlight mode and colour, icon hiding and
 * LED intensity. Each setting keeps a live field and a nullable field that captures the first
 * value assigned through its property. Setters record that first value, return early when the
 * value is unchanged, and otherwise store it and call OnPropertyChanged with the property name.
 * Reset writes the captured values back through the setters in declaration order, and GetAsTag
 * gives no tag text.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Settings of a temperature display with two light switches: the temperature shown (room or
    /// T1), set point range and resolution, adjustment and display timeouts, backlight mode and
    /// colour, heating and cooling icons, and LED intensity.
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionLs2TemdisModule : Option
    {
        /// <summary>
        /// ShowTroom and ShowT1 are separate flags; setting one does not clear the other.
        /// </summary>
        private bool _showTroom;
        private bool? _default_showTroom;
        private bool _showT1;
        private bool? _default_showT1;
        /// <summary>
        /// MinSetpoint and MaxSetpoint are stored as given, with no check that the minimum is below
        /// the maximum.
        /// </summary>
        private double _minSetpoint;
        private double? _default_minSetpoint;
        private double _maxSetpoint;
        private double? _default_maxSetpoint;
        /// <summary>
        /// SetResolutionAs01 is only a stored flag; no rounding is applied to the set points here,
        /// so a MinSetpoint of 18.25 stays 18.25 whichever way the flag is set.
        /// </summary>
        private bool _setResolutionAs01;
        private bool? _default_setResolutionAs01;
        /// <summary>
        /// The timeouts carry no unit or range check; zero and negative values are stored as given.
        /// </summary>
        private double _adjustmentTimeout;
        private double? _default_adjustmentTimeout;
        private double _displayTimeout;
        private double? _default_displayTimeout;
        /// <summary>
        /// The four backlight mode flags are independent, and so are the two colour flags; nothing
        /// here keeps exactly one of each group true.
        /// </summary>
        private bool _displayBackLightModeOff;
        private bool? _default_displayBackLightModeOff;
        private bool _displayBackLightModeAlwaysOn;
        private bool? _default_displayBackLightModeAlwaysOn;
        private bool _displayBackLightModeOnWithDisplayTout;
        private bool? _default_displayBackLightModeOnWithDisplayTout;
        private bool _displayBackLightModeEnableFromControlStatus;
        private bool? _default_displayBackLightModeEnableFromControlStatus;
        private bool _displayBackLightColorWhite;
        private bool? _default_displayBackLightColorWhite;
        private bool _displayBackLightColorBlue;
        private bool? _default_displayBackLightColorBlue;
        private bool _displayHideHeatingCoolingIcons;
        private bool? _default_displayHideHeatingCoolingIcons;
        /// <summary>
        /// These intensity flags are fields of this class, separate from those of
        /// OptionLedIntensityModule, so the two options never share values.
        /// </summary>
        private bool _lowIntensity;
        private bool? _default_lowIntensity;
        private bool _highIntensity;
        private bool? _default_highIntensity;
        private bool _autoIntensity;
        private bool? _default_autoIntensity;

        /// <summary>
        /// Both constructors tag the option with the same family; the second also passes the owning
        /// element to the base class.
        /// </summary>
        public OptionLs2TemdisModule() : base(OptionFamilies.Module_Temdis_ls2) { }

        public OptionLs2TemdisModule(IElement owner) : base(OptionFamilies.Module_Temdis_ls2, owner) { }

        public bool ShowTroom
        {
            get { return _showTroom; }
            set
            {
                // The first assignment is recorded before the equality test and is never replaced
                // afterwards, not even by Reset's own write.
                if (!_default_showTroom.HasValue)
                    _default_showTroom = value;
                if (_showTroom == value)
                    return;
                _showTroom = value;
                OnPropertyChanged(nameof(ShowTroom));
            }
        }

        public bool ShowT1
        {
            get { return _showT1; }
            set
            {
                if (!_default_showT1.HasValue)
                    _default_showT1 = value;
                if (_showT1 == value)
                    return;
                _showT1 = value;
                OnPropertyChanged(nameof(ShowT1));
            }
        }

        public double MinSetpoint
        {
            get { return _minSetpoint; }
            set
            {
                // Example: a new object holds 0; assigning 5 records default 5 and notifies;
                // assigning 21 notifies again; Reset assigns 5 back and notifies. Had the first
                // assignment been 0, default 0 would be recorded with no notification.
                if (!_default_minSetpoint.HasValue)
                    _default_minSetpoint = value;
                // Exact double equality: 21 then 21.0000001 counts as a change, and NaN never
                // equals itself, so writing NaN notifies every time.
                if (_minSetpoint == value)
                    return;
                _minSetpoint = value;
                // The field is set before notifying, so a handler reading MinSetpoint gets the new
                // value.
                OnPropertyChanged(nameof(MinSetpoint));
            }
        }

        public double MaxSetpoint
        {
            get { return _maxSetpoint; }
            set
            {
                if (!_default_maxSetpoint.HasValue)
                    _default_maxSetpoint = value;
                if (_maxSetpoint == value)
                    return;
                _maxSetpoint = value;
                OnPropertyChanged(nameof(MaxSetpoint));
            }
        }

        public bool SetResolutionAs01
        {
            get { return _setResolutionAs01; }
            set
            {
                if (!_default_setResolutionAs01.HasValue)
                    _default_setResolutionAs01 = value;
                // Like every bool setter here, an equal write returns before OnPropertyChanged, so
                // setting SetResolutionAs01 to its current value raises nothing.
                if (_setResolutionAs01 == value)
                    return;
                _setResolutionAs01 = value;
                OnPropertyChanged(nameof(SetResolutionAs01));
            }
        }

        public double AdjustmentTimeout
        {
            get { return _adjustmentTimeout; }
            set
            {
                if (!_default_adjustmentTimeout.HasValue)
                    _default_adjustmentTimeout = value;
                // Whatever double arrives first, NaN included, becomes the default that Reset
                // restores.
                if (_adjustmentTimeout == value)
                    return;
                _adjustmentTimeout = value;
                OnPropertyChanged(nameof(AdjustmentTimeout));
            }
        }

        /// <summary>
        /// DisplayTimeout and AdjustmentTimeout are independent; changing one neither notifies for
        /// nor alters the other.
        /// </summary>
        public double DisplayTimeout
        {
            get { return _displayTimeout; }
            set
            {
                if (!_default_displayTimeout.HasValue)
                    _default_displayTimeout = value;
                if (_displayTimeout == value)
                    return;
                _displayTimeout = value;
                OnPropertyChanged(nameof(DisplayTimeout));
            }
        }

        public bool DisplayBackLightModeOff
        {
            get { return _displayBackLightModeOff; }
            set
            {
                if (!_default_displayBackLightModeOff.HasValue)
                    _default_displayBackLightModeOff = value;
                if (_displayBackLightModeOff == value)
                    return;
                _displayBackLightModeOff = value;
                OnPropertyChanged(nameof(DisplayBackLightModeOff));
            }
        }

        public bool DisplayBackLightModeAlwaysOn
        {
            get { return _displayBackLightModeAlwaysOn; }
            set
            {
                if (!_default_displayBackLightModeAlwaysOn.HasValue)
                    _default_displayBackLightModeAlwaysOn = value;
                if (_displayBackLightModeAlwaysOn == value)
                    return;
                _displayBackLightModeAlwaysOn = value;
                OnPropertyChanged(nameof(DisplayBackLightModeAlwaysOn));
            }
        }

        public bool DisplayBackLightModeOnWithDisplayTout
        {
            get { return _displayBackLightModeOnWithDisplayTout; }
            set
            {
                if (!_default_displayBackLightModeOnWithDisplayTout.HasValue)
                    _default_displayBackLightModeOnWithDisplayTout = value;
                if (_displayBackLightModeOnWithDisplayTout == value)
                    return;
                _displayBackLightModeOnWithDisplayTout = value;
                OnPropertyChanged(nameof(DisplayBackLightModeOnWithDisplayTout));
            }
        }

        public bool DisplayBackLightModeEnableFromControlStatus
        {
            get { return _displayBackLightModeEnableFromControlStatus; }
            set
            {
                if (!_default_displayBackLightModeEnableFromControlStatus.HasValue)
                    _default_displayBackLightModeEnableFromControlStatus = value;
                if (_displayBackLightModeEnableFromControlStatus == value)
                    return;
                _displayBackLightModeEnableFromControlStatus = value;
                OnPropertyChanged(nameof(DisplayBackLightModeEnableFromControlStatus));
            }
        }

        public bool DisplayBackLightColorWhite
        {
            get { return _displayBackLightColorWhite; }
            set
            {
                if (!_default_displayBackLightColorWhite.HasValue)
                    _default_displayBackLightColorWhite = value;
                if (_displayBackLightColorWhite == value)
                    return;
                _displayBackLightColorWhite = value;
                OnPropertyChanged(nameof(DisplayBackLightColorWhite));
            }
        }

        public bool DisplayBackLightColorBlue
        {
            get { return _displayBackLightColorBlue; }
            set
            {
                if (!_default_displayBackLightColorBlue.HasValue)
                    _default_displayBackLightColorBlue = value;
                if (_displayBackLightColorBlue == value)
                    return;
                _displayBackLightColorBlue = value;
                OnPropertyChanged(nameof(DisplayBackLightColorBlue));
            }
        }

        public bool DisplayHideHeatingCoolingIcons
        {
            get { return _displayHideHeatingCoolingIcons; }
            set
            {
                if (!_default_displayHideHeatingCoolingIcons.HasValue)
                    _default_displayHideHeatingCoolingIcons = value;
                if (_displayHideHeatingCoolingIcons == value)
                    return;
                _displayHideHeatingCoolingIcons = value;
                OnPropertyChanged(nameof(DisplayHideHeatingCoolingIcons));
            }
        }

        public bool LowIntensity
        {
            get { return _lowIntensity; }
            set
            {
                if (!_default_lowIntensity.HasValue)
                    _default_lowIntensity = value;
                if (_lowIntensity == value)
                    return;
                _lowIntensity = value;
                OnPropertyChanged(nameof(LowIntensity));
            }
        }

        public bool HighIntensity
        {
            get { return _highIntensity; }
            set
            {
                if (!_default_highIntensity.HasValue)
                    _default_highIntensity = value;
                if (_highIntensity == value)
                    return;
                _highIntensity = value;
                OnPropertyChanged(nameof(HighIntensity));
            }
        }

        public bool AutoIntensity
        {
            get { return _autoIntensity; }
            set
            {
                if (!_default_autoIntensity.HasValue)
                    _default_autoIntensity = value;
                if (_autoIntensity == value)
                    return;
                _autoIntensity = value;
                OnPropertyChanged(nameof(AutoIntensity));
            }
        }

        /// <summary>
        /// Settings are restored one at a time through their setters, so only those that differ
        /// from their default notify, never-assigned ones are skipped, and handlers may see a mix
        /// of restored and current values.
        /// </summary>
        public override void Reset()
        {
            // ShowTroom goes first, so its handler runs while every other setting still holds its
            // current value.
            if (_default_showTroom.HasValue)
                ShowTroom = _default_showTroom.Value;
            if (_default_showT1.HasValue)
                ShowT1 = _default_showT1.Value;
            // Min is restored before max. Example: current min 5 and max 8, defaults min 16 and
            // max 30; after the first write the object holds min 16 beside max 8 until max is
            // restored.
            if (_default_minSetpoint.HasValue)
                MinSetpoint = _default_minSetpoint.Value;
            if (_default_maxSetpoint.HasValue)
                MaxSetpoint = _default_maxSetpoint.Value;
            if (_default_setResolutionAs01.HasValue)
                SetResolutionAs01 = _default_setResolutionAs01.Value;
            // Both timeouts are restored after the set points and resolution flag, so handlers on
            // the set points still read the current timeouts.
            if (_default_adjustmentTimeout.HasValue)
                AdjustmentTimeout = _default_adjustmentTimeout.Value;
            if (_default_displayTimeout.HasValue)
                DisplayTimeout = _default_displayTimeout.Value;
            // Backlight modes are restored in turn. Example: current AlwaysOn true and Off false,
            // defaults Off true and AlwaysOn false; between these two writes both flags read true.
            if (_default_displayBackLightModeOff.HasValue)
                DisplayBackLightModeOff = _default_displayBackLightModeOff.Value;
            if (_default_displayBackLightModeAlwaysOn.HasValue)
                DisplayBackLightModeAlwaysOn = _default_displayBackLightModeAlwaysOn.Value;
            if (_default_displayBackLightModeOnWithDisplayTout.HasValue)
                DisplayBackLightModeOnWithDisplayTout = _default_displayBackLightModeOnWithDisplayTout.Value;
            if (_default_displayBackLightModeEnableFromControlStatus.HasValue)
                DisplayBackLightModeEnableFromControlStatus = _default_displayBackLightModeEnableFromControlStatus.Value;
            // Colour flags follow the modes, so handlers on a mode flag still read the current
            // colour.
            if (_default_displayBackLightColorWhite.HasValue)
                DisplayBackLightColorWhite = _default_displayBackLightColorWhite.Value;
            if (_default_displayBackLightColorBlue.HasValue)
                DisplayBackLightColorBlue = _default_displayBackLightColorBlue.Value;
            if (_default_displayHideHeatingCoolingIcons.HasValue)
                DisplayHideHeatingCoolingIcons = _default_displayHideHeatingCoolingIcons.Value;
            // Intensity flags come last, so their handlers see every other setting already
            // restored.
            if (_default_lowIntensity.HasValue)
                LowIntensity = _default_lowIntensity.Value;
            // Example for the intensity trio: current low false, high true; defaults low true,
            // high false; after LowIntensity is written both read true until HighIntensity is
            // restored.
            if (_default_highIntensity.HasValue)
                HighIntensity = _default_highIntensity.Value;
            if (_default_autoIntensity.HasValue)
                AutoIntensity = _default_autoIntensity.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            // Always an empty string, never null.
            return string.Empty;
        }
    }
}
