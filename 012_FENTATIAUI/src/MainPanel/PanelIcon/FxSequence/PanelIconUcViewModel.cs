/*
 * Shows the live status of a sequence function as six icon items for the main panel. The
 * constructor resolves the element to an FnSequence and creates each icon with an image path and a
 * tooltip key. OnReload then reads the model's flag word and sets each icon's Bit from one flag.
 * The icons are created once and afterwards only their Bit changes, so the icon properties keep
 * referring to the same objects across reloads.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using FENTATIA;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.DataAccess;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSequence
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        #region Private Field

        // 모델
        private FnSequence _FxModel;

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor runs before this body, so if anything reaches OnReload from there,
        /// _FxModel is still null and the guard returns before the still-null icons are touched.
        /// Each icon below is assigned through its property setter, so each raises one change
        /// notification here.
        /// </summary>
        public PanelIconUcViewModel(IElement iEle)
            : base(iEle)
        {
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnSequence;
            // On, Off, Pause and Delay take their tooltips from the timer live-tooltip keys, while
            // Disable and DisableTimer below use alarm keys.
            On = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", FENTATIA.Localization.Keys.Function.Timers.Live.IconTooltip.Icon_On);
            Off = new IconItem("MainPanel/Functions/Status/Generali/OffStop.svg", FENTATIA.Localization.Keys.Function.Timers.Live.IconTooltip.Icon_Off);
            Pause = new IconItem("MainPanel/Functions/Status/Timers/Pause.svg", FENTATIA.Localization.Keys.Function.Timers.Live.IconTooltip.Icon_Pause);
            Delay = new IconItem("MainPanel/Functions/Status/Timers/DelayOn.svg", FENTATIA.Localization.Keys.Function.Timers.Live.IconTooltip.Icon_DelayOn);
            Disable = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg", FENTATIA.Localization.Keys.Function.Alarm.Live.IconTooltip.Reset);
            DisableTimer = new IconItem("MainPanel/Functions/Status/Generali/DisableAutomation3.svg", FENTATIA.Localization.Keys.Function.Alarm.Live.IconTooltip.ResetRunning);
        }

        #endregion

        #region PanelIconBaseViewModel Method
        /// <summary>
        /// Refreshes every icon from the model's current flag word; with no model it returns and
        /// each Bit keeps its previous value.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel == null)
            {
                return;
            }

            // The raw flag value is cast to SequenceEnum.FlagEnum so each state can be tested with
            // HasFlag, which is true only when every bit of the tested flag is set. For example, a
            // word with On and Pause set gives On.Bit and Pause.Bit true and the other four false.
            SequenceEnum.FlagEnum flags = (SequenceEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // Each line overwrites the previous Bit, so a flag that clears in the model turns its
            // icon off on the next reload.
            On.Bit = flags.HasFlag(SequenceEnum.FlagEnum.On);
            Off.Bit = flags.HasFlag(SequenceEnum.FlagEnum.Off);
            Pause.Bit = flags.HasFlag(SequenceEnum.FlagEnum.Pause);
            Delay.Bit = flags.HasFlag(SequenceEnum.FlagEnum.Delay);
            Disable.Bit = flags.HasFlag(SequenceEnum.FlagEnum.Disable);
            DisableTimer.Bit = flags.HasFlag(SequenceEnum.FlagEnum.DisableTimer);
        }
        #endregion
        #region Icon Item

        private IconItem _On;
        /// <summary>
        /// Each icon property raises change notification only when a different item is assigned, as
        /// judged by object.Equals. OnReload changes Bit on the existing item, so reloads never
        /// pass through these setters.
        /// </summary>
        public IconItem On
        {
            get { return _On; }
            set
            {
                if (object.Equals(_On, value))
                {
                    return;
                }

                _On = value;
                OnPropertyChanged(nameof(On));
            }
        }

        private IconItem _Off;
        public IconItem Off
        {
            get { return _Off; }
            set
            {
                if (object.Equals(_Off, value))
                {
                    return;
                }

                _Off = value;
                OnPropertyChanged(nameof(Off));
            }
        }

        private IconItem _Pause;
        public IconItem Pause
        {
            get { return _Pause; }
            set
            {
                if (object.Equals(_Pause, value))
                {
                    return;
                }

                _Pause = value;
                OnPropertyChanged(nameof(Pause));
            }
        }

        private IconItem _Delay;
        public IconItem Delay
        {
            get { return _Delay; }
            set
            {
                if (object.Equals(_Delay, value))
                {
                    return;
                }

                _Delay = value;
                OnPropertyChanged(nameof(Delay));
            }
        }

        private IconItem _Disable;
        public IconItem Disable
        {
            get { return _Disable; }
            set
            {
                if (object.Equals(_Disable, value))
                {
                    return;
                }

                _Disable = value;
                OnPropertyChanged(nameof(Disable));
            }
        }

        private IconItem _DisableTimer;
        /// <summary>
        /// Only the constructor, or a caller assigning a replacement item through the public
        /// setter, raises these notifications.
        /// </summary>
        public IconItem DisableTimer
        {
            get { return _DisableTimer; }
            set
            {
                if (object.Equals(_DisableTimer, value))
                {
                    return;
                }

                _DisableTimer = value;
                OnPropertyChanged(nameof(DisableTimer));
            }
        }

        #endregion
    }
}
