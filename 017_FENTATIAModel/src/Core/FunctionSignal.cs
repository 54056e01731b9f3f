/*
 * Signal whose element family is set to Signal__Function and which otherwise passes all of its
 * setup to the base Signal.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core
{
  internal class FunctionSignal : Signal
  {

    #region Constructor
    public FunctionSignal(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, int counter = 0, int counterByType = 0, string energyMeterMeasureTag = null)
      : base(provider, direction, setupInfos, counter, counterByType, energyMeterMeasureTag)
    {
      Family = ElementFamilies.Signal__Function;
    }
    #endregion
  }
}
