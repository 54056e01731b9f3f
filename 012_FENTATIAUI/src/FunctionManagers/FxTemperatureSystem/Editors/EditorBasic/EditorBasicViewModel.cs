/*
 * Edits three basic settings of an FnTemperatureSystem: the RTC and/or algorithm choice, the
 * timer-disable value and the print flag. The print flag lives in the base's Log object rather
 * than in a local property. OnLoad takes the function from FxBase. OnReload and OnDefault fill the
 * values from the model's current or default content. OnRefresh decides from the function's
 * dynamic config flags whether the RTC choice is shown. OnCheckData and OnSave compare the values
 * with the model and write them back.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorBasic
{
    public class EditorBasicViewModel : EditorVm
    {
        private FnTemperatureSystem _fxModel;
        private IDictionary<int, string> _rtcAlgorithmList;
        private int _rtcAlgorithm;
        private int _timerDisable;
        private Visibility _rtcAlgorithmVisibility;

        public EditorBasicViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
        {
            // The choices for the RTC algorithm selector are filled once, from
            // TemperatureSystemEnum.
            RtcAlgorithmList = TemperatureSystemEnum.GetAndOrList();
        }

        public FnTemperatureSystem FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value))
                {
                    return;
                }
                _fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        protected override void OnLoad()
        {
            FxModel = FxBase as FnTemperatureSystem;
        }

        /// <summary>
        /// Returns without changes when OnLoad found no FnTemperatureSystem, so the values keep
        /// whatever they held.
        /// </summary>
        protected override void OnReload()
        {
            if (FxModel == null)
            {
                return;
            }
            RtcAlgorithm = FxModel.RtcAndOrAlgorithm.Content.CurrentValue;
            TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
            // The print setting goes into Log's enable state. Later, OnCheckData and OnSave read
            // it back through Log.LogEnable.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
            {
                return;
            }
            RtcAlgorithm = FxModel.RtcAndOrAlgorithm.Content.Default;
            TimerDisable = FxModel.TimerDisable.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        /// <summary>
        /// Returns early when the dynamic settings are not a DynamicSettingsTemperatureSystem, and
        /// RtcAlgorithmVisibility then keeps its last value.
        /// </summary>
        protected override void OnRefresh()
        {
            var dyna = FxModel.GetDynamicSettings() as DynamicSettingsTemperatureSystem;
            if (dyna == null)
            {
                return;
            }

            // ConfigFlags is reinterpreted as the ConfigFlag enum so that individual bits can be
            // tested with HasFlag.
            var flags = (TemperatureSystemEnum.ConfigFlag) dyna.ConfigFlags;
            // Both bits must be set. With RtcAndOrAlgorithm set but HeatGoodRoom clear, the
            // selector is Collapsed.
            RtcAlgorithmVisibility = flags.HasFlag(TemperatureSystemEnum.ConfigFlag.RtcAndOrAlgorithm) &&
                                     flags.HasFlag(TemperatureSystemEnum.ConfigFlag.HeatGoodRoom)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// True if any one of the three values differs from the model's CurrentValue.
        /// </summary>
        protected override bool OnCheckData()
        {
            return (RtcAlgorithm != FxModel.RtcAndOrAlgorithm.Content.CurrentValue) || (TimerDisable != FxModel.TimerDisable.Content.CurrentValue) || (Log.LogEnable != FxModel.Printf.Content.CurrentValue);
        }

        /// <summary>
        /// Unlike the algorithm editor, this method does not check OnCheckData first. It passes all
        /// three values to SaveInt on every call.
        /// </summary>
        protected override void OnSave()
        {
            SaveInt(FxModel.RtcAndOrAlgorithm, RtcAlgorithm);
            SaveInt(FxModel.TimerDisable, TimerDisable);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        public IDictionary<int, string> RtcAlgorithmList
        {
            get { return _rtcAlgorithmList; }
            set
            {
                if (Equals(_rtcAlgorithmList, value))
                {
                    return;
                }
                _rtcAlgorithmList = value;
                OnPropertyChanged("RtcAlgorithmList");
            }
        }

        public int RtcAlgorithm
        {
            get { return _rtcAlgorithm; }
            set
            {
                if (_rtcAlgorithm == value)
                {
                    return;
                }
                _rtcAlgorithm = value;
                OnPropertyChanged("RtcAlgorithm");
            }
        }

        public int TimerDisable
        {
            get { return _timerDisable; }
            set
            {
                if (_timerDisable == value)
                {
                    return;
                }
                _timerDisable = value;
                OnPropertyChanged("TimerDisable");
            }
        }

        public Visibility RtcAlgorithmVisibility
        {
            get { return _rtcAlgorithmVisibility; }
            set
            {
                if (_rtcAlgorithmVisibility == value)
                {
                    return;
                }
                _rtcAlgorithmVisibility = value;
                OnPropertyChanged("RtcAlgorithmVisibility");
            }
        }
    }
}
