/*
 * Shows the live status word of a siren function as twenty icon items, one per flag. There are
 * group, timeout, input, test-on, test-off and siren icons numbered 1 to 3, plus Reset and
 * ResetTimer. The constructor resolves the element to an FnSiren and creates each icon with an
 * image path and a tooltip text that SirenEnum.GetFlagString produces for the same flag. OnReload
 * later reads the model's flag word once and copies each flag into the matching icon's Bit. Icons
 * are built once, and reloads only flip their Bit values.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using FENTATIA;
using FENTATIA.Assets;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.DataAccess;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSiren
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        #region Private Field

        // 모델
        private FnSiren _FxModel;

        #endregion

        #region Constructor

        /// <summary>
        /// The base constructor runs first, so any OnReload reached from there still sees a null
        /// _FxModel and returns before touching the icons, which are only created below. Each icon
        /// is assigned through its property setter and so raises one change notification here.
        /// </summary>
        public PanelIconUcViewModel(IElement iEle)
            : base(iEle)
        {
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnSiren;
            // Each tooltip is built by GetFlagString from the same flag that OnReload tests for
            // that icon. Adding a flag therefore means adding its icon here, its HasFlag line in
            // OnReload and its property below.
            Group1 = new IconItem("MainPanel/Functions/Status/Siren/Group1On.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Group1));
            Group2 = new IconItem("MainPanel/Functions/Status/Siren/Group2On.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Group2));
            Group3 = new IconItem("MainPanel/Functions/Status/Siren/Group3On.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Group3));
            // The Timeout icons use the SirenGroupNTimeoutOccurred images, while the Siren1 to
            // Siren3 icons further down use the SirenTimeoutGroupN images; the two sets are driven
            // by different flags.
            Timeout1 = new IconItem("MainPanel/Functions/Status/Siren/SirenGroup1TimeoutOccurred.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Timeout1));
            Timeout2 = new IconItem("MainPanel/Functions/Status/Siren/SirenGroup2TimeoutOccurred.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Timeout2));
            Timeout3 = new IconItem("MainPanel/Functions/Status/Siren/SirenGroup3TimeoutOccurred.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Timeout3));
            Input1 = new IconItem("MainPanel/Functions/Status/Siren/Input1On.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Input1));
            Input2 = new IconItem("MainPanel/Functions/Status/Siren/Input2On.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Input2));
            Input3 = new IconItem("MainPanel/Functions/Status/Siren/Input3On.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Input3));
            // Test-on and test-off have separate flags and icons for each group, so both bits of
            // one group can be true at the same time if the model sets both flags.
            TestOn1 = new IconItem("MainPanel/Functions/Status/Siren/TestOnGroup1Status.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.TestOn1));
            TestOn2 = new IconItem("MainPanel/Functions/Status/Siren/TestOnGroup2Status.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.TestOn2));
            TestOn3 = new IconItem("MainPanel/Functions/Status/Siren/TestOnGroup3Status.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.TestOn3));
            TestOff1 = new IconItem("MainPanel/Functions/Status/Siren/TestOffGroup1Status.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.TestOff1));
            TestOff2 = new IconItem("MainPanel/Functions/Status/Siren/TestOffGroup2Status.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.TestOff2));
            TestOff3 = new IconItem("MainPanel/Functions/Status/Siren/TestOffGroup3Status.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.TestOff3));
            Siren1 = new IconItem("MainPanel/Functions/Status/Siren/SirenTimeoutGroup1.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Siren1));
            Siren2 = new IconItem("MainPanel/Functions/Status/Siren/SirenTimeoutGroup2.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Siren2));
            Siren3 = new IconItem("MainPanel/Functions/Status/Siren/SirenTimeoutGroup3.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Siren3));
            // Reset and ResetTimer are single flags that are not split by group.
            Reset = new IconItem("MainPanel/Functions/Status/Siren/ResetStatus.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.Reset));
            ResetTimer = new IconItem("MainPanel/Functions/Status/Siren/ResetTimerRunning.svg", SirenEnum.GetFlagString(SirenEnum.FlagEnum.ResetTimer));

        }

        #endregion

        #region PanelIconBaseViewModel Method

        /// <summary>
        /// Copies the current status flags into all twenty icons; with no model it returns early
        /// and every Bit keeps its previous value.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel == null)
            {
                return;
            }

            // The raw value is cast to SirenEnum.FlagEnum so each flag can be checked with
            // HasFlag, which is true only when every bit of the tested flag is set. For example, a
            // word holding Group2, Input2 and Reset gives Group2.Bit, Input2.Bit and Reset.Bit
            // true and the other seventeen false.
            SirenEnum.FlagEnum flags = (SirenEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // The status word is read once into a local above, so all twenty bits come from the
            // same value even if the model's value changes while this method runs.
            Group1.Bit = flags.HasFlag(SirenEnum.FlagEnum.Group1);
            Group2.Bit = flags.HasFlag(SirenEnum.FlagEnum.Group2);
            Group3.Bit = flags.HasFlag(SirenEnum.FlagEnum.Group3);
            // Each assignment overwrites the previous Bit, so a flag that clears in the model
            // turns its icon off on the next reload, with no separate reset step.
            Timeout1.Bit = flags.HasFlag(SirenEnum.FlagEnum.Timeout1);
            Timeout2.Bit = flags.HasFlag(SirenEnum.FlagEnum.Timeout2);
            Timeout3.Bit = flags.HasFlag(SirenEnum.FlagEnum.Timeout3);
            Input1.Bit = flags.HasFlag(SirenEnum.FlagEnum.Input1);
            Input2.Bit = flags.HasFlag(SirenEnum.FlagEnum.Input2);
            Input3.Bit = flags.HasFlag(SirenEnum.FlagEnum.Input3);
            TestOn1.Bit = flags.HasFlag(SirenEnum.FlagEnum.TestOn1);
            TestOn2.Bit = flags.HasFlag(SirenEnum.FlagEnum.TestOn2);
            TestOn3.Bit = flags.HasFlag(SirenEnum.FlagEnum.TestOn3);
            TestOff1.Bit = flags.HasFlag(SirenEnum.FlagEnum.TestOff1);
            TestOff2.Bit = flags.HasFlag(SirenEnum.FlagEnum.TestOff2);
            TestOff3.Bit = flags.HasFlag(SirenEnum.FlagEnum.TestOff3);
            // The Siren bits are set independently of the Group bits; any combination of the two
            // sets can appear at once.
            Siren1.Bit = flags.HasFlag(SirenEnum.FlagEnum.Siren1);
            Siren2.Bit = flags.HasFlag(SirenEnum.FlagEnum.Siren2);
            Siren3.Bit = flags.HasFlag(SirenEnum.FlagEnum.Siren3);
            Reset.Bit = flags.HasFlag(SirenEnum.FlagEnum.Reset);
            ResetTimer.Bit = flags.HasFlag(SirenEnum.FlagEnum.ResetTimer);

        }

        #endregion

        #region Icon Item

        /// <summary>
        /// All icon properties below follow one pattern. The setter compares with object.Equals,
        /// which is true for the same reference or for two nulls and otherwise uses the stored
        /// item's Equals. It raises change notification only when the value differs.
        /// </summary>
        private IconItem _Group1;
        /// <summary>
        /// OnReload only changes Bit on the existing item, so reloads never pass through these
        /// setters. Only the constructor, or a caller assigning a replacement item through the
        /// public setter, raises their notification.
        /// </summary>
        public IconItem Group1
        {
            get { return _Group1; }
            set
            {
                if (object.Equals(_Group1, value))
                {
                    return;
                }

                _Group1 = value;
                OnPropertyChanged(nameof(Group1));
            }
        }
        private IconItem _Group2;
        public IconItem Group2
        {
            get { return _Group2; }
            set
            {
                if (object.Equals(_Group2, value))
                {
                    return;
                }

                _Group2 = value;
                OnPropertyChanged(nameof(Group2));
            }
        }
        private IconItem _Group3;
        public IconItem Group3
        {
            get { return _Group3; }
            set
            {
                if (object.Equals(_Group3, value))
                {
                    return;
                }

                _Group3 = value;
                OnPropertyChanged(nameof(Group3));
            }
        }
        /// <summary>
        /// The timeout icons for groups 1 to 3 are each set from their own Timeout flag in
        /// OnReload, separately from the Group icons.
        /// </summary>
        private IconItem _Timeout1;
        public IconItem Timeout1
        {
            get { return _Timeout1; }
            set
            {
                if (object.Equals(_Timeout1, value))
                {
                    return;
                }

                _Timeout1 = value;
                OnPropertyChanged(nameof(Timeout1));
            }
        }
        private IconItem _Timeout2;
        public IconItem Timeout2
        {
            get { return _Timeout2; }
            set
            {
                if (object.Equals(_Timeout2, value))
                {
                    return;
                }

                _Timeout2 = value;
                OnPropertyChanged(nameof(Timeout2));
            }
        }
        private IconItem _Timeout3;
        public IconItem Timeout3
        {
            get { return _Timeout3; }
            set
            {
                if (object.Equals(_Timeout3, value))
                {
                    return;
                }

                _Timeout3 = value;
                OnPropertyChanged(nameof(Timeout3));
            }
        }
        /// <summary>
        /// The input icons follow the same per-group layout and are fed by the Input1 to Input3
        /// flags.
        /// </summary>
        private IconItem _Input1;
        public IconItem Input1
        {
            get { return _Input1; }
            set
            {
                if (object.Equals(_Input1, value))
                {
                    return;
                }

                _Input1 = value;
                OnPropertyChanged(nameof(Input1));
            }
        }
        private IconItem _Input2;
        public IconItem Input2
        {
            get { return _Input2; }
            set
            {
                if (object.Equals(_Input2, value))
                {
                    return;
                }

                _Input2 = value;
                OnPropertyChanged(nameof(Input2));
            }
        }
        private IconItem _Input3;
        public IconItem Input3
        {
            get { return _Input3; }
            set
            {
                if (object.Equals(_Input3, value))
                {
                    return;
                }

                _Input3 = value;
                OnPropertyChanged(nameof(Input3));
            }
        }
        /// <summary>
        /// The test-on icons for groups 1 to 3 are set from the TestOn flags.
        /// </summary>
        private IconItem _TestOn1;
        public IconItem TestOn1
        {
            get { return _TestOn1; }
            set
            {
                if (object.Equals(_TestOn1, value))
                {
                    return;
                }

                _TestOn1 = value;
                OnPropertyChanged(nameof(TestOn1));
            }
        }
        private IconItem _TestOn2;
        public IconItem TestOn2
        {
            get { return _TestOn2; }
            set
            {
                if (object.Equals(_TestOn2, value))
                {
                    return;
                }

                _TestOn2 = value;
                OnPropertyChanged(nameof(TestOn2));
            }
        }
        private IconItem _TestOn3;
        public IconItem TestOn3
        {
            get { return _TestOn3; }
            set
            {
                if (object.Equals(_TestOn3, value))
                {
                    return;
                }

                _TestOn3 = value;
                OnPropertyChanged(nameof(TestOn3));
            }
        }
        /// <summary>
        /// The test-off icons mirror the test-on set, each driven by its own TestOff flag.
        /// </summary>
        private IconItem _TestOff1;
        public IconItem TestOff1
        {
            get { return _TestOff1; }
            set
            {
                if (object.Equals(_TestOff1, value))
                {
                    return;
                }

                _TestOff1 = value;
                OnPropertyChanged(nameof(TestOff1));
            }
        }
        private IconItem _TestOff2;
        public IconItem TestOff2
        {
            get { return _TestOff2; }
            set
            {
                if (object.Equals(_TestOff2, value))
                {
                    return;
                }

                _TestOff2 = value;
                OnPropertyChanged(nameof(TestOff2));
            }
        }
        private IconItem _TestOff3;
        public IconItem TestOff3
        {
            get { return _TestOff3; }
            set
            {
                if (object.Equals(_TestOff3, value))
                {
                    return;
                }

                _TestOff3 = value;
                OnPropertyChanged(nameof(TestOff3));
            }
        }
        /// <summary>
        /// The siren icons for groups 1 to 3 take their tooltip text from the Siren flags in the
        /// constructor.
        /// </summary>
        private IconItem _Siren1;
        public IconItem Siren1
        {
            get { return _Siren1; }
            set
            {
                if (object.Equals(_Siren1, value))
                {
                    return;
                }

                _Siren1 = value;
                OnPropertyChanged(nameof(Siren1));
            }
        }
        private IconItem _Siren2;
        public IconItem Siren2
        {
            get { return _Siren2; }
            set
            {
                if (object.Equals(_Siren2, value))
                {
                    return;
                }

                _Siren2 = value;
                OnPropertyChanged(nameof(Siren2));
            }
        }
        private IconItem _Siren3;
        public IconItem Siren3
        {
            get { return _Siren3; }
            set
            {
                if (object.Equals(_Siren3, value))
                {
                    return;
                }

                _Siren3 = value;
                OnPropertyChanged(nameof(Siren3));
            }
        }
        private IconItem _Reset;
        /// <summary>
        /// Assigning an item that compares equal leaves the field unchanged and raises no
        /// notification.
        /// </summary>
        public IconItem Reset
        {
            get { return _Reset; }
            set
            {
                if (object.Equals(_Reset, value))
                {
                    return;
                }

                _Reset = value;
                OnPropertyChanged(nameof(Reset));

            }
        }
        private IconItem _ResetTimer;
        /// <summary>
        /// ResetTimer is the last of the twenty flags that OnReload copies into an icon.
        /// </summary>
        public IconItem ResetTimer
        {
            get { return _ResetTimer; }
            set
            {
                if (object.Equals(_ResetTimer, value))
                {
                    return;
                }

                _ResetTimer = value;
                OnPropertyChanged(nameof(ResetTimer));
            }
        }

        #endregion
    }
}
