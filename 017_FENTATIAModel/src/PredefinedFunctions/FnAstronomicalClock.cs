/*
 * Builds the astronomical-clock predefined function and gives typed access to its parts. The
 * OnSetupFunction override creates a visible Core.Function with one state signal and widens its
 * event and level ranges. It then adds four function items keyed by their FItems names and
 * registers the function's options with the OptionManager singleton under the function's UId. The
 * option properties read those options back by that UId and fixed string keys, and the signal
 * properties index FunctionItems by the FItems names, so both depend on setup having run first.
 * FnAstronomicalClockSignalStateLabelGenerator is handed to the function at creation and turns
 * state values into live labels.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Core;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using FENTATIA.Model.Core.Functions;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
  /// <summary>
  /// Derives from FnBaseV2 so it can use the shared GetFunctionItem_DisableAutomationV2 factory for
  /// its stop-automation item.
  /// </summary>
  public class FnAstronomicalClock
    : FnBaseV2
  {
    #region VARS
    // Each function item type has an associated order
    public enum FItems
    {
      /// <summary>
      /// The enum values 0 to 3 match the literal item numbers passed when each item is built, and
      /// each name, via ToString, is that item's FunctionItems key; reordering the enum without
      /// changing those literals puts the two out of step.
      /// </summary>
      FeedbackSignals,
      StopAutomation,
      OverrideOn,
      OverrideOff,
    } // FItems
    #endregion VARS

    #region CTOR
    public FnAstronomicalClock(FENTATIA.Model.Interfaces.IFunction fun = null)
        : base(fun)
    {
    }
    #endregion CTOR

    #region STATE
    /// <summary>
    /// Backing store for RawFunction; it is assigned in OnSetupFunction or through the setter and
    /// is read by every property below.
    /// </summary>
    private FENTATIA.Model.Core.Function _function;        

    /// <summary>
    /// The function object.
    /// </summary>
    public override IFunction RawFunction
    {
      get
      {
        return _function;
      }
      protected set
      {
        // The as cast stores null when the value is any other IFunction implementation, so later
        // UId and signal lookups would then fail with a null reference.
        _function = value as FENTATIA.Model.Core.Function;
      }
    }

    public override ISignal SignalStatus
    {
      get
      {
        // Returns the first State signal, which OnSetupFunction adds as the only one; reading this
        // before setup, or with an empty list, throws instead of returning null.
        return _function.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.State][0];
      }
    }
    #endregion STATE

    #region METHODS
    protected override void OnSetupFunction()
    {
      /****************************************************
       * FUNCTION
       ***************************************************/

      // Create the object

      _function = new FENTATIA.Model.Core.Function(FENTATIA.Model.Parameters.FuncionTypes.FN__AstronomicalClock.ToString(),
                              FENTATIA.Model.Common.ElementFamilies.Function__AstronomicalClock,
                              new FnAstronomicalClockSignalStateLabelGenerator(), 
                              false
                              );


      // This should be Visible
      _function.Visibility = FENTATIA.Model.Common.Visibilities.Visible;

      /****************************************************
       * FUNCTION SIGNALS
       ***************************************************/

      // There is only 1 function signal

      ISignalState functionSignal = FactorySignal.GetSignalState(_function,
                                                                 FENTATIA.Model.Common.SignalModalities.Status_Fx_Predefined_Digital_AstronomicalClock,
                                                                 0,
                                                                 MeasureUnits.UnknownUnit);

      // This should be Visible
      functionSignal.Visibility = Visibilities.Visible;

      // This is the entry that SignalStatus later reads at index 0.
      _function.ProvidedSignals[SignalDirections.State].Add(functionSignal);

      // Override the default event and level ranges!
      _function.StateOption.InfoEvent.MinValue = Int32.MinValue;
      // With the full Int32 range no integer state falls outside the allowed values, including the
      // -1 that the label generator shows as not available.
      _function.StateOption.InfoEvent.MaxValue = Int32.MaxValue;
      _function.StateOption.InfoEvent.IsContinuousSelection = true;

      // The level range gets the same full Int32 span as the event range.
      _function.StateOption.InfoLevel.MinValue = Int32.MinValue;
      _function.StateOption.InfoLevel.MaxValue = Int32.MaxValue;
      _function.StateOption.InfoLevel.IsContinuousSelection = true;

      /****************************************************
       * FUNCTION ITEMS
       ***************************************************/

      /******************************
       * FEEDBACK SIGNALS            
      *******************************/
      {

        // Each function item has a constructor that sets some default values;
        // in this case, FunctionItemSignal.Family must be correctly set and the 
        // value of FunctionItemSignal.SignalsToFilter.MaxNumOfSignals must be 100 (!)
        FunctionItem feedbackSignals = GetFunctionItem_FeedbackSignals(_function);

        // Stored under the key "FeedbackSignals", which the FeedbackSignals property reads back.
        _function.FunctionItems.Add(FItems.FeedbackSignals.ToString(), feedbackSignals);
      }

      /**************************
       * STOP AUTOMATION (DISABLE)
      ***************************/

      FunctionItem disableFI = GetFunctionItem_DisableAutomationV2(_function,
                                                                    itemNumber: 1, //As defined in FItems
                                                                    itemText: FItems.StopAutomation.ToString(),
                                                                    itemLocalization: ModelLabels.DisableTimeoutMin.Localize());

      // disableFI is kept in a local because both override items added next receive it as an
      // argument.
      _function.FunctionItems.Add(FItems.StopAutomation.ToString(), disableFI);

      /**************************
       * OVERRIDE- ON
      ***************************/
      _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, 2, FItems.OverrideOn.ToString(), disableFI));

      /**************************
       * OVERRIDE- OFF
      ***************************/
      _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, 3, FItems.OverrideOff.ToString(), disableFI));

      /****************************************************
       * ON SAVE- CREATE AND ADD THE OPTIONS
       ***************************************************/

      // Just create the options, and add to the OptionManager
      foreach (FunctionOptionBase option in AstronomicalClockOptionHelper.GetOptions(RawFunction.UId,
                                                                                     UniqueIdentifierHelper.GetInstance()))
        OptionManager.Instance.Add(option);
    }

    /// <summary>
    /// FunctionItem factory: returns a Signal-type function item with feedback signals 
    /// to be handled by the function
    /// </summary>
    /// <param name="f">The associated function</param>
    private static FunctionItem GetFunctionItem_FeedbackSignals(IFunction f)
    {
      // Item number 0 matches FItems.FeedbackSignals; the filter allows between 0 and 100 output
      // signals tied to this function's UId and sets ExcludeUsedOutputs.
      FunctionItemSignal fI = new FunctionItemSignal(function: f,
                                                      number: 0, //As defined in FItems
                                                      itemText: FItems.FeedbackSignals.ToString())
      {
        Family = ElementFamilies.FunctionItem__Signals__Feedbacks,
        SignalsToFilter =
          {
            MaxNumOfSignals = 100, //<= As required by the PLC!
            MinNumOfSignals = 0,
            Direction = SignalDirections.Output,
            FunctionId = f.UId,
            ExcludeUsedOutputs = true
          }
      };

      //<= As required by the PLC!
      fI.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false, null, null, null);
      // Together with the LED criterion above, four output modalities are accepted: plain, white
      // and blue LED, and relay, each with the same false flag and null trailing arguments.
      fI.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false, null, null, null);
      fI.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false, null, null, null);
      fI.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false, null, null, null);

      // Out_Real_Digital becomes the root modality, and the carpark counter modality is put on the
      // exclusion list.
      fI.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
      fI.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

      // Add the options of the feedback signals... BY MODALITY

      fI.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
      // Only the Out_Real_Digital root mode gets an option list, and it holds a single
      // Signal_Inverted option from FactoryOption; the key is added before it is indexed.
      fI.OptionsByRootMode[SignalModalities.Out_Real_Digital]
                              .Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

      // Returned typed as the base FunctionItem; the FeedbackSignals property casts it back to
      // FunctionItemSignal.
      return fI;
    }

    #endregion METHODS

    #region PROPERTIES

    #region OPTIONS

    /// <summary>
    /// Each option property queries OptionManager by this function's UId and a fixed key, so it
    /// only finds something after setup has registered the options; the as cast gives null when the
    /// stored option is of another type.
    /// </summary>
    public AstronomicalClockStatus Status
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "AstronomicalClockStatus") as AstronomicalClockStatus;
      }
    }

    public AstronomicalClockCompass Compass
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "AstronomicalClockCompass") as AstronomicalClockCompass;
      }
    }


    public FunctionOptionInt Printf
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "AstronomicalClockPrintf") as FunctionOptionInt;
      }
    }

    public FunctionOptionInt Command
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "AstronomicalClockCommand") as FunctionOptionInt;
      }
    }

    public FunctionOptionInt DisableTimeout
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "AstronomicalClockDisableTimeout") as FunctionOptionInt;
      }
    }

    public AstronomicalClockUiPreferences UiPreferences
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "AstronomicalClockUiPreferences") as AstronomicalClockUiPreferences;
      }
    }

    #endregion OPTIONS

    #region SIGNALS

    /// <summary>
    /// Looks up the item stored under the StopAutomation key; the as cast gives null on a type
    /// mismatch.
    /// </summary>
    public FunctionItemSignal Disable
    {
      get
      {
        return this._function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignal;
      }
    }

    public FunctionItemSignal ForceOn
    {
      get
      {
        return this._function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;
      }
    }

    public FunctionItemSignal ForceOff
    {
      get
      {
        return this._function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;
      }
    }

    /// <summary>
    /// Returns the item stored under "FeedbackSignals" during setup.
    /// </summary>
    public FunctionItemSignal FeedbackSignals
    {
      get
      {
        return this._function.FunctionItems[FItems.FeedbackSignals.ToString()] as FunctionItemSignal;
      }
    }

    #endregion SIGNALS

    #endregion PROPERTIES
  } // FnAstronomicalClock, class

  /*****************************************
   * FUNCTION SIGNAL FORMATTER: DOES REPLACE
   * THE DEFAULT SIGNAL FORMATTER IN THE PAGE
   * -LIVE-
   ******************************************/

  public class FnAstronomicalClockSignalStateLabelGenerator : FunctionSignalStateLabelGenerator
  {
    /// <summary>
    /// Checks -1 first: exactly -1 gives the not-available key, exactly 0 the day key, and every
    /// other value, such as 1 or -2, the night key.
    /// </summary>
    protected override string OnGetEventLabel(double state)
    {
      if (state == -1)
        return FENTATIA.Localization.Keys.Function.AstronomicalClock.Live.StatusNA;

      if (state == 0)
        return FENTATIA.Localization.Keys.Function.AstronomicalClock.Live.StatusDay;
      else
        return FENTATIA.Localization.Keys.Function.AstronomicalClock.Live.StatusNight;
    }

    /// <summary>
    /// The custom numeric format ":00" prints a literal colon and then the value rounded to a whole
    /// number of at least two digits, so 7 gives ":07" and 123.6 gives ":124".
    /// </summary>
    protected override string OnGetEventTiltLabel(double state)
    {
      return state.ToString(":00");
    }

    /// <summary>
    /// Uses the same ":00" format as the tilt label.
    /// </summary>
    protected override string OnGetLevelLabel(double state)
    {
      return state.ToString(":00");
    }

  }  
}
