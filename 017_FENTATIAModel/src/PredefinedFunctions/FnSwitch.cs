/*
 * Builds the switch function model and registers its options. The model is a visible function with
 * one visible status signal and seven signal items keyed by FItems names, and the options are
 * stored in the process-wide OptionManager under the function's UId. OnSetupFunction must assign
 * _function before it asks SwitchOptionHelper for options, because RawFunction.UId reads that
 * field. Item properties read from the function's own dictionary, while option properties query
 * OptionManager on each read and see whatever it holds for this UId at that moment.
 * FnSwitchSignalStateLabelGenerator supplies the texts for the status values.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Parameters;

namespace FENTATIA.Model.PredefinedFunctions
{
  /// <summary>
  /// Switch function of the older generation: one virtual status signal (0 off, 1 on) and the
  /// switch options held by OptionManager.
  /// </summary>
  public class FnSwitch
    : FnBaseV2
  {
    #region VARS
    /// <summary>
    /// Index of each object the gateways publish for a switch.
    /// </summary>
    public enum ObjType
    {
      /// <summary>
      /// These take the implicit values 0 to 3 in declaration order.
      /// </summary>
      State,
      DisableTimer,
      TimerOff,
      Cmd
    }

    /// <summary>
    /// Commands a gateway client writes: the values of the published command object.
    /// </summary>
    public enum Instruction
    {
      /// <summary>
      /// Numbering starts at 1, so no member has the value 0 and default(Instruction) names none of
      /// them.
      /// </summary>
      ON = 1,
      OFF = 2,
      TOGGLE = 3,
      AUTOMATION_ENABLE = 4,
      AUTOMATION_DISABLE = 5,
      AUTOMATION_TOGGLE = 6
    }

    /// <summary>
    /// The signal items its wizard links, keyed by name.
    /// </summary>
    public enum FItems
    {
      /// <summary>
      /// Each name's ToString is the item key, and the declaration order matches the indices 0 to 6
      /// passed in OnSetupFunction.
      /// </summary>
      InputSignals,
      OutputSignals,
      FeedbackSignals,
      StopAutomation,
      OverrideOn,
      OverrideOff,
      FunctionStateExternal
    }
    #endregion VARS

    #region CTOR
    public FnSwitch(IFunction fun = null)
        : base(fun)
    {
    }
    #endregion CTOR

    #region STATE
    private FENTATIA.Model.Core.Function _function;

    public override IFunction RawFunction
    {
      get { return _function; }
      // Anything that is not a Core.Function leaves _function null.
      protected set { _function = value as FENTATIA.Model.Core.Function; }
    }

    public override ISignal SignalStatus
    {
      // Returns the status signal added in OnSetupFunction, the first in the State list.
      get { return _function.ProvidedSignals[SignalDirections.State][0]; }
    }
    #endregion STATE

    #region METHODS
    protected override void OnSetupFunction()
    {
      _function = new FENTATIA.Model.Core.Function(FuncionTypes.FN__Switch.ToString(),
                              ElementFamilies.Function__Switch,
                              new FnSwitchSignalStateLabelGenerator(),
                              false);
      // The function and its status signal are each made visible explicitly.
      _function.Visibility = Visibilities.Visible;

      // Built with UnknownUnit as its measure unit, then added to the State list below.
      ISignalState functionSignal = FactorySignal.GetSignalState(_function,
                                                                 SignalModalities.Status_Fx_Predefined_Digital_Switch,
                                                                 0,
                                                                 MeasureUnits.UnknownUnit);
      functionSignal.Visibility = Visibilities.Visible;
      _function.ProvidedSignals[SignalDirections.State].Add(functionSignal);

      // The command inputs, the outputs and feedback outputs it drives, the disable automation input
      // with the force on/off inputs under it, and the other functions' states that set it.
      _function.FunctionItems.Add(FItems.InputSignals.ToString(), GetFunctionItemBase_Signals(_function, 0, FItems.InputSignals.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
      _function.FunctionItems.Add(FItems.OutputSignals.ToString(), GetFunctionItemBase_Signals(_function, 1, FItems.OutputSignals.ToString(), ElementFamilies.FunctionItem__Signals_Output_Command, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
      _function.FunctionItems.Add(FItems.FeedbackSignals.ToString(), GetFunctionItemBase_Feedback(_function, 2, FItems.FeedbackSignals.ToString()));
      // Kept in a local because the force on and force off items need this same instance as their
      // master.
      Core.FunctionItem disable = GetFunctionItemBase_DisableAutomatism(_function, 3, FItems.StopAutomation.ToString());
      _function.FunctionItems.Add(FItems.StopAutomation.ToString(), disable);
      _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, 4, FItems.OverrideOn.ToString(), disable));
      _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, 5, FItems.OverrideOff.ToString(), disable));
      // Index 6 comes from GetFunctionItemBase_FunctionStateSetNumber rather than from the generic
      // signal builder.
      _function.FunctionItems.Add(FItems.FunctionStateExternal.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function, 6, FItems.FunctionStateExternal.ToString()));

      // Runs after _function is set, so RawFunction.UId is the new function's id. Each option is
      // added to the single OptionManager instance, which every later option property reads.
      foreach (FunctionOptionBase option in SwitchOptionHelper.GetOptions(RawFunction.UId, UniqueIdentifierHelper.GetInstance()))
        OptionManager.Instance.Add(option);
    }
    #endregion METHODS

    #region PROPERTIES
    public SwitchStatus Status
    {
      // Looked up by this function's UId and a SwitchOptionHelper key; an option of another type
      // reads as null through the as cast.
      get { return OptionManager.Instance.Get(RawFunction.UId, SwitchOptionHelper.SwitchStatus) as SwitchStatus; }
    }

    public FunctionOptionString CustomIcon => OptionManager.Instance.Get(RawFunction.UId, SwitchOptionHelper.SwitchCustomIcon) as FunctionOptionString;

    public FunctionOptionString Action => OptionManager.Instance.Get(RawFunction.UId, SwitchOptionHelper.SwitchAction) as FunctionOptionString;

    public FunctionOptionInt TimerOff => OptionManager.Instance.Get(RawFunction.UId, SwitchOptionHelper.SwitchTimerOff) as FunctionOptionInt;

    public FunctionOptionInt DisableTimeout => OptionManager.Instance.Get(RawFunction.UId, SwitchOptionHelper.SwitchDisableTimer) as FunctionOptionInt;

    /// <summary>
    /// The real-time clock activities, gathered by owner (any number, none included).
    /// </summary>
    public IList<FunctionOptionRtcActivity> RtcActivities => OptionManager.Instance.GetByOwner<FunctionOptionRtcActivity>(RawFunction.UId, "rtcActivity");

    public SwitchUiPreferences UiPreferences => OptionManager.Instance.Get(RawFunction.UId, SwitchOptionHelper.SwitchUiPreferences) as SwitchUiPreferences;

    public SwitchCommandDisplay CommandDisplay => OptionManager.Instance.Get(RawFunction.UId, SwitchOptionHelper.SwitchCommandDisplay) as SwitchCommandDisplay;

    public FunctionItemSignal InputSignals => _function.FunctionItems[FItems.InputSignals.ToString()] as FunctionItemSignal;
    public FunctionItemSignal OutputSignals => _function.FunctionItems[FItems.OutputSignals.ToString()] as FunctionItemSignal;
    public FunctionItemSignal FeedbackSignals => _function.FunctionItems[FItems.FeedbackSignals.ToString()] as FunctionItemSignal;
    /// <summary>
    /// Disable, ForceOn and ForceOff read the StopAutomation, OverrideOn and OverrideOff items
    /// under different names.
    /// </summary>
    public FunctionItemSignal Disable => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignal;
    public FunctionItemSignal ForceOn => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;
    public FunctionItemSignal ForceOff => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;
    public FunctionItemSignal FunctionStateExternal => _function.FunctionItems[FItems.FunctionStateExternal.ToString()] as FunctionItemSignal;
    #endregion PROPERTIES
  }

  /// <summary>
  /// Gives the switch status texts: 0 is off and anything else is on, while tilt and level values
  /// are formatted as numbers.
  /// </summary>
  public class FnSwitchSignalStateLabelGenerator : FunctionSignalStateLabelGenerator
  {
    /// <summary>
    /// 0 is off, any other state on.
    /// </summary>
    protected override string OnGetEventLabel(double state)
    {
      return state == 0
        ? FENTATIA.Localization.Keys.Function.Switch.Parameters.TitleOff.Localize()
        : FENTATIA.Localization.Keys.Function.Switch.Parameters.TitleOn.Localize();
    }

    protected override string OnGetEventTiltLabel(double state)
    {
      // In the custom format ":00" the colon is a literal followed by at least two digits, so 5
      // gives ":05" and 12.7 rounds to ":13".
      return state.ToString(":00");
    }

    protected override string OnGetLevelLabel(double state)
    {
      // Uses the same format as the tilt label.
      return state.ToString(":00");
    }
  }
}
