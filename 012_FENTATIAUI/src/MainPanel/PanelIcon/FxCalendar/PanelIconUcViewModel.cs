/*
 * Drives the status icons of the calendar function's panel tile. The constructor resolves the
 * element to its FnCalendar model and builds one IconItem for each of five status flags. OnReload
 * later copies the model's current flag word into each item's Bit. All five icons read the same
 * flag word, so one reload refreshes them together from a single read. If the element does not
 * resolve to an FnCalendar, the items still exist but OnReload never sets their Bit.
 */
using System;
using DevExpress.Mvvm;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Function;


namespace FENTATIA.UI.MainPanel.PanelIcon.FxCalendar
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {

        /// <summary>
        /// Null when the resolved function is not an FnCalendar, because the as cast yields null on
        /// a type mismatch; OnReload checks for this before reading Status.
        /// </summary>
        private FnCalendar _FxModel;
        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnCalendar;

            // Only OnOff gets a second icon and an explicit localized Off tooltip; every other
            // item takes a single icon and the text GetFlagString returns for its flag.
            OnOff = new IconItem("MainPanel/Functions/Status/Alarm/InOn.svg",
                                 "MainPanel/Functions/Status/Alarm/InOff.svg",
                                 FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetFlagString(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.On),
                                 Calendar.LiveIcon.Off.Localize());

            Disable = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg",
                                 FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetFlagString(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.Disable));
                                 
            DisableTimer = new IconItem("MainPanel/Functions/Status/Generali/DisableAutomation3.svg",
                                 FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetFlagString(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.DisableTimer));
                                 
            ForceOn = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg",
                                 FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetFlagString(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.ForceOn));
                                 
            ForceOff = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOff.svg",
                                 FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetFlagString(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.ForceOff));
        }


        /// <summary>
        /// Tests each enum member with HasFlag, which is true only when every bit of that member is
        /// set in the word. For example, a word holding just On and ForceOn sets OnOff.Bit and
        /// ForceOn.Bit and clears Disable, DisableTimer and ForceOff.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel == null)
                return;

            // The integer is cast to FlagEnum without a range check, so bits that no member names
            // are ignored by the tests below.
            var bit = (FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;


            OnOff.Bit = bit.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.On);
            Disable.Bit = bit.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.Disable);
            DisableTimer.Bit = bit.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.DisableTimer);
            ForceOn.Bit = bit.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.ForceOn); 
            ForceOff.Bit = bit.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.FlagEnum.ForceOff);
        }

        /// <summary>
        /// OnReload changes Bit on the existing item and never calls this setter, so
        /// PropertyChanged for OnOff is raised only when a different item is assigned; the Equals
        /// guard skips the event when the same item is set again.
        /// </summary>
        private IconItem _OnOff;

        public IconItem OnOff
        {
            get { return _OnOff; }
            set
            {
                if (Equals(_OnOff, value))
                    return;
                _OnOff = value;
                OnPropertyChanged(nameof(OnOff));
            }
        }

        /// <summary>
        /// Same guarded setter as OnOff, assigned once in the constructor and afterwards only
        /// updated through its Bit.
        /// </summary>
        private IconItem _Disable;
        
        public IconItem Disable
        {
            get { return _Disable; }
            set
            {
                if (Equals(_Disable, value))
                    return;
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
                if (Equals(_DisableTimer, value))
                    return;
                _DisableTimer = value;
                OnPropertyChanged(nameof(DisableTimer));
            }
        }

        private IconItem _ForceOn;
      
        public IconItem ForceOn
        {
            get { return _ForceOn; }
            set
            {
                if (Equals(_ForceOn, value))
                    return;
                _ForceOn = value;
                OnPropertyChanged(nameof(ForceOn));
            }
        }

        private IconItem _ForceOff;
        
        public IconItem ForceOff
        {
            get { return _ForceOff; }
            set
            {
                if (Equals(_ForceOff, value))
                    return;
                _ForceOff = value;
                OnPropertyChanged(nameof(ForceOff));
            }
        }
    }
}
