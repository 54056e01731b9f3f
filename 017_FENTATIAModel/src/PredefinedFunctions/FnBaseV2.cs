/*
 * Shared base for the V2 predefined functions, adding a static factory that builds the signal item
 * used to stop automation. The factory creates a FunctionItemSignalWithTwoIntRange and limits
 * which input signals may be attached to it. It then attaches option lists keyed by modality.
 * FnAstronomicalClock calls it with item number 1 and passes the result on to its two override
 * items.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.Localization;
namespace FENTATIA.Model.PredefinedFunctions
{
  /// <summary>
  /// Abstract; subclasses such as FnAstronomicalClock supply OnSetupFunction, RawFunction and
  /// SignalStatus themselves.
  /// </summary>
  public abstract class FnBaseV2 : FnBase
  {
    public FnBaseV2(FENTATIA.Model.Interfaces.IFunction fun = null) : base(fun)
    {
    }
    /// <summary>
    /// Static and internal, so it depends only on its arguments and keeps no state, and each call
    /// builds and returns a new item.
    /// </summary>
    internal static FENTATIA.Model.Core.FunctionItem GetFunctionItem_DisableAutomationV2(FENTATIA.Model.Interfaces.IFunction f, int itemNumber,
                                          string itemText, string itemLocalization)
    {
      // Besides the function, number, text and localized label, the constructor receives 0 and 59,
      // minutes as unit and a trailing 0; the astronomical clock passes
      // ModelLabels.DisableTimeoutMin as the label. The filter allows between 0 and 10 input
      // signals.
      FunctionItemSignalWithTwoIntRange fIDisables = new FunctionItemSignalWithTwoIntRange(
                                        f,
                                        itemNumber,
                                        itemText,
                                        itemLocalization,
                                        0,
                                        59,
                                        MeasureUnits.Minutes,
                                        0)
      {
        Family = ElementFamilies.FunctionItem__Signals__DisableAutomatis,
        SignalsToFilter =
          {
            MinNumOfSignals = 0,
            MaxNumOfSignals = 10,
            Direction = SignalDirections.Input,
          }
      };


      // Accepted modalities are push button and switch, the predefined digital status and
      // diagnostic modalities with the flag set to true, and the scheduler level status with it
      // set to false.
      fIDisables.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false, null, null, null);
      fIDisables.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false, null, null, null);

      fIDisables.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true, null, null, null);
      fIDisables.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false, null, null, null);
      fIDisables.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true, null, null, null);


      // In_Real_Digital is the root modality; the dimmer interface, Temdis interface, TempDat
      // analogue input and carpark counter modalities are excluded.
      fIDisables.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
      fIDisables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
      fIDisables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
      fIDisables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
      fIDisables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

      // Five option lists are keyed by modality, and each key is added with an empty list before
      // that list is indexed and filled.
      fIDisables.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
      fIDisables.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
      fIDisables.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalDisableAutomationsSwitch));

      fIDisables.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined,
                                 new List<Option>());
      fIDisables.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
                               .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
      fIDisables.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
                               .Add(FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalDisableAutomationsSwitch));

      fIDisables.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital,
                                   new List<Option>());
      fIDisables.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
                                 .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
      fIDisables.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
                                 .Add(FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalDisableAutomationsSwitch));

      // The push button and switch modalities get the Push variant of the disable option, while
      // the root, status and diagnostic lists get the Switch variant; all five lists also get
      // Signal_Inverted.
      fIDisables.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_PushButton,
                                   new List<Option>());
      fIDisables.OptionsByRootMode[SignalModalities.In_Real_Digital_PushButton]
                                 .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
      fIDisables.OptionsByRootMode[SignalModalities.In_Real_Digital_PushButton]
                                 .Add(FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalDisableAutomationsPush));


      fIDisables.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Switch,
                                   new List<Option>());
      fIDisables.OptionsByRootMode[SignalModalities.In_Real_Digital_Switch]
                                 .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
      fIDisables.OptionsByRootMode[SignalModalities.In_Real_Digital_Switch]
                                 .Add(FactoryOption.GetOption(OptionFamilies.Signal_LightDaliSignalDisableAutomationsPush));

      // Returned as the base FunctionItem, so callers that need the range type must cast it.
      return fIDisables;
    }
  }
}
