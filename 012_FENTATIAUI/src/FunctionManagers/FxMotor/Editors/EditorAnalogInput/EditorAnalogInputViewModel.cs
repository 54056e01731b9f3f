/*
 * Backs an editor for the analog-input settings of a motor function. Each model parameter is
 * mirrored into a bindable value, its Min/Max bounds and a caption, and edited values are written
 * back to the model. OnLoad must run first: it casts FxBase to FnMotor and fills the bounds and
 * captions. OnReload and OnDefault then fill the values from the model's current or default
 * values. OnCheckData compares the edited values with the model, and OnSave writes them only when
 * they differ, pushing them to the controller when IsLive is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.Controls.LogComponents.LabelUnitSelector;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAnalogInput
{
    public class EditorAnalogInputViewModel : EditorVm
    {
        public EditorAnalogInputViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
        {
            // The resolution map is loaded once here for the resolution selector. Increment starts
            // at 1 to match the default branch of OnRefresh, which handles resolution 0.
            ResolutionList = FENTATIA.Common.Resolution.GetMapResolution();
            Increment = 1;
        }

        #region variables

        /// <summary>
        /// Set by OnLoad and stays null when FxBase is not an FnMotor. Every override except
        /// OnRefresh then returns early.
        /// </summary>
        private FnMotor _fxModel;

        #region UI_Variables

        private double _InMin;
        private double _InMinMin;
        private double _InMinMax;
        private string _InMinTxt;

        private double _InMax;
        private double _InMaxMin;
        private double _InMaxMax;
        private string _InMaxTxt;

        private int _OutMin;
        private int _OutMinMin;
        private int _OutMinMax;
        private string _OutMinTxt;

        private int _OutMax;
        private int _OutMaxMin;
        private int _OutMaxMax;
        private string _OutMaxTxt;

        private int _Invalid;
        private string _InvalidTxt;

        private LabelUnitSelectorContent _LabelUnitSelector;
        private string _InLabel;

        private string _InLabelTxt;

        private IDictionary<int, string> _ResolutionList;
        private int _InResolution;
        private string _InResolutionTxt;

        /// <summary>
        /// The step size for the InMin and InMax inputs, kept in step with InResolution by
        /// OnRefresh.
        /// </summary>
        private double _Increment;

        #endregion UI_Variables

        #endregion variables	

        #region Properties

        public FnMotor FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged();
            }
        }

        #region UI_Properties

        public double InMin
        {
            get => _InMin;
            set
            {
                // double.Epsilon is the smallest positive double, so in practice only an exact
                // match skips the change notification.
                if (Math.Abs(_InMin - value) < double.Epsilon) return;
                _InMin = value;
                OnPropertyChanged();
            }
        }

        public double InMinMin
        {
            get => _InMinMin;
            set
            {
                if (Math.Abs(_InMinMin - value) < double.Epsilon) return;
                _InMinMin = value;
                OnPropertyChanged();
            }
        }

        public double InMinMax
        {
            get => _InMinMax;
            set
            {
                if (Math.Abs(_InMinMax - value) < double.Epsilon) return;
                _InMinMax = value;
                OnPropertyChanged();
            }
        }

        public string InMinTxt
        {
            get => _InMinTxt;
            set
            {
                if (string.Equals(_InMinTxt, value, StringComparison.Ordinal)) return;
                _InMinTxt = value;
                OnPropertyChanged();
            }
        }

        public double InMax
        {
            get => _InMax;
            set
            {
                if (Math.Abs(_InMax - value) < double.Epsilon) return;
                _InMax = value;
                OnPropertyChanged();
            }
        }

        public double InMaxMin
        {
            get => _InMaxMin;
            set
            {
                if (Math.Abs(_InMaxMin - value) < double.Epsilon) return;
                _InMaxMin = value;
                OnPropertyChanged();
            }
        }

        public double InMaxMax
        {
            get => _InMaxMax;
            set
            {
                if (Math.Abs(_InMaxMax - value) < double.Epsilon) return;
                _InMaxMax = value;
                OnPropertyChanged();
            }
        }

        public string InMaxTxt
        {
            get => _InMaxTxt;
            set
            {
                if (string.Equals(_InMaxTxt, value, StringComparison.Ordinal)) return;
                _InMaxTxt = value;
                OnPropertyChanged();
            }
        }

        public int OutMin
        {
            get => _OutMin;
            set
            {
                if (_OutMin == value) return;
                _OutMin = value;
                OnPropertyChanged();
            }
        }

        public int OutMinMin
        {
            get => _OutMinMin;
            set
            {
                if (_OutMinMin == value) return;
                _OutMinMin = value;
                OnPropertyChanged();
            }
        }

        public int OutMinMax
        {
            get => _OutMinMax;
            set
            {
                if (_OutMinMax == value) return;
                _OutMinMax = value;
                OnPropertyChanged();
            }
        }

        public string OutMinTxt
        {
            get => _OutMinTxt;
            set
            {
                if (string.Equals(_OutMinTxt, value, StringComparison.Ordinal)) return;
                _OutMinTxt = value;
                OnPropertyChanged();
            }
        }

        public int OutMax
        {
            get => _OutMax;
            set
            {
                if (_OutMax == value) return;
                _OutMax = value;
                OnPropertyChanged();
            }
        }

        public int OutMaxMin
        {
            get => _OutMaxMin;
            set
            {
                if (_OutMaxMin == value) return;
                _OutMaxMin = value;
                OnPropertyChanged();
            }
        }

        public int OutMaxMax
        {
            get => _OutMaxMax;
            set
            {
                if (_OutMaxMax == value) return;
                _OutMaxMax = value;
                OnPropertyChanged();
            }
        }

        public string OutMaxTxt
        {
            get => _OutMaxTxt;
            set
            {
                if (string.Equals(_OutMaxTxt, value, StringComparison.Ordinal)) return;
                _OutMaxTxt = value;
                OnPropertyChanged();
            }
        }

        public int Invalid
        {
            get => _Invalid;
            set
            {
                if (_Invalid == value) return;
                _Invalid = value;
                OnPropertyChanged();
            }
        }

        public string InvalidTxt
        {
            get => _InvalidTxt;
            set
            {
                if (string.Equals(_InvalidTxt, value, StringComparison.Ordinal)) return;
                _InvalidTxt = value;
                OnPropertyChanged();
            }
        }

        public LabelUnitSelectorContent LabelUnitSelector
        {
            get => _LabelUnitSelector;
            set
            {
                if (Equals(_LabelUnitSelector, value)) return;
                _LabelUnitSelector = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Changing the label or the resolution calls the inherited Refresh. This is how the
        /// captions and the rounding in OnRefresh are brought up to date.
        /// </summary>
        public string InLabel
        {
            get => _InLabel;
            set
            {
                if (_InLabel == value) return;
                _InLabel = value;
                OnPropertyChanged();
                // Refresh runs after the change notification, so bindings first see the new label
                // and then the recomputed captions.
                Refresh();
            }
        }

        public string InLabelTxt
        {
            get => _InLabelTxt;
            set
            {
                if (string.Equals(_InLabelTxt, value, StringComparison.Ordinal)) return;
                _InLabelTxt = value;
                OnPropertyChanged();
            }
        }

        public IDictionary<int, string> ResolutionList
        {
            get => _ResolutionList;
            set
            {
                if (Equals(_ResolutionList, value)) return;
                _ResolutionList = value;
                OnPropertyChanged();
            }
        }

        public int InResolution
        {
            get => _InResolution;
            set
            {
                if (_InResolution == value) return;
                _InResolution = value;
                OnPropertyChanged();
                Refresh();
            }
        }

        public string InResolutionTxt
        {
            get => _InResolutionTxt;
            set
            {
                if (string.Equals(_InResolutionTxt, value, StringComparison.Ordinal)) return;
                _InResolutionTxt = value;
                OnPropertyChanged();
            }
        }

        public double Increment
        {
            get => _Increment;
            set
            {
                if (Math.Abs(_Increment - value) < double.Epsilon) return;
                _Increment = value;
                OnPropertyChanged();
            }
        }

        #endregion UI_Properties

        #endregion Properties


        #region Methods

        protected override void OnLoad()
        {
            // The "as" cast yields null for any other function type. The early return then leaves
            // the editor empty, and later overrides also bail out on the null model.
            FxModel = FxBase as FnMotor;
            if (FxModel == null) return;

            //InLabel
            InLabelTxt = FxModel.AnalogInput.InLabel.LocalizationKey.Localize();
            // The selector is created only once, from the model's current label. Later loads keep
            // the same instance, and OnReload and OnDefault only call SetLabel on it.
            if (LabelUnitSelector == null)
                LabelUnitSelector = new LabelUnitSelectorContent(FxModel.AnalogInput.InLabel.CurrentValue, FunctionViewModel);
            //InResolution
            InResolutionTxt = FxModel.AnalogInput.InResolution.LocalizationKey.Localize();
            //InMin
            InMinMin = FxModel.AnalogInput.InMin.Min;
            // Only bounds and captions are set here. The actual values come from OnReload or
            // OnDefault, which must run after this method.
            InMinMax = FxModel.AnalogInput.InMin.Max;
            //InMax
            InMaxMin = FxModel.AnalogInput.InMax.Min;
            InMaxMax = FxModel.AnalogInput.InMax.Max;
            //OutMin
            OutMinMin = FxModel.AnalogInput.OutMin.Min;
            OutMinMax = FxModel.AnalogInput.OutMin.Max;
            // The Out* and Invalid captions include the unit from the model. The In* captions are
            // built later in OnRefresh, with the label appended.
            OutMinTxt = FxModel.AnalogInput.OutMin.GetLabelWithUnit();
            //OutMax
            OutMaxMin = FxModel.AnalogInput.OutMax.Min;
            OutMaxMax = FxModel.AnalogInput.OutMax.Max;
            OutMaxTxt = FxModel.AnalogInput.OutMax.GetLabelWithUnit();
            //Invalid
            Invalid = OutMin;
            InvalidTxt = FxModel.AnalogInput.Invalid.GetLabelWithUnit();
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;
            // The label goes through the selector instead of the InLabel property, and OnCheckData
            // and OnSave also read it from the selector.
            LabelUnitSelector?.SetLabel(FxModel.AnalogInput.InLabel.CurrentValue);
            // Setting InResolution here can trigger Refresh before InMin and InMax are assigned on
            // the next lines. The rounding done then applies to the values still held from before.
            InResolution = FxModel.AnalogInput.InResolution.CurrentValue;
            InMin = FxModel.AnalogInput.InMin.CurrentValue;
            InMax = FxModel.AnalogInput.InMax.CurrentValue;
            OutMin = FxModel.AnalogInput.OutMin.CurrentValue;
            OutMax = FxModel.AnalogInput.OutMax.CurrentValue;
            Invalid = FxModel.AnalogInput.Invalid.CurrentValue;
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;
            LabelUnitSelector?.SetLabel(FxModel.AnalogInput.InLabel.Default);
            InResolution = FxModel.AnalogInput.InResolution.Default;
            InMin = FxModel.AnalogInput.InMin.Default;
            InMax = FxModel.AnalogInput.InMax.Default;
            OutMin = FxModel.AnalogInput.OutMin.Default;
            OutMax = FxModel.AnalogInput.OutMax.Default;
            Invalid = FxModel.AnalogInput.Invalid.Default;
        }

        /// <summary>
        /// This method dereferences FxModel without a null check, so it relies on OnLoad having
        /// found an FnMotor.
        /// </summary>
        protected override void OnRefresh()
        {
            var label = "";
            if (!string.IsNullOrEmpty(InLabel))
                label = " (" + InLabel + ")";
            InMinTxt = FxModel.AnalogInput.InMin.LocalizationKey.Localize() + label;
            InMaxTxt = FxModel.AnalogInput.InMax.LocalizationKey.Localize() + label;
            switch (InResolution)
            {
                // The default branch covers 0 and any unlisted value, such as 7, which gives
                // whole-number steps. Math.Round without a mode rounds midpoints to even, so 2.5
                // becomes 2 and 3.5 becomes 4.
                default: //0
                    Increment = 1;
                    InMin = Math.Round(InMin);
                    InMax = Math.Round(InMax);
                    break;
                case 1:
                    Increment = 0.1;
                    InMin = Math.Round(InMin, 1);
                    InMax = Math.Round(InMax, 1);
                    break;
                // For example, resolution 2 with InMin 3.14159 gives Increment 0.01 and InMin
                // 3.14. Assigning the rounded value back fires a change notification only if the
                // value actually changed.
                case 2:
                    Increment = 0.01;
                    InMin = Math.Round(InMin, 2);
                    InMax = Math.Round(InMax, 2);
                    break;
                case 3:
                    Increment = 0.001;
                    InMin = Math.Round(InMin, 3);
                    InMax = Math.Round(InMax, 3);
                    break;
            }
        }

        protected override bool OnCheckData()
        {
            // The |= operator on bools does not short-circuit, so every comparison runs even after
            // a difference is found.
            var isDirty = false;
            if (FxModel == null) return false;
            isDirty |= (LabelUnitSelector.GetLabel() != FxModel.AnalogInput.InLabel.CurrentValue);
            isDirty |= InResolution != FxModel.AnalogInput.InResolution.CurrentValue;
            // The doubles are compared with a 0.00001 tolerance. For example, 1.000004 against 1.0
            // counts as unchanged, while 1.0001 counts as changed. For the int values, any
            // difference of 1 or more exceeds the tolerance, so they are effectively compared for
            // exact equality.
            isDirty |= Math.Abs(InMin - FxModel.AnalogInput.InMin.CurrentValue) > 0.00001;
            isDirty |= Math.Abs(InMax - FxModel.AnalogInput.InMax.CurrentValue) > 0.00001;
            isDirty |= Math.Abs(OutMin - FxModel.AnalogInput.OutMin.CurrentValue) > 0.00001;
            isDirty |= Math.Abs(OutMax - FxModel.AnalogInput.OutMax.CurrentValue) > 0.00001;
            isDirty |= Math.Abs(Invalid - FxModel.AnalogInput.Invalid.CurrentValue) > 0.00001;
            return isDirty;
        }

        /// <summary>
        /// OnSave writes nothing unless OnCheckData reports a difference. When it does, all seven
        /// values are written together, not just the ones that changed.
        /// </summary>
        protected override void OnSave()
        {
            if (FxModel == null) return;
            if (OnCheckData())
            {
                FxModel.AnalogInput.InLabel.Value = LabelUnitSelector.GetLabel();
                FxModel.AnalogInput.InResolution.Value = InResolution;
                FxModel.AnalogInput.InMin.Value = InMin;
                FxModel.AnalogInput.InMax.Value = InMax;
                FxModel.AnalogInput.OutMin.Value = OutMin;
                FxModel.AnalogInput.OutMax.Value = OutMax;
                FxModel.AnalogInput.Invalid.Value = Invalid;
                // In live mode the motor's parameter id is passed to the shared OptManager. The
                // controller is updated only here, after the model values have been written.
                if (IsLive)
                    EditorVm.OptManager.SendParameterDataToController(FxModel.MotorSettings.ParameterId.Value);
            }
        }


        #endregion Methods
    }
}
