/*
 * Models a program function on top of FnBaseV2. Setup builds a visible Core.Function with one
 * visible status signal and five signal items. It then creates the program options through
 * ProgramOptionHelper and adds them to the shared OptionManager singleton. Those options are not
 * stored on the wrapper: each option property looks them up again by the function's UId and a
 * name, so the UId must not change after setup. A small label generator renders state values as a
 * colon followed by at least two digits.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Parameters;

namespace FENTATIA.Model.PredefinedFunctions
{
  /// <summary>
  /// Program function of the older generation: one virtual status signal and the program options
  /// (status, times, action, running sequence) held by OptionManager.
  /// </summary>
  public class FnProgram
    : FnBaseV2
  {
    #region VARS
    /// <summary>
    /// Index of each object the gateways publish for a program.
    /// </summary>
    public enum ObjType
    {
      /// <summary>
      /// Implicit numbering: Status is 0, and so on up to Cmd at 5.
      /// </summary>
      Status,
      StepTime,
      StepRemainingTime,
      TotalExecutionTime,
      RemainingTime,
      Cmd
    }

    /// <summary>
    /// Commands a gateway client writes: the values of the published command object.
    /// </summary>
    public enum Instruction
    {
      /// <summary>
      /// Numbering starts at 1, so a value of 0 matches no member.
      /// </summary>
      Start = 1,
      Stop = 2,
      Pause = 3
    }

    /// <summary>
    /// The signal items its wizard links, keyed by name.
    /// </summary>
    public enum FItems
    {
      /// <summary>
      /// The literal indexes 0 to 4 used in setup equal these values.
      /// </summary>
      InputSignals,
      FeedbackSignals,
      ForceOn,
      ForceOff,
      FunctionStateExternal
    }
    #endregion VARS

    #region CTOR
    /// <summary>
    /// The optional fun goes straight to FnBaseV2.
    /// </summary>
    public FnProgram(IFunction fun = null)
        : base(fun)
    {
    }
    #endregion CTOR

    #region STATE
    /// <summary>
    /// Null until setup or the RawFunction setter assigns it.
    /// </summary>
    private FENTATIA.Model.Core.Function _function;

    public override IFunction RawFunction
    {
      get { return _function; }
      // The as-cast leaves _function null for an IFunction of another type, which breaks both the
      // item properties and the UId lookups.
      protected set { _function = value as FENTATIA.Model.Core.Function; }
    }

    public override ISignal SignalStatus
    {
      // Index 0 is the status signal added in setup.
      get { return _function.ProvidedSignals[SignalDirections.State][0]; }
    }
    #endregion STATE

    #region METHODS
    /// <summary>
    /// _function must be created before the option loop, because RawFunction reads it for the UId
    /// that the options are keyed by.
    /// </summary>
    protected override void OnSetupFunction()
    {
      // The type id is the name of FuncionTypes.FN__Program, and the trailing false is passed
      // through as given.
      _function = new FENTATIA.Model.Core.Function(FuncionTypes.FN__Program.ToString(),
                              ElementFamilies.Function__Program,
                              new FnProgramSignalStateLabelGenerator(),
                              false);
      _function.Visibility = Visibilities.Visible;

      // The status signal has no measure unit, and is made visible before being added as the only
      // State entry.
      ISignalState functionSignal = FactorySignal.GetSignalState(_function,
                                                                 SignalModalities.Status_Fx_Predefined_Digital_Program,
                                                                 0,
                                                                 MeasureUnits.UnknownUnit);
      functionSignal.Visibility = Visibilities.Visible;
      _function.ProvidedSignals[SignalDirections.State].Add(functionSignal);

      // The command inputs, the feedback outputs, the force on/off inputs and the other functions'
      // states that set the program.
      _function.FunctionItems.Add(FItems.InputSignals.ToString(), GetFunctionItemBase_Signals(_function, 0, FItems.InputSignals.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
      // Feedback and the forced on and off items come from the shared helpers; the overrides get
      // no stop-automation item here, unlike FnLight004.
      _function.FunctionItems.Add(FItems.FeedbackSignals.ToString(), GetFunctionItemBase_Feedback(_function, 1, FItems.FeedbackSignals.ToString()));
      _function.FunctionItems.Add(FItems.ForceOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, 2, FItems.ForceOn.ToString()));
      _function.FunctionItems.Add(FItems.ForceOff.ToString(), GetFunctionItemBase_OverrideLow(_function, 3, FItems.ForceOff.ToString()));
      _function.FunctionItems.Add(FItems.FunctionStateExternal.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function, 4, FItems.FunctionStateExternal.ToString()));

      // Each option is built for this function's UId and added to the OptionManager singleton,
      // where the properties below find it again.
      foreach (FunctionOptionBase option in ProgramOptionHelper.GetOptions(RawFunction.UId, UniqueIdentifierHelper.GetInstance()))
        OptionManager.Instance.Add(option);
    }
    #endregion METHODS

    #region PROPERTIES
    public ProgramStatus Status
    {
      // The as-cast yields null if the option stored under that name is of another type.
      get { return OptionManager.Instance.Get(RawFunction.UId, ProgramOptionHelper.ProgramStatus) as ProgramStatus; }
    }

    public ProgramInfo Info => OptionManager.Instance.Get(RawFunction.UId, ProgramOptionHelper.ProgramInfo) as ProgramInfo;

    public ProgramAction Action => OptionManager.Instance.Get(RawFunction.UId, ProgramOptionHelper.ProgramAction) as ProgramAction;

    /// <summary>
    /// The real-time clock activities, gathered by owner (any number, none included).
    /// </summary>
    public IList<FunctionOptionRtcActivity> RtcActivities => OptionManager.Instance.GetByOwner<FunctionOptionRtcActivity>(RawFunction.UId, "rtcActivity");

    /// <summary>
    /// TimeOn and DelayOff are read as integer options through the same UId and name lookup.
    /// </summary>
    public FunctionOptionInt TimeOn => OptionManager.Instance.Get(RawFunction.UId, ProgramOptionHelper.ProgramTimeOn) as FunctionOptionInt;

    public FunctionOptionInt DelayOff => OptionManager.Instance.Get(RawFunction.UId, ProgramOptionHelper.ProgramDelayOff) as FunctionOptionInt;

    /// <summary>
    /// The running sequence and UI preferences follow the same lookup and cast pattern.
    /// </summary>
    public ProgramRunningSequence RunningSequence => OptionManager.Instance.Get(RawFunction.UId, ProgramOptionHelper.ProgramRunningSequence) as ProgramRunningSequence;

    public ProgramUiPreferences UiPreferences => OptionManager.Instance.Get(RawFunction.UId, ProgramOptionHelper.ProgramUiPreferences) as ProgramUiPreferences;

    /// <summary>
    /// The program's steps, gathered by owner (any number, none included).
    /// </summary>
    public IList<ProgramStep> ProgramSteps => OptionManager.Instance.GetByOwner<ProgramStep>(RawFunction.UId, ProgramOptionHelper.ProgramStep);

    /// <summary>
    /// Item properties read back the keys made from the enum names and cast with as.
    /// </summary>
    public FunctionItemSignal InputSignals => _function.FunctionItems[FItems.InputSignals.ToString()] as FunctionItemSignal;
    public FunctionItemSignal FeedbackSignals => _function.FunctionItems[FItems.FeedbackSignals.ToString()] as FunctionItemSignal;
    public FunctionItemSignal ForceOn => _function.FunctionItems[FItems.ForceOn.ToString()] as FunctionItemSignal;
    public FunctionItemSignal ForceOff => _function.FunctionItems[FItems.ForceOff.ToString()] as FunctionItemSignal;
    public FunctionItemSignal FunctionStateExternal => _function.FunctionItems[FItems.FunctionStateExternal.ToString()] as FunctionItemSignal;
    #endregion PROPERTIES
  }

  /// <summary>
  /// Gives event, tilt and level labels the same format.
  /// </summary>
  public class FnProgramSignalStateLabelGenerator : FunctionSignalStateLabelGenerator
  {
    protected override string OnGetEventLabel(double state)
    {
      // In a custom numeric format ':' is a literal and 00 pads to two digits, so 5 gives ":05",
      // 7.6 rounds to ":08", and 123 gives ":123".
      return state.ToString(":00");
    }

    protected override string OnGetEventTiltLabel(double state)
    {
      // Same format as the event label.
      return state.ToString(":00");
    }

    protected override string OnGetLevelLabel(double state)
    {
      // Same format as the event label.
      return state.ToString(":00");
    }
  }
}
