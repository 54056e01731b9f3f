/*
 * Lets the user edit a temperature zone's eight set points: four for heating and four for cooling.
 * Each set point is held in a TemperatureSetViewModel built from the matching set point on the
 * zone model. The base editor hooks run the lifecycle: OnLoad creates the wrappers, OnRefresh uses
 * the zone's config flags to show or hide set points, and OnCheckData and OnSave detect and store
 * edits. When the editor is live, OnSave also sends each changed parameter to the controller. The
 * config flags also control SetCoolingFromHeating, which copies the heating values into cooling
 * for a shared zone. OnLoad has to create the wrappers before OnRefresh, which uses them directly.
 */
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorSetPoints.Set;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorSetPoints;

/// <summary>
/// The eight wrappers are handled the same way in every hook, and each hook walks them in the same
/// order: heating S1, S2, S3, Sm, then cooling.
/// </summary>
public class EditorSetPointsViewModel : EditorVm
{
    /// <summary>
    /// Holds FxBase cast to the temperature-zone model. It is null when the edited function is some
    /// other type.
    /// </summary>
    private FnTemperatureZone _FxModel;
    private TemperatureZoneViewModel _FunctionTemperatoreViewModel;
    /// <summary>
    /// One wrapper per model set point. All eight are assigned together in OnLoad and never
    /// replaced afterwards.
    /// </summary>
    private TemperatureSetViewModel _TsetHeatingS1;
    private TemperatureSetViewModel _TsetHeatingS2;
    private TemperatureSetViewModel _TsetHeatingS3;
    private TemperatureSetViewModel _TsetHeatingSm;
    private TemperatureSetViewModel _TsetCoolingS1;
    private TemperatureSetViewModel _TsetCoolingS2;
    private TemperatureSetViewModel _TsetCoolingS3;
    private TemperatureSetViewModel _TsetCoolingSm;
    /// <summary>
    /// Controls visibility of a whole heating or cooling group. Only OnRefresh writes these two
    /// fields, based on the config flags.
    /// </summary>
    private Visibility _VisibilityControlHeating;
    private Visibility _VisibilityControlCooling;

    /// <summary>
    /// The base constructor only takes the function and mode. The wrappers are built later, in
    /// OnLoad.
    /// </summary>
    public EditorSetPointsViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode) { }


    public FnTemperatureZone FxModel { get => _FxModel; set => SetField(ref _FxModel, value); }

    public TemperatureZoneViewModel FunctionTemperatoreViewModel { get => _FunctionTemperatoreViewModel; set => SetField(ref _FunctionTemperatoreViewModel, value); }

    #region override method

    protected override void OnLoad()
    {
        // The as-casts give null instead of throwing when the function or view model is of another
        // type.
        FxModel = FxBase as FnTemperatureZone;
        FunctionTemperatoreViewModel = FunctionViewModel as TemperatureZoneViewModel;

        // This early return leaves every wrapper null. The ?. calls and null checks in OnReload,
        // OnDefault, OnCheckData and OnSave then do nothing.
        if (FxModel is null)
            return;

        // Each wrapper gets its own model set point, plus the shared model and zone view model.
        TsetHeatingS1 = new(FxModel.SpHeatingS1, FxModel, FunctionTemperatoreViewModel);
        TsetHeatingS2 = new(FxModel.SpHeatingS2, FxModel, FunctionTemperatoreViewModel);
        TsetHeatingS3 = new(FxModel.SpHeatingS3, FxModel, FunctionTemperatoreViewModel);
        TsetHeatingSm = new(FxModel.SpHeatingSM, FxModel, FunctionTemperatoreViewModel);

        TsetCoolingS1 = new(FxModel.SpCoolingS1, FxModel, FunctionTemperatoreViewModel);
        TsetCoolingS2 = new(FxModel.SpCoolingS2, FxModel, FunctionTemperatoreViewModel);
        TsetCoolingS3 = new(FxModel.SpCoolingS3, FxModel, FunctionTemperatoreViewModel);
        TsetCoolingSm = new(FxModel.SpCoolingSM, FxModel, FunctionTemperatoreViewModel);

        // Runs after all eight wrappers exist, so a shared zone's cooling values match heating as
        // soon as the editor loads.
        SetCoolingFromHeating();

    }

    protected override void OnReload()
    {
        // Each wrapper reverts its own set point. The ?. skips wrappers that were never created.
        TsetHeatingS1?.Reload();
        TsetHeatingS2?.Reload();
        TsetHeatingS3?.Reload();
        TsetHeatingSm?.Reload();

        TsetCoolingS1?.Reload();
        TsetCoolingS2?.Reload();
        TsetCoolingS3?.Reload();
        TsetCoolingSm?.Reload();
    }
    protected override void OnDefault()
    {
        TsetHeatingS1?.Default();
        TsetHeatingS2?.Default();
        TsetHeatingS3?.Default();
        TsetHeatingSm?.Default();

        TsetCoolingS1?.Default();
        TsetCoolingS2?.Default();
        TsetCoolingS3?.Default();
        TsetCoolingSm?.Default();
    }
    protected override void OnRefresh()
    {
        // If the dynamic settings are not temperature-zone settings, the method returns here.
        // Visibility, the wrapper refreshes and the mirroring are all skipped.
        if (FxModel.GetDynamicSettings() is not DynamicSettingsTemperatureZone ds)
            return;

        #region Visibility
        // Casts the raw flags to the enum so HasFlag can test the per-set-point bits. The Get
        // helpers below take the raw value.
        var flagConfig = (TemperatureZoneEnum.ConfigFlagsBit)ds.ConfigFlags;
        // The heating group shows for a heating zone or a shared zone. For example, flags with
        // both the cooling and shared bits show heating and hide cooling, because the cooling test
        // below excludes shared zones.
        if (TemperatureZoneEnum.GetIsHeating(ds.ConfigFlags) ||
            TemperatureZoneEnum.GetIsShared(ds.ConfigFlags))
        {
            VisibilityControlHeating = Visibility.Visible;

            // A set point row shows only when its HAVE bit is set. For example, flags with only
            // HAVE_SP_HEATING_S1 and HAVE_SP_HEATING_SM show the S1 and Sm rows and collapse S2
            // and S3.
            TsetHeatingS1.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_HEATING_S1) ? Visibility.Visible : Visibility.Collapsed;
            TsetHeatingS2.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_HEATING_S2) ? Visibility.Visible : Visibility.Collapsed;
            TsetHeatingS3.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_HEATING_S3) ? Visibility.Visible : Visibility.Collapsed;
            TsetHeatingSm.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_HEATING_SM) ? Visibility.Visible : Visibility.Collapsed;
        }
        else
        {
            TsetHeatingS1.SpVisibility = Visibility.Collapsed;
            TsetHeatingS2.SpVisibility = Visibility.Collapsed;
            TsetHeatingS3.SpVisibility = Visibility.Collapsed;
            TsetHeatingSm.SpVisibility = Visibility.Collapsed;
            VisibilityControlHeating = Visibility.Collapsed;
        }
        // Cooling needs the cooling bit and no shared bit. A shared zone therefore shows only
        // heating, and its cooling values come from SetCoolingFromHeating.
        if (TemperatureZoneEnum.GetIsCooling(ds.ConfigFlags) &&
            !TemperatureZoneEnum.GetIsShared(ds.ConfigFlags))
        {
            VisibilityControlCooling = Visibility.Visible;

            TsetCoolingS1.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_COOLING_S1) ? Visibility.Visible : Visibility.Collapsed;
            TsetCoolingS2.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_COOLING_S2) ? Visibility.Visible : Visibility.Collapsed;
            TsetCoolingS3.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_COOLING_S3) ? Visibility.Visible : Visibility.Collapsed;
            TsetCoolingSm.SpVisibility = flagConfig.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_COOLING_SM) ? Visibility.Visible : Visibility.Collapsed;
        }
        else
        {
            TsetCoolingS1.SpVisibility = Visibility.Collapsed;
            TsetCoolingS2.SpVisibility = Visibility.Collapsed;
            TsetCoolingS3.SpVisibility = Visibility.Collapsed;
            TsetCoolingSm.SpVisibility = Visibility.Collapsed;
            VisibilityControlCooling = Visibility.Collapsed;
        }
        


        #endregion
        // The wrappers refresh after their visibility is set.
        TsetHeatingS1?.Refresh();
        TsetHeatingS2?.Refresh();
        TsetHeatingS3?.Refresh();
        TsetHeatingSm?.Refresh();

        TsetCoolingS1?.Refresh();
        TsetCoolingS2?.Refresh();
        TsetCoolingS3?.Refresh();
        TsetCoolingSm?.Refresh();

        // Mirrors again so refreshed heating values carry over to cooling in a shared zone.
        SetCoolingFromHeating();
    }
    protected override bool OnCheckData()
    {
        // Uses |= rather than ||, so every wrapper's IsChanged is called even after an earlier one
        // has reported a change.
        var changed = false;

        if (TsetHeatingS1 is not null)
            changed |= TsetHeatingS1.IsChanged();
        if (TsetHeatingS2 is not null)
            changed |= TsetHeatingS2.IsChanged();
        if (TsetHeatingS3 is not null)
            changed |= TsetHeatingS3.IsChanged();
        if (TsetHeatingSm is not null)
            changed |= TsetHeatingSm.IsChanged();

        if (TsetCoolingS1 is not null)
            changed |= TsetCoolingS1.IsChanged();
        if (TsetCoolingS2 is not null)
            changed |= TsetCoolingS2.IsChanged();
        if (TsetCoolingS3 is not null)
            changed |= TsetCoolingS3.IsChanged();
        if (TsetCoolingSm is not null)
            changed |= TsetCoolingSm.IsChanged();

        return changed;
    }
    protected override void OnSave()
    {
        // Only changed set points are saved. In live mode, each saved set point's ParameterId is
        // sent to the controller on its own, so unchanged parameters are not sent.
        if (TsetHeatingS1 is not null && TsetHeatingS1.IsChanged())
        {
            TsetHeatingS1.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpHeatingS1.ParameterId.Value);
        }

        if (TsetHeatingS2 is not null && TsetHeatingS2.IsChanged())
        {
            TsetHeatingS2.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpHeatingS2.ParameterId.Value);
        }

        if (TsetHeatingS3 is not null && TsetHeatingS3.IsChanged())
        {
            TsetHeatingS3.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpHeatingS3.ParameterId.Value);
        }

        if (TsetHeatingSm is not null && TsetHeatingSm.IsChanged())
        {
            TsetHeatingSm.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpHeatingSM.ParameterId.Value);
        }


        // Cooling is saved after heating, following the same pattern with the cooling set point
        // ids.
        if (TsetCoolingS1 is not null && TsetCoolingS1.IsChanged())
        {
            TsetCoolingS1.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpCoolingS1.ParameterId.Value);
        }
        if (TsetCoolingS2 is not null && TsetCoolingS2.IsChanged())
        {
            TsetCoolingS2.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpCoolingS2.ParameterId.Value);
        }
        if (TsetCoolingS3 is not null && TsetCoolingS3.IsChanged())
        {
            TsetCoolingS3.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpCoolingS3.ParameterId.Value);
        }
        if (TsetCoolingSm is not null && TsetCoolingSm.IsChanged())
        {
            TsetCoolingSm.Save();

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SpCoolingSM.ParameterId.Value);

        }
        // Mirrors after saving, so a shared zone's cooling display matches the saved heating
        // values.
        SetCoolingFromHeating();
    }

    /// <summary>
    /// Handles the panel buttons. A command string that matches no case does nothing.
    /// </summary>
    protected override void OnPanelCmdExecute(string cmd)
    {
        switch (cmd)
        {
            // Reverts only the heating wrappers. Unlike DefaultHeat, this branch does not call
            // SetCoolingFromHeating.
            case "UndoHeat":
                TsetHeatingS1?.Reload();
                TsetHeatingS2?.Reload();
                TsetHeatingS3?.Reload();
                TsetHeatingSm?.Reload();
                break;
            case "DefaultHeat":
                TsetHeatingS1?.Default();
                TsetHeatingS2?.Default();
                TsetHeatingS3?.Default();
                TsetHeatingSm?.Default();

                // In a shared zone, the cooling stages mirror the heating defaults again.
                SetCoolingFromHeating();
                break;
            // Reverts the cooling wrappers only. Heating is not touched.
            case "UndoCool":
                TsetCoolingS1?.Reload();
                TsetCoolingS2?.Reload();
                TsetCoolingS3?.Reload();
                TsetCoolingSm?.Reload();
                break;
            // Resets the cooling wrappers to their defaults. In a shared zone, the next refresh,
            // save or DefaultHeat copies the heating values over them again.
            case "DefaultCool":
                TsetCoolingS1?.Default();
                TsetCoolingS2?.Default();
                TsetCoolingS3?.Default();
                TsetCoolingSm?.Default();
                break;
        }
    }
    #endregion


    /// <summary>
    /// Bound wrappers for the heating set points. They are assigned only in OnLoad and stay null if
    /// the model cast fails.
    /// </summary>
    public TemperatureSetViewModel TsetHeatingS1 { get => _TsetHeatingS1; set => SetField(ref _TsetHeatingS1, value); }
    public TemperatureSetViewModel TsetHeatingS2 { get => _TsetHeatingS2; set => SetField(ref _TsetHeatingS2, value); }
    public TemperatureSetViewModel TsetHeatingS3 { get => _TsetHeatingS3; set => SetField(ref _TsetHeatingS3, value); }
    public TemperatureSetViewModel TsetHeatingSm { get => _TsetHeatingSm; set => SetField(ref _TsetHeatingSm, value); }


    /// <summary>
    /// Bound wrappers for the cooling set points, following the same rules as the heating ones.
    /// </summary>
    public TemperatureSetViewModel TsetCoolingS1 { get => _TsetCoolingS1; set => SetField(ref _TsetCoolingS1, value); }
    public TemperatureSetViewModel TsetCoolingS2 { get => _TsetCoolingS2; set => SetField(ref _TsetCoolingS2, value); }
    public TemperatureSetViewModel TsetCoolingS3 { get => _TsetCoolingS3; set => SetField(ref _TsetCoolingS3, value); }
    public TemperatureSetViewModel TsetCoolingSm { get => _TsetCoolingSm; set => SetField(ref _TsetCoolingSm, value); }



    /// <summary>
    /// Group-level visibility for the heating and cooling panels.
    /// </summary>
    public Visibility VisibilityControlHeating { get => _VisibilityControlHeating; set => SetField(ref _VisibilityControlHeating, value); }
    public Visibility VisibilityControlCooling { get => _VisibilityControlCooling; set => SetField(ref _VisibilityControlCooling, value); }

    #region private function
    /// <summary>
    /// In a shared zone, copies each heating Set value into the cooling wrapper at the same
    /// position: S1 to S1, S2 to S2, S3 to S3 and Sm to Sm. It does nothing when the shared bit is
    /// clear or when the dynamic settings are of another type.
    /// </summary>
    private void SetCoolingFromHeating()
    {
        if (FxModel.GetDynamicSettings() is DynamicSettingsTemperatureZone ds)
        {
            var cf = ds.ConfigFlags;


            // The shared bit alone decides this. The heating and cooling bits are not checked
            // here.
            if (TemperatureZoneEnum.GetIsShared(cf))
            {
                TsetCoolingS1.Set = TsetHeatingS1.Set;
                TsetCoolingS2.Set = TsetHeatingS2.Set;
                TsetCoolingS3.Set = TsetHeatingS3.Set;
                TsetCoolingSm.Set = TsetHeatingSm.Set;
            }
        }
    }
    #endregion



}
