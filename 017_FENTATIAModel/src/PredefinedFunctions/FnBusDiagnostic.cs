/*
 * Builds the bus-diagnostic predefined function, which stays hidden from the user together with
 * its single state signal. OnSetupFunction creates the Core.Function, adds the state signal that
 * SignalStatus reads at index 0, and opens the event and level ranges to the full Int32 span. It
 * then registers options from BusDiagnosticOptionHelper in the OptionManager singleton under the
 * function's UId. The properties read those options back by UId and key, so setup must come first.
 * Unlike the astronomical clock, it derives straight from FnBase and adds no function items.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Factories;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.PredefinedFunctions
{
  public class FnBusDiagnostic
    : FnBase
  {
    #region STATE
    /// <summary>
    /// Backing field for RawFunction, assigned in OnSetupFunction or through the setter.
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
        // An argument of any other IFunction type leaves the field null.
        _function = value as FENTATIA.Model.Core.Function;
      }
    }

    public override FENTATIA.Model.Interfaces.ISignal SignalStatus
    {
      get
      {
        // Index 0 is the one signal added during setup; before setup the field is null and this
        // throws.
        return _function.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.State][0];
      }
    }
    #endregion STATE

    #region CTOR
    public FnBusDiagnostic(IFunction fun = null)
        : base(fun)
    {
    }
    #endregion CTOR

    #region METHODS
    /// <summary>
    /// Order matters: the option registration at the end reads RawFunction.UId, so it has to stay
    /// after the function object is created.
    /// </summary>
    protected override void OnSetupFunction()
    {
      /****************************************************
       * FUNCTION
       ***************************************************/

      // Create the object

      _function = new Core.Function(FuncionTypes.FN__BusDiagnostic.ToString(),
                                      ElementFamilies.Function__BusDiagnostic,
                                      new FnBusDiagnosticSignalStateLabelGenerator(),
                                      false);


      // This should be visually HIDDEN
      _function.Visibility = Visibilities.HiddenToTheUser;

      /****************************************************
       * FUNCTION SIGNALS
       ***************************************************/

      // There is only 1 function signal

      ISignalState functionSignal = FactorySignal.GetSignalState(_function,
                                                                 SignalModalities.Status_Fx_Predefined_Digital_BusDiagnostic,
                                                                 0,
                                                                 MeasureUnits.UnknownUnit);

      // This should be visually HIDDEN
      functionSignal.Visibility = Visibilities.HiddenToTheUser;

      // Added to the State list so that SignalStatus finds it.
      _function.ProvidedSignals[SignalDirections.State].Add(functionSignal);

      // Override the default event and level ranges! NOT REALLY NEEDED, but just in case...
      _function.StateOption.InfoEvent.MinValue = Int32.MinValue;
      _function.StateOption.InfoEvent.MaxValue = Int32.MaxValue;
      _function.StateOption.InfoEvent.IsContinuousSelection = true;

      // The level range gets the same full Int32 span as the event range.
      _function.StateOption.InfoLevel.MinValue = Int32.MinValue;
      _function.StateOption.InfoLevel.MaxValue = Int32.MaxValue;
      _function.StateOption.InfoLevel.IsContinuousSelection = true;

      /****************************************************
       * ON SAVE- CREATE AND ADD THE OPTIONS
       ***************************************************/

      // Just create the options, and add to the OptionManager
      foreach (FunctionOptionBase option in BusDiagnosticOptionHelper.GetOptions(RawFunction.UId,
                                                                                     UniqueIdentifierHelper.GetInstance()))
        OptionManager.Instance.Add(option);
    }
    #endregion

    #region PROPERTIES
    /// <summary>
    /// Each property looks up an option by this function's UId and a fixed key; the as cast gives
    /// null when the stored option is of another type.
    /// </summary>
    public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt SubMasterId
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "BusDiagnosticSubMasterId")
        as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
      }
    }
    public BusDiagnostiStatus Status
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "BusDiagnosticStatus") 
        as BusDiagnostiStatus;
      }
    }
    public FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic.BusDiagnosticFastinput Fastinput
    {
      get
      {
        return OptionManager.Instance.Get(RawFunction.UId, "BusDiagnosticFastinput")
        as FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic.BusDiagnosticFastinput;
      }
    }
    #endregion PROPERTIES
  }
  /// <summary>
  /// Handed to the function at creation; all three of its labels use the same format.
  /// </summary>
  public class FnBusDiagnosticSignalStateLabelGenerator : FunctionSignalStateLabelGenerator
  {
    protected override string OnGetEventLabel(double state)
    {
      // ":00" prints a colon and then the value rounded to at least two digits, so 3 gives ":03";
      // the tilt and level labels below use the same format.
      return state.ToString(":00");
    }

    protected override string OnGetEventTiltLabel(double state)
    {
      return state.ToString(":00");
    }

    protected override string OnGetLevelLabel(double state)
    {
      return state.ToString(":00");
    }

  }
}
