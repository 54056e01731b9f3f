/*
 * Builds the default descriptors for the temperature system function, which has seven signal
 * kinds. Get returns the function-level entry. GetSignal creates rv from objType and ordinal,
 * marks FnTemperatureSystem as its provider, and fills a new ObjectSignalInfo through a switch on
 * objType. The kinds are a state signal, a set of digital flags, and one analog value with a
 * signed range and a unit symbol. The object is attached to rv, and the variable name
 * "FxTempSystem" is written on it last. Each call builds fresh objects.
 */
using FENTATIA.Remote;

using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.Localization.Keys;
using FxTemperatureSystem = FENTATIA.Localization.Keys.Function.TemperatureSystem;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnTemperatureSystem
    {
        #region GetFx

        /// <summary>
        /// Retorna o objeto com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            // Function entry: sets only the flag, the "FxTemperatureSystem" part number and the
            // localized name and description.
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxTemperatureSystem",
                DefaultName = FxTemperatureSystem.DefaultNames.Name,
                Description = FxTemperatureSystem.DefaultNames.Description,
            };
        }
        #endregion

        #region GetFxSignal

        /// <summary>
        /// Retorna o objeto do signal com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // Cria o objeto principal.
            var rv = new ObjectTypeInfo(objType, ordinal);

            rv.IsSignalFunction = true;
            // Every signal kind here names FnTemperatureSystem as its provider.
            rv.ProviderObj = ObjectTypes.ObjEnum.FnTemperatureSystem;

            var sigObj = new ObjectSignalInfo();
            // SigClass 4 is set before the switch, so it holds even for an objType that no case
            // handles.
            sigObj.sigProp.SigClass = 4;
            // There is no default branch, so an unknown objType still produces a sigObj that gets
            // added, with only SigClass and the variable name set.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnTemperatureSystemState:
                    sigObj.sigProp.SignalVarIndex = "01";
                    // Unlike most other function builders, index 01 here goes to the state signal,
                    // as this function has no Main signal. Its range runs from 1 to 3, with labels
                    // from TemperatureSystemEnum.GetMapState.
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    sigObj.sigProp.ValueMin = 1;
                    sigObj.sigProp.ValueMax = 3;
                    sigObj.sigProp.Modality = "FxState";
                    sigObj.sigProp.StateLabels = TemperatureSystemEnum.GetMapState();
                    sigObj.DefaultName = FxTemperatureSystem.DefaultNames.FnTemperatureSystemState.Name;
                    sigObj.Description = FxTemperatureSystem.DefaultNames.FnTemperatureSystemState.Description;
                    break;
                case ObjectTypes.ObjEnum.FnTemperatureSystemWinter:
                    // Winter and Summer are separate digital signals, at indices 02 and 03, rather
                    // than values of one signal.
                    sigObj.sigProp.SignalVarIndex = "02";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxTemperatureSystem.DefaultNames.FnTemperatureSystemWinter.Name;
                    sigObj.Description = FxTemperatureSystem.DefaultNames.FnTemperatureSystemWinter.Description;
                    break;
                case ObjectTypes.ObjEnum.FnTemperatureSystemSummer:
                    sigObj.sigProp.SignalVarIndex = "03";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxTemperatureSystem.DefaultNames.FnTemperatureSystemSummer.Name;
                    sigObj.Description = FxTemperatureSystem.DefaultNames.FnTemperatureSystemSummer.Description;
                    break;
                case ObjectTypes.ObjEnum.FnTemperatureSystemCustom1:
                    sigObj.sigProp.SignalVarIndex = "04";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxTemperatureSystem.DefaultNames.FnTemperatureSystemCustom1.Name;
                    sigObj.Description = FxTemperatureSystem.DefaultNames.FnTemperatureSystemCustom1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnTemperatureSysTemperatureOutdoorDmd:
                    sigObj.sigProp.SignalVarIndex = "05";
                    // This is the only signal in this method with a negative bound. Its range runs
                    // from -50 to 80, and Dp1 resolution gives it one decimal place, as in 21.5.
                    // The unit symbol comes from the "EngTempC" key through the EngUnit singleton.
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    sigObj.sigProp.Resolution = FENTATIA.Common.Resolution.ResolutionEnum.Dp1;
                    sigObj.sigProp.ValueMax = 80;
                    sigObj.sigProp.ValueMin = -50;
                    sigObj.sigProp.LabelUnit = EngUnit.EngUnit.Instance.GetSymbol("EngTempC");
                    sigObj.sigProp.Modality = "FxAnalog";
                    sigObj.DefaultName = FxTemperatureSystem.DefaultNames.FnTemperatureSysTemperatureOutdoorDmd.Name;
                    sigObj.Description = FxTemperatureSystem.DefaultNames.FnTemperatureSysTemperatureOutdoorDmd.Description;
                    break;
                case ObjectTypes.ObjEnum.FnTemperatureSysPumpHeat:
                    // PumpHeat and PumpCool, indices 06 and 07, are plain digital signals with no
                    // range or unit.
                    sigObj.sigProp.SignalVarIndex = "06";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxTemperatureSystem.DefaultNames.FnTemperatureSysPumpHeat.Name;
                    sigObj.Description = FxTemperatureSystem.DefaultNames.FnTemperatureSysPumpHeat.Description;
                    break;
                case ObjectTypes.ObjEnum.FnTemperatureSysPumpCool:
                    sigObj.sigProp.SignalVarIndex = "07";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxTemperatureSystem.DefaultNames.FnTemperatureSysPumpCool.Name;
                    sigObj.Description = FxTemperatureSystem.DefaultNames.FnTemperatureSysPumpCool.Description;
                    break;
            }
            // The variable name is written after this call, so rv reflects it only through the
            // sigObj reference AddToFunctionSignalObject keeps.
            rv.AddToFunctionSignalObject(sigObj);
            // "FxTempSystem" is not the same string as the "FxTemperatureSystem" part number, so
            // changing one does not change the other. All seven kinds share it and differ by
            // SignalVarIndex 01 to 07.
            sigObj.sigProp.SignalVarName = "FxTempSystem";
            return rv;
        }
        #endregion
    }
}
