/*
 * Shows the live state of a recycling timer function as five status icons. The constructor casts
 * the element's predefined function to FnTimerRecycle and creates one IconItem per status flag:
 * output state, on-time running, off-time running, and a paused item for each of the two phases.
 * On each reload the current flag word is read once and every item's Bit is set from its own flag,
 * so several icons can be on together. The items are built once and only their Bit changes
 * afterwards. When the function is not an FnTimerRecycle, reload does nothing.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using System;
using static FENTATIA.Localization.Keys.Function.Timers.Live;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxTimerRecycle
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        private FnTimerRecycle _FxModel;

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // A null result from the as cast, meaning the function is not a recycle timer, makes
            // every OnReload return early.
            _FxModel = (iEle as IFunction).GetAsPredefinedFunction() as FnTimerRecycle;

            // Only OnOff gets a second image and a localized tooltip; the other items take a
            // single image plus the flag's name string.
            OnOff = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg"
                , "MainPanel/Functions/Status/Generali/OffStop.svg"
                , TimerRecycleEnum.GetFlagString((int)TimerRecycleEnum.FlagEnum.OutputState)
                , IconTooltip.Icon_Off.Localize());

            // RunningOn and RunningOff use separate images and flags, so the on phase and the off
            // phase can be told apart.
            RunningOn = new IconItem("MainPanel/Functions/Status/Timers/DelayOn.svg"
                , TimerRecycleEnum.GetFlagString((int)TimerRecycleEnum.FlagEnum.TimeOnRunning));

            RunningOff = new IconItem("MainPanel/Functions/Status/Timers/DelayOff.svg"
                , TimerRecycleEnum.GetFlagString((int)TimerRecycleEnum.FlagEnum.TimeOffRunning));

            // Both pause items share one image and are kept apart only by their flags,
            // TimeOffPaused here and TimeOnPaused below.
            PauseDelOff = new IconItem("MainPanel/Functions/Status/Timers/Pause.svg"
                , TimerRecycleEnum.GetFlagString((int)TimerRecycleEnum.FlagEnum.TimeOffPaused));

            PauseDelOn = new IconItem("MainPanel/Functions/Status/Timers/Pause.svg"
                , TimerRecycleEnum.GetFlagString((int)TimerRecycleEnum.FlagEnum.TimeOnPaused));
        }

        /// <summary>
        /// Backing fields for the five icon properties; each is filled once, in the constructor,
        /// through its setter.
        /// </summary>
        private IconItem _onOff;
        private IconItem _runningOn;
        private IconItem _runningOff;
        private IconItem _pauseDelOff;
        private IconItem _pauseDelOn;

        protected override void OnReload()
        {
            if (_FxModel == null) { return; }

            // The flag word is read once and cast to the enum; with OutputState and TimeOnPaused
            // set, OnOff and PauseDelOn become true and the other three become false.
            var _Value = (TimerRecycleEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;

            OnOff.Bit = _Value.HasFlag(TimerRecycleEnum.FlagEnum.OutputState);
            RunningOn.Bit = _Value.HasFlag(TimerRecycleEnum.FlagEnum.TimeOnRunning);
            RunningOff.Bit = _Value.HasFlag(TimerRecycleEnum.FlagEnum.TimeOffRunning);
            PauseDelOff.Bit = _Value.HasFlag(TimerRecycleEnum.FlagEnum.TimeOffPaused);
            PauseDelOn.Bit = _Value.HasFlag(TimerRecycleEnum.FlagEnum.TimeOnPaused);
        }

        public IconItem OnOff
        {
            get { return _onOff; }
            set
            {
                // The equality check keeps a repeated assignment of the same item from raising
                // PropertyChanged.
                if (object.Equals(_onOff, value)) return;
                _onOff = value;
                OnPropertyChanged(nameof(OnOff));
            }
        }

        public IconItem RunningOn
        {
            get { return _runningOn; }
            set
            {
                if (object.Equals(_runningOn, value)) return;
                _runningOn = value;
                OnPropertyChanged(nameof(RunningOn));
            }
        }

        public IconItem RunningOff
        {
            get { return _runningOff; }
            set
            {
                if (object.Equals(_runningOff, value)) return;
                _runningOff = value;
                OnPropertyChanged(nameof(RunningOff));
            }
        }

        public IconItem PauseDelOff
        {
            get { return _pauseDelOff; }
            set
            {
                if (object.Equals(_pauseDelOff, value)) return;
                _pauseDelOff = value;
                OnPropertyChanged(nameof(PauseDelOff));
            }
        }

        public IconItem PauseDelOn
        {
            get { return _pauseDelOn; }
            set
            {
                if (object.Equals(_pauseDelOn, value)) return;
                _pauseDelOn = value;
                OnPropertyChanged(nameof(PauseDelOn));
            }
        }
    }


}
