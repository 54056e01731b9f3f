/*
 * Works out a temperature zone's heating and cooling mode from which of its temperature systems
 * have consumed signals. It also checks whether any of three temperature sources consumes a signal
 * from a module with one of four listed part numbers. The mode checks let connected systems decide
 * first, and fall back to the shared enable flags only when neither system has consumed signals.
 */
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;

namespace FENTATIA.Model.Extensions
{
    public static class FunctionModeExtension
    {

        public static bool IsInHeatingMode(this FnTemperatureZone001 fxTemp)
        {
            // Heating holds when the heat system has at least one consumed signal. When neither
            // system has any, IsHeatingModeEnabled decides. Example: heat 0 and cool 2 gives false
            // whatever the flag says. Both modes can be true at once, when both systems have
            // signals or when neither has and both flags are set.
            return fxTemp.HeatTemperatureSystem.ConsumedSignalsCount() > 0 || 
                (fxTemp.HeatTemperatureSystem.ConsumedSignalsCount() == 0 && 
                fxTemp.CoolTemperatureSystem.ConsumedSignalsCount() == 0 && 
                fxTemp.SharedSafeSettings.IsHeatingModeEnabled.CurrentValue);
        }

        public static bool IsInCoolingMode(this FnTemperatureZone001 fxTemp)
        {
            // Works like IsInHeatingMode, with the cool system deciding first and
            // IsCoolingModeEnabled as the fallback.
            return fxTemp.CoolTemperatureSystem.ConsumedSignalsCount() > 0 ||
                (fxTemp.HeatTemperatureSystem.ConsumedSignalsCount() == 0 && 
                fxTemp.CoolTemperatureSystem.ConsumedSignalsCount() == 0 && 
                fxTemp.SharedSafeSettings.IsCoolingModeEnabled.CurrentValue);
        }

        public static bool IsLsTemdisUsed(this FnTemperatureZone001 fxTemp)
        {
            // Checks the temdis interface, then the auxiliary temperature signal, then the
            // external temperature, and returns true at the first consumed signal whose module
            // matches. Signals without a module are skipped.
            foreach (var _consumedTemdis in fxTemp.SharedTemdisInterface.ConsumedSignals())
            {
                var module = _consumedTemdis.GetConsumedSignalsModule();
                if (module != null)
                {
                    if (module.PartNumber == "SHA4XLS2TEMDIS" ||
                        module.PartNumber == "SHE5XLS2TEMDIS" ||
                        module.PartNumber == "SHA4XLS2TEMDISU" ||
                        module.PartNumber == "SHE5XLS2TEMDISU")
                    {
                        return true;
                    }
                }
            }
            foreach (var _consumedTemdis in fxTemp.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals())
            {
                var module = _consumedTemdis.GetConsumedSignalsModule();
                if (module != null)
                {
                    if (module.PartNumber == "SHA4XLS2TEMDIS" ||
                        module.PartNumber == "SHE5XLS2TEMDIS" ||
                        module.PartNumber == "SHA4XLS2TEMDISU" ||
                        module.PartNumber == "SHE5XLS2TEMDISU")
                    {
                        return true;
                    }
                }
            }
            foreach (var _consumedTemdis in fxTemp.SharedExternalTemperatureTemdis.ConsumedSignals())
            {
                var module = _consumedTemdis.GetConsumedSignalsModule();
                if (module != null)
                {
                    if (module.PartNumber == "SHA4XLS2TEMDIS" ||
                        module.PartNumber == "SHE5XLS2TEMDIS" ||
                        module.PartNumber == "SHA4XLS2TEMDISU" ||
                        module.PartNumber == "SHE5XLS2TEMDISU")
                    {
                        return true;
                    }
                }

            }
            return false;
        }
    }
}
