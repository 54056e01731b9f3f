/*
 * Shows the live state of a timer-interval function as three status icons. The constructor
 * resolves the element's predefined function and builds the icon items once. Each reload reads the
 * function's current status flag word and sets each item's Bit from one flag. Reload changes only
 * the Bit of an existing item, so the property setters below raise change notification only when a
 * whole item is replaced. If the function is not an FnTimerInterval, reload returns early and the
 * icons keep their initial state.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using System;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval;
using static FENTATIA.Localization.Keys.Function.Timers.Live;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxTimerInterval
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        private FnTimerInterval _FxModel;

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // The as cast leaves _FxModel null when the predefined function is some other type;
            // OnReload tests for that before touching Status.
            _FxModel = (iEle as IFunction).GetAsPredefinedFunction() as FnTimerInterval;

            // OnOff is the only item built with two image paths and a localized tooltip; DelayOff
            // and Pause take one image and the flag's name string.
            OnOff = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg"
                , "MainPanel/Functions/Status/Generali/OffStop.svg"
                , TimerIntervalEnum.GetFlagString((int)TimerIntervalEnum.FlagEnum.RUN_STOP)
                , IconTooltip.Icon_Off.Localize());

            DelayOff = new IconItem("MainPanel/Functions/Status/Timers/DelayOff.svg"
                , TimerIntervalEnum.GetFlagString((int)TimerIntervalEnum.FlagEnum.DELAY_OFF));

            Pause = new IconItem("MainPanel/Functions/Status/Timers/Pause.svg"
                , TimerIntervalEnum.GetFlagString((int)TimerIntervalEnum.FlagEnum.PAUSE));
        }

        /// <summary>
        /// Backing fields for the icon properties; in this class they are assigned only from the
        /// constructor, through the property setters.
        /// </summary>
        private IconItem _onOff;
        private IconItem _delayOff;
        private IconItem _pause;

        protected override void OnReload()
        {
            if (_FxModel == null) { return; }

            // The raw value is cast to the flag enum so HasFlag can test single bits; with
            // RUN_STOP and PAUSE set and DELAY_OFF clear, OnOff and Pause get true and DelayOff
            // gets false.
            var _Value = (TimerIntervalEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;

            OnOff.Bit = _Value.HasFlag(TimerIntervalEnum.FlagEnum.RUN_STOP);
            DelayOff.Bit = _Value.HasFlag(TimerIntervalEnum.FlagEnum.DELAY_OFF);
            Pause.Bit = _Value.HasFlag(TimerIntervalEnum.FlagEnum.PAUSE);
        }

        public IconItem OnOff
        {
            get { return _onOff; }
            set
            {
                // Assigning the same or an equal item again returns here, so no PropertyChanged is
                // raised.
                if (object.Equals(_onOff, value)) return;
                _onOff = value;
                OnPropertyChanged(nameof(OnOff));
            }
        }

        public IconItem DelayOff
        {
            get { return _delayOff; }
            set
            {
                if (object.Equals(_delayOff, value)) return;
                _delayOff = value;
                OnPropertyChanged(nameof(DelayOff));
            }
        }

        public IconItem Pause
        {
            get { return _pause; }
            set
            {
                if (object.Equals(_pause, value)) return;
                _pause = value;
                OnPropertyChanged(nameof(Pause));
            }
        }
    }
}
