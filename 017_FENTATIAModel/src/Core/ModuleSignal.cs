/*
 * Signal of a module: sets the family to Signal__Module and passes the energy meter tag and the
 * digital variable flag on to the base Signal.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core
{
  internal class ModuleSignal : Signal, ISignalModule
  {

    #region Ctor
    public ModuleSignal(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, int counter = 0, int counterByType = 0, 
      string energyMeterMeasureTag = null, bool isDctDigitalVariableTag = false)
      : base(provider, direction, setupInfos, counter, counterByType, energyMeterMeasureTag, isDctDigitalVariableTag)
    {
      Family = ElementFamilies.Signal__Module;
    }
    #endregion
  }
}
