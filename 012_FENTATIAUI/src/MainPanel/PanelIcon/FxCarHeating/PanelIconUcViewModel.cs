/*
 * Maps the car-heating function's status word onto the icons of its panel tile. The constructor
 * resolves the element to an FnCarHeating model and builds plain IconItems for on/off, the two
 * force states, manual mode and the three timers. It also builds IconItem4s for the algorithm and
 * comparator modes, each with on, off, on-disabled and off-disabled icons and tooltips. OnReload
 * reads the flag word once, sets each IconItem's Bit from one flag, and passes a pair of flag
 * tests to each IconItem4 through SetFlags. Without a resolved model OnReload returns at once and
 * leaves every icon untouched.
 */
using System;
using DevExpress.Mvvm;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Assets;

using static FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum;
using static FENTATIA.Localization.Keys.Function;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxCarHeating

{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {

        /// <summary>
        /// Null when the resolved function is not an FnCarHeating, since the as cast yields null on
        /// a type mismatch; OnReload returns early in that case.
        /// </summary>
        private FnCarHeating _FxModel;
        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnCarHeating;

            // OnOff and Manual are the two-icon items. OnOff pairs GetFlagString(On) with a
            // localized Off text, while both of Manual's tooltips come from localized keys rather
            // than from the flag enum.
            OnOff = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg",
                                 "MainPanel/Functions/Status/Generali/OffStop.svg",
                                 GetFlagString(FlagEnum.On), CarHeating.LiveIcon.Off.Localize());
            
            ForceOn = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg",
                                 GetFlagString(FlagEnum.ForceOn));
            
            ForceOff = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOff.svg",
                                 GetFlagString(FlagEnum.ForceOff));
            
            // The four icon and tooltip pairs are set once here; after construction OnReload only
            // passes in the two flag tests and never replaces the instance.
            Algorithm = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/CarHeating/AlgorithmModeOff.svg",
                IconOn = "MainPanel/Functions/Status/CarHeating/AlgorithmModeOn.svg",
                IconOffDis = "MainPanel/Functions/Status/CarHeating/AlgorithmModeOffDisabled.svg",
                IconOnDis = "MainPanel/Functions/Status/CarHeating/AlgorithmModeOnDisabled.svg",
                TooltipOff = CarHeating.LiveIcon.Algorithm.Off,
                TooltipOn = CarHeating.LiveIcon.Algorithm.On,
                TooltipOffDis = CarHeating.LiveIcon.Algorithm.OffDis,
                TooltipOnDis = CarHeating.LiveIcon.Algorithm.OnDis
            };
            // Each mode has its own timer icon driven by a separate flag, so a timer icon can be
            // lit independently of the state of its mode icon.
            AlgorithmTimer = new IconItem(
                "MainPanel/Functions/Status/CarHeating/AlgorithmModeTimerRunning.svg",
                GetFlagString(FlagEnum.AlgorithmTimer));
            
            
            Comparator = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/CarHeating/ComparatorModeOff.svg",
                IconOn = "MainPanel/Functions/Status/CarHeating/ComparatorModeOn.svg",
                IconOffDis = "MainPanel/Functions/Status/CarHeating/ComparatorModeOffDisabled.svg",
                IconOnDis = "MainPanel/Functions/Status/CarHeating/ComparatorModeOnDisabled.svg",
                TooltipOff = CarHeating.LiveIcon.Comparator.Off,
                TooltipOn = CarHeating.LiveIcon.Comparator.On,
                TooltipOffDis = CarHeating.LiveIcon.Comparator.OffDis,
                TooltipOnDis = CarHeating.LiveIcon.Comparator.OnDis
            };
            ComparatorTimer = new IconItem(
                "MainPanel/Functions/Status/CarHeating/ComparatorModeTimerRunning.svg",
                GetFlagString(FlagEnum.ComparatorTimer));

            
            Manual = new IconItem("MainPanel/Functions/Status/CarHeating/ManualModeOn.svg",
                                "MainPanel/Functions/Status/CarHeating/ManualModeOff.svg",
                                CarHeating.LiveIcon.Manual.On.Localize(), CarHeating.LiveIcon.Manual.Off.Localize());

            ManualTimer = new IconItem(
                "MainPanel/Functions/Status/CarHeating/ManualModeTimerRunning.svg",
                GetFlagString(FlagEnum.ManualTimer));

        }


        /// <summary>
        /// Reads Status.Flags.CurrentValue once so that every icon reflects the same snapshot.
        /// HasFlag is true only when all bits of the given member are set.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel == null)
                return;

            // The cast has no range check, so bits that no FlagEnum member names do not affect any
            // icon.
            var bit = (FlagEnum)_FxModel.Status.Flags.CurrentValue;


            OnOff.Bit = bit.HasFlag(FlagEnum.On);
            // The second argument is AlgorithmEnable for the algorithm icon but the negated
            // ComparatorDisable for the comparator icon below; the two flags carry opposite meanings,
            // so check which sense SetFlags expects before changing either.
            Algorithm.SetFlags(
                bit.HasFlag(FlagEnum.Algorithm),
                bit.HasFlag(FlagEnum.AlgorithmEnable));
            AlgorithmTimer.Bit = bit.HasFlag(FlagEnum.AlgorithmTimer);
            // Both arguments are negated, so the first one is true when ComparatorPath is clear,
            // unlike Algorithm, whose first argument is its own bit. With ComparatorPath set and
            // ComparatorDisable clear this calls SetFlags(false, true); with both clear it calls
            // SetFlags(true, true).
            Comparator.SetFlags(
                !bit.HasFlag(FlagEnum.ComparatorPath),
                !bit.HasFlag(FlagEnum.ComparatorDisable));
            ComparatorTimer.Bit = bit.HasFlag(FlagEnum.ComparatorTimer);
            // Manual has no disabled variant, so only its own bit is consulted, and ManualTimer is
            // set from its separate flag.
            Manual.Bit = bit.HasFlag(FlagEnum.Manual);
            ManualTimer.Bit = bit.HasFlag(FlagEnum.ManualTimer);
            ForceOn.Bit = bit.HasFlag(FlagEnum.ForceOn);
            ForceOff.Bit = bit.HasFlag(FlagEnum.ForceOff);
        }



        /// <summary>
        /// OnReload mutates this item in place rather than assigning a new one, so this setter
        /// raises PropertyChanged only on assignment of a different item.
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
        /// Holds an IconItem4, which OnReload updates through SetFlags rather than Bit, again
        /// without replacing the instance.
        /// </summary>
        private IconItem4 _Algorithm;

        public IconItem4 Algorithm
        {
            get { return _Algorithm; }
            set
            {
                if (Equals(_Algorithm, value))
                    return;
                _Algorithm = value;
                OnPropertyChanged(nameof(Algorithm));
            }
        }

        private IconItem _AlgorithmTimer;

        public IconItem AlgorithmTimer
        {
            get { return _AlgorithmTimer; }
            set
            {
                if (Equals(_AlgorithmTimer, value))
                    return;
                _AlgorithmTimer = value;
                OnPropertyChanged(nameof(AlgorithmTimer));
            }
        }

        private IconItem4 _Comparator;

        public IconItem4 Comparator
        {
            get { return _Comparator; }
            set
            {
                if (Equals(_Comparator, value))
                    return;
                _Comparator = value;
                OnPropertyChanged(nameof(Comparator));
            }
        }



        private IconItem _ComparatorTimer;

        public IconItem ComparatorTimer
        {
            get { return _ComparatorTimer; }
            set
            {
                if (Equals(_ComparatorTimer, value))
                    return;
                _ComparatorTimer = value;
                OnPropertyChanged(nameof(ComparatorTimer));
            }
        }

        private IconItem _Manual;

        public IconItem Manual
        {
            get { return _Manual; }
            set
            {
                if (Equals(_Manual, value))
                    return;
                _Manual = value;
                OnPropertyChanged(nameof(Manual));
            }
        }

        private IconItem _ManualTimer;

        public IconItem ManualTimer
        {
            get { return _ManualTimer; }
            set
            {
                if (Equals(_ManualTimer, value))
                    return;
                _ManualTimer = value;
                OnPropertyChanged(nameof(ManualTimer));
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
