/*
 * Shows the live status of an astronomical clock function through six icons driven by its status
 * flags. The constructor resolves the element to an FnAstronomicalClock model and creates the
 * icons. DayNight is a two-state icon with localized tooltips, and the other five show one image
 * with their flag's text. OnReload reads the status word once and sets each icon's Bit from its
 * flag. A non-matching element leaves the model null, and the icons are then never refreshed.
 */
using System;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.MainPanel.PanelIcon;
using AstronomicalClockEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock.AstronomicalClockEnum;
using static FENTATIA.Localization.Keys.Function;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxAstronomicalClock
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        #region --- Field ---
        /// <summary>
        /// Null when the element's predefined function is not an FnAstronomicalClock; OnReload
        /// returns early in that case.
        /// </summary>
        private FENTATIA.Model.Core.Functions.v2.FnAstronomicalClock _FxModel;

        private IconItem _dayNight;
        private IconItem _error;
        private IconItem _disable;
        private IconItem _disableTimer;
        private IconItem _forceNight;
        private IconItem _forceDay;
        #endregion

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // The as-cast gives null instead of an exception on a type mismatch, so construction
            // still completes and all six icons exist for binding.
            _FxModel = FENTATIA.Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as FENTATIA.Model.Core.Functions.IFunction) as FENTATIA.Model.Core.Functions.v2.FnAstronomicalClock;
            // Two-image icon: the first image and tooltip go with a set DayNight bit and the second
            // with a clear one, so the night and day arguments must stay in this order.
            DayNight = new IconItem("MainPanel/Functions/Status/AstronomicalClock/Night.svg",
                                                                     "MainPanel/Functions/Status/AstronomicalClock/Day.svg", 
                                                                     AstronomicalClock.LiveIcon.Night.Localize(),
                                                                     AstronomicalClock.LiveIcon.Day.Localize());
            // Unlike DayNight, whose tooltips come from localization keys, these five take their
            // text from GetFlagString for the same flag OnReload tests.
            Error = new IconItem("MainPanel/Functions/Status/AstronomicalClock/Error.svg", AstronomicalClockEnum.GetFlagString((int)AstronomicalClockEnum.FlagEnum.Error));
            Disable = new IconItem("MainPanel/Functions/Status/Generali/DisableAutomation3.svg", AstronomicalClockEnum.GetFlagString((int)AstronomicalClockEnum.FlagEnum.Disable));
            DisableTimer = new IconItem("MainPanel/Functions/Status/AstronomicalClock/DisableTimerRunning.svg", AstronomicalClockEnum.GetFlagString((int)AstronomicalClockEnum.FlagEnum.TimerDisableLive));
            ForceNight = new IconItem("MainPanel/Functions/Status/AstronomicalClock/ForceNightOn.svg", AstronomicalClockEnum.GetFlagString((int)AstronomicalClockEnum.FlagEnum.NightForced));
            ForceDay = new IconItem("MainPanel/Functions/Status/AstronomicalClock/ForceDayOn.svg", AstronomicalClockEnum.GetFlagString((int)AstronomicalClockEnum.FlagEnum.DayForced));
        }

        #region --- Method ---
        /// <summary>
        /// Refreshes Bit on the existing icons only; no property setter runs, so the view keeps the
        /// same IconItem objects.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel == null) return;
            // One read of CurrentValue keeps all six bits consistent, and bits without a FlagEnum
            // member pass through the cast unused.
            AstronomicalClockEnum.FlagEnum StatFlag = (AstronomicalClockEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // DayNight is the only icon whose clear bit still picks an image. For example, a
            // status with DayNight clear and Error set shows the day image plus the error icon,
            // given distinct single-bit members.
            DayNight.Bit = StatFlag.HasFlag(AstronomicalClockEnum.FlagEnum.DayNight);
            Error.Bit = StatFlag.HasFlag(AstronomicalClockEnum.FlagEnum.Error);
            Disable.Bit = StatFlag.HasFlag(AstronomicalClockEnum.FlagEnum.Disable);
            DisableTimer.Bit = StatFlag.HasFlag(AstronomicalClockEnum.FlagEnum.TimerDisableLive);
            ForceNight.Bit = StatFlag.HasFlag(AstronomicalClockEnum.FlagEnum.NightForced);
            ForceDay.Bit = StatFlag.HasFlag(AstronomicalClockEnum.FlagEnum.DayForced);
        }
        #endregion

        #region --- Property ---
        public IconItem DayNight
        {
            get { return _dayNight; }
            set
            {
                // Storing the same reference, or null over null, returns without raising
                // PropertyChanged.
                if (object.Equals(_dayNight, value)) return;
                _dayNight = value;
                OnPropertyChanged(nameof(DayNight));
            }
        }

        public IconItem Error
        {
            get { return _error; }
            set
            {
                if (object.Equals(_error, value)) return;
                _error = value;
                OnPropertyChanged(nameof(Error));
            }
        }

        public IconItem Disable
        {
            get { return _disable; }
            set
            {
                if (object.Equals(_disable, value)) return;
                _disable = value;
                OnPropertyChanged(nameof(Disable));
            }
        }

        public IconItem DisableTimer
        {
            get { return _disableTimer; }
            set
            {
                if (object.Equals(_disableTimer, value)) return;
                _disableTimer = value;
                OnPropertyChanged(nameof(DisableTimer));
            }
        }

        public IconItem ForceNight
        {
            get { return _forceNight; }
            set
            {
                if (object.Equals(_forceNight, value)) return;
                _forceNight = value;
                OnPropertyChanged(nameof(ForceNight));
            }
        }

        /// <summary>
        /// Follows the DayForced flag, independent of the DayNight icon's current state.
        /// </summary>
        public IconItem ForceDay
        {
            get { return _forceDay; }
            set
            {
                if (object.Equals(_forceDay, value)) return;
                _forceDay = value;
                OnPropertyChanged(nameof(ForceDay));
            }
        }
        #endregion
    }
}
