/*
 * An editor view model that splits a temperature-zone function into two fan-coil sub-editors, one
 * built over the heating parameters and one over the cooling ones. OnLoad has to run first. It
 * casts the base function and function view model, and it creates both sub-editors only when the
 * cast yields an FnTemperatureZone. Reload, Default, Refresh, CheckData, Save and the panel
 * commands then act on those sub-editors or on FxModel. Refresh reads the function's dynamic
 * settings to show or collapse each section. Save writes each sub-editor back and, in live mode,
 * sends each changed parameter block to the controller.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using DevExpress.Mvvm;
using System.Windows;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorFanCoil.FanCoil;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorFanCoil
{
    public class EditorFanCoilViewModel : EditorVm
    {
        private FnTemperatureZone _fxModel;
        private TemperatureZoneViewModel _functionTemperatoreViewModel;

        public EditorFanCoilViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode) { }

        public FnTemperatureZone FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        public TemperatureZoneViewModel FunctionTemperatoreViewModel
        {
            get { return _functionTemperatoreViewModel; }
            set
            {
                if (Equals(_functionTemperatoreViewModel, value)) return;
                _functionTemperatoreViewModel = value;
                OnPropertyChanged(nameof(FunctionTemperatoreViewModel));
            }
        }

        protected override void OnLoad()
        {
            // Either cast may yield null. A null function view model is handed to the sub-editors
            // as it is, while a null FxModel returns here and leaves both sub-editors null.
            FunctionTemperatoreViewModel = FunctionViewModel as TemperatureZoneViewModel;
            FxModel = FxBase as FnTemperatureZone;
            if (FxModel == null) return;
            FanCoilHeating = new FanCoilViewModel(FxModel.HeatFanCoilParameters, FxModel, FunctionManagerMode, FunctionTemperatoreViewModel);
            FanCoilCooling = new FanCoilViewModel(FxModel.CoolFanCoilParameters, FxModel, FunctionManagerMode, FunctionTemperatoreViewModel);
        }

        protected override void OnReload()
        {
            // Neither call checks for null, so this relies on OnLoad having created both
            // sub-editors.
            FanCoilHeating.Reload();
            FanCoilCooling.Reload();
        }

        protected override void OnDefault()
        {
            FanCoilHeating.Default();
            FanCoilCooling.Default();
        }

        protected override void OnRefresh()
        {
            // If the settings are not temperature-zone settings, both visibilities keep their
            // current values. For example, ProbeHeat true and ProbeCool false shows only the
            // heating section.
            if (FxModel.GetDynamicSettings() is not DynamicSettingsTemperatureZone dynamicSettings) return;

            VisibilityControlHeating = dynamicSettings.ProbeHeat ? Visibility.Visible : Visibility.Collapsed;
            VisibilityControlCooling = dynamicSettings.ProbeCool ? Visibility.Visible : Visibility.Collapsed;
        }

        protected override Boolean OnCheckData()
        {
            // The non-short-circuit |= queries both sub-editors. The result is true if either one
            // has pending edits.
            Boolean changedata = false;
            if (FanCoilHeating != null)
                changedata |= FanCoilHeating.IsChanged();
            if (FanCoilCooling != null)
                changedata |= FanCoilCooling.IsChanged();

            return changedata;
        }

        protected override void OnSave()
        {
            if (FanCoilHeating != null)
            {
                // The change flag is captured before Save, so the send decision reflects the edits
                // that were pending on entry, not the state after writing.
                var tempChanged = FanCoilHeating.IsChanged();
                FanCoilHeating.Save();

                // The parameter block is sent only when this section changed and the editor is
                // live. An unchanged section is saved but not sent.
                if (tempChanged && IsLive)
                    EditorVm.OptManager.SendParameterDataToController(FxModel.HeatFanCoilParameters.ParameterId.Value);
            }

            if (FanCoilCooling != null)
            {
                var tempChanged = FanCoilCooling.IsChanged();
                FanCoilCooling.Save();

                if (tempChanged && IsLive)
                    EditorVm.OptManager.SendParameterDataToController(FxModel.CoolFanCoilParameters.ParameterId.Value);
            }
        }


        protected override void OnPanelCmdExecute(string cmd)
        {
            // Each command acts on one section only, and unrecognised command strings are ignored.
            switch (cmd)
            {
                case "UndoHeat":
                    FanCoilHeating?.Reload();
                    break;
                case "DefaultHeat":
                    FanCoilHeating?.Default();
                    break;
                case "UndoCool":
                    FanCoilCooling?.Reload();
                    break;
                case "DefaultCool":
                    FanCoilCooling?.Default();
                    break;
            }
        }

        private FanCoilViewModel _fanCoilHeating;
        public FanCoilViewModel FanCoilHeating
        {
            get { return _fanCoilHeating; }
            set
            {
                if (Equals(_fanCoilHeating, value)) return;
                _fanCoilHeating = value;
                OnPropertyChanged(nameof(FanCoilHeating));
            }
        }

        private FanCoilViewModel _fanCoilCooling;
        public FanCoilViewModel FanCoilCooling
        {
            get { return _fanCoilCooling; }
            set
            {
                if (Equals(_fanCoilCooling, value)) return;
                _fanCoilCooling = value;
                OnPropertyChanged(nameof(FanCoilCooling));
            }
        }

        /// <summary>
        /// The default value of Visibility is Visible, so both sections show until OnRefresh has
        /// run with temperature-zone settings.
        /// </summary>
        private Visibility _visibilityControlHeating;
        public Visibility VisibilityControlHeating
        {
            get { return _visibilityControlHeating; }
            set
            {
                if (_visibilityControlHeating == value) return;
                _visibilityControlHeating = value;
                OnPropertyChanged(nameof(VisibilityControlHeating));
            }
        }

        private Visibility _visibilityControlCooling;
        public Visibility VisibilityControlCooling
        {
            get { return _visibilityControlCooling; }
            set
            {
                if (_visibilityControlCooling == value) return;
                _visibilityControlCooling = value;
                OnPropertyChanged(nameof(VisibilityControlCooling));
            }
        }
    }
}
