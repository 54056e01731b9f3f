/*
 * Shows the live state of a smart calendar function as three icon items for running, disabled and
 * disabled by timer. The constructor resolves the element to an FnSmartCalendar and creates the
 * icons with image paths and localized tooltip keys. OnReload then reads the model's status flags
 * and sets each icon's Bit.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSmartCalendar
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        #region Private Field

        // 모델
        private FnSmartCalendar _FxModel;

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor runs before this body, so an OnReload reached from there finds
        /// _FxModel still null and returns before the icons exist.
        /// </summary>
        public PanelIconUcViewModel(IElement iEle)
            : base(iEle)
        {
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnSmartCalendar;
            Running = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", Localization.Keys.Function.SmartCalendar.Tooltip.StatusRunning);
            Disable = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg", Localization.Keys.Function.SmartCalendar.Tooltip.StatusDisable);
            DisableTimer = new IconItem("MainPanel/Functions/Status/Generali/DisableAutomation3.svg", Localization.Keys.Function.SmartCalendar.Tooltip.StatusDisableTimeout);
        }

        #endregion

        #region PanelIconBaseViewModel Method

        protected override void OnReload()
        {
            if (_FxModel == null)
            {
                return;
            }

            // The flag word is read as SmartCalendarStatus.FlagsEnum. For example, a value with
            // Running and DisableTimer set turns on Running.Bit and DisableTimer.Bit and clears
            // Disable.Bit.
            SmartCalendarStatus.FlagsEnum flags = (SmartCalendarStatus.FlagsEnum)_FxModel.Status.Flags.CurrentValue;

            Running.Bit = flags.HasFlag(SmartCalendarStatus.FlagsEnum.Running);
            Disable.Bit = flags.HasFlag(SmartCalendarStatus.FlagsEnum.Disable);
            DisableTimer.Bit = flags.HasFlag(SmartCalendarStatus.FlagsEnum.DisableTimer);
        }

        #endregion

        #region Icon Item

        private IconItem _Running;
        /// <summary>
        /// The setters notify only when a different item is assigned, as judged by object.Equals;
        /// reloads change Bit on the existing item instead of replacing it.
        /// </summary>
        public IconItem Running
        {
            get { return _Running; }
            set
            {
                if (object.Equals(_Running, value))
                {
                    return;
                }

                _Running = value;
                OnPropertyChanged(nameof(Running));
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
