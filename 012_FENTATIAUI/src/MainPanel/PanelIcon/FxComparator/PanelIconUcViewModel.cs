/*
 * Shows the comparator function's state on its panel tile as seven single-icon indicators: run,
 * stop, the two delays, disable, external and invalid signal. The constructor resolves the element
 * to an FnComparator and builds each IconItem from an icon path and the text GetFlagString returns
 * for that flag. OnReload then sets each item's Bit from the model's current flag word. If the
 * element does not resolve to an FnComparator, OnReload returns without touching the icons.
 */
using System;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;


using static FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxComparator
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Null when the resolved function is not an FnComparator, because the as cast yields null
        /// on a type mismatch.
        /// </summary>
        private FnComparator _FxModel;

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnComparator;

            // GetFlagString is called with the member cast to int here, while the tests in
            // OnReload use the enum members directly.
            On = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", GetFlagString((int)FlagEnum.OnRun));
            Off = new IconItem("MainPanel/Functions/Status/Generali/OffStop.svg", GetFlagString((int)FlagEnum.OffStop));
            DelayOn = new IconItem("MainPanel/Functions/Status/Timers/DelayOn.svg", GetFlagString((int)FlagEnum.DelayOn));
            DelayOff = new IconItem("MainPanel/Functions/Status/Timers/DelayOff.svg", GetFlagString((int)FlagEnum.DelayOff));
            Disable = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg", GetFlagString((int)FlagEnum.Disable));
            External = new IconItem("MainPanel/Functions/Status/Alarm/Acknowledged.svg", GetFlagString((int)FlagEnum.External));
            Invalid = new IconItem("MainPanel/SignalStatus/InvalidSignal.svg", GetFlagString((int)FlagEnum.Invalid));
        }


        protected override void OnReload()
        {
            if (_FxModel == null)
                return;

            // The word is read once and cast without a range check, so every icon reflects the
            // same snapshot and unnamed bits are ignored.
            var bit = (FlagEnum)_FxModel.Status.Flags.CurrentValue;

            // On and Off come from separate bits, OnRun and OffStop, so both icons can be lit
            // together, or neither, depending on which bits the word holds.
            On.Bit = bit.HasFlag(FlagEnum.OnRun);
            Off.Bit = bit.HasFlag(FlagEnum.OffStop);
            DelayOn.Bit = bit.HasFlag(FlagEnum.DelayOn);
            DelayOff.Bit = bit.HasFlag(FlagEnum.DelayOff);
            Disable.Bit = bit.HasFlag(FlagEnum.Disable);
            External.Bit = bit.HasFlag(FlagEnum.External);
            Invalid.Bit = bit.HasFlag(FlagEnum.Invalid);
        }


        /// <summary>
        /// The constructor assigns each item once; OnReload changes only Bit and never calls this
        /// setter again.
        /// </summary>
        private IconItem _On;

        public IconItem On
        {
            get { return _On; }
            set
            {
                if (Equals(_On, value))
                    return;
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
                if (Equals(_Off, value))
                    return;
                _Off = value;
                OnPropertyChanged(nameof(Off));
            }
        }

        private IconItem _DelayOn;

        public IconItem DelayOn
        {
            get { return _DelayOn; }
            set
            {
                if (Equals(_DelayOn, value))
                    return;
                _DelayOn = value;
                OnPropertyChanged(nameof(DelayOn));
            }
        }

        private IconItem _DelayOff;

        public IconItem DelayOff
        {
            get { return _DelayOff; }
            set
            {
                if (Equals(_DelayOff, value))
                    return;
                _DelayOff = value;
                OnPropertyChanged(nameof(DelayOff));
            }
        }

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

        private IconItem _External;

        public IconItem External
        {
            get { return _External; }
            set
            {
                if (Equals(_External, value))
                    return;
                _External = value;
                OnPropertyChanged(nameof(External));
            }
        }

        private IconItem _Invalid;

        public IconItem Invalid
        {
            get { return _Invalid; }
            set
            {
                if (Equals(_Invalid, value))
                    return;
                _Invalid = value;
                OnPropertyChanged(nameof(Invalid));
            }
        }
    }
}
