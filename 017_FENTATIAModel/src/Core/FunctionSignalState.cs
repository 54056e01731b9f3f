/*
 * Function signal in the State direction that holds a current, maximum, minimum and running value,
 * and raises a change notification whenever any of them changes. The family stays
 * Signal__Function. GetStateMemoryPaths builds the path where the controller keeps this state,
 * from the providing function's UId and StateSystemName, and the three label delegates are
 * assigned from inside the assembly.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core
{
  internal class FunctionSignalState : FunctionSignal, ISignalState
  {

    private double _currentValue;
    private double _maxValue;
    private double _minValue;
    private double _runningValue;

    /// <summary>
    /// Builds the setup info from the modality alone; setting CurrentValue to 0 raises nothing,
    /// since the field already starts at 0.
    /// </summary>
    public FunctionSignalState(ISignalProvider provider, SignalModalities mode, int counter = 0, int counterByType = 0)
      : base(provider, SignalDirections.State, new FactorySignal.SignalSetupInfo(mode), counter,
        counterByType)
    {
      Family = ElementFamilies.Signal__Function;
      CurrentValue = 0;
    }

    /// <summary>
    /// Passes the caller's setup info and meter tag through unchanged, with the direction fixed to
    /// State.
    /// </summary>
    public FunctionSignalState(ISignalProvider provider, FactorySignal.SignalSetupInfo setupInfos,
      int counter = 0, int counterByType = 0, string energyMeterMeasureTag = null)
      : base(provider, SignalDirections.State, setupInfos, counter, counterByType, energyMeterMeasureTag)
    {
      Family = ElementFamilies.Signal__Function;
    }

    public OutputActions OutputAction { get; protected set; }


    public double CurrentValue
    {
      get => _currentValue;
      set
      {
        // Every value setter compares first, so a notification goes out only for a real change.
        if (_currentValue != value)
        {
          _currentValue = value;
          OnPropertyChanged("CurrentValue");
        }
      }
    }

    public double MaxValue
    {
      get => _maxValue;
      set
      {
        if (_maxValue != value)
        {
          _maxValue = value;
          OnPropertyChanged("MaxValue");
        }
      }
    }

    public double MinValue
    {
      get => _minValue;
      set
      {
        if (_minValue != value)
        {
          _minValue = value;
          OnPropertyChanged("MinValue");
        }
      }
    }

    public double RunningValue
    {
      get => _runningValue;
      set
      {
        if (_runningValue != value)
        {
          _runningValue = value;
          OnPropertyChanged("RunningValue");
        }
      }
    }

    public string StateSystemName { get; set; }

    /// <summary>
    /// Where the controller keeps the state: under the function, as its raw state or its
    /// function state.
    /// </summary>
    public System.Collections.Generic.IList<string> GetStateMemoryPaths()
    {
      // Only the exact text "raw_state" picks the raw name; any other value, null included, gives
      // "function_state". For example, Provider.UId 7 with "raw_state" gives
      // "function[7].raw_state", and with null gives "function[7].function_state".
      var name = StateSystemName == "raw_state" ? "raw_state" : "function_state";
      return new System.Collections.Generic.List<string> { string.Format("function[{0}].{1}", Provider.UId, name) };
    }

    #region "Output Active Labels"

    /// <summary>
    /// Setter is internal, so code outside the assembly can read these delegates but not replace
    /// them.
    /// </summary>
    public GetLabelDelegate GetLabelEvent { get; internal set; }
    public GetLabelDelegate GetLabelLevel { get; internal set; }
    public GetLabelDelegate GetLabelLive { get; internal set; }


    #endregion

  }
}
