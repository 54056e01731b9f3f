/*
 * Builds the default descriptors for the smart light function, which has eight signal kinds. Get
 * returns the function-level entry. GetSignal creates rv from objType and ordinal, sets
 * FnSmartLight as its provider, and fills a new ObjectSignalInfo through a switch with one case
 * per kind. The cases cover digital flags, a state signal, and three analog values whose units
 * come from the EngUnit singleton. The filled object is attached to rv, and then the variable name
 * "FxSmartLight" is written on it. Each call allocates fresh objects, and nothing is kept between
 * calls.
 */
using FENTATIA.Remote;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.Localization.Keys;
using FxSmartLight = FENTATIA.Localization.Keys.Function.SmartLight;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnSmartLight
    {
        #region GetFx

        /// <summary>
        /// Retorna o objeto com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            // Only the flag, the "FxSmartLight" part number and the localized name and description
            // are assigned, and other properties keep their defaults.
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxSmartLight",
                DefaultName = FxSmartLight.DefaultNames.Name,
                Description = FxSmartLight.DefaultNames.Description,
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
            // All eight signal kinds name FnSmartLight as provider, so each points back to the
            // same function type.
            rv.ProviderObj = ObjectTypes.ObjEnum.FnSmartLight;

            var sigObj = new ObjectSignalInfo();
            // SigClass 4 is set before branching, so every objType gets it, including one that no
            // case handles.
            sigObj.sigProp.SigClass = 4;

            // There is no default case, so an objType outside the eight listed ones yields a
            // sigObj with only SigClass and SignalVarName set.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnSmartLightMain:
                    sigObj.sigProp.SignalVarIndex = "01";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    sigObj.sigProp.Modality = "FxDigitalMainSmartLight";
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightMain.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightMain.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartLightState:
                    sigObj.sigProp.SignalVarIndex = "02";
                    // The state signal runs from 1 to 8. Unlike the other function builders, it
                    // uses the "FxStateSmartLight" modality, and it takes its labels from
                    // SmartLightEnum.GetStateList rather than a GetMapState call.
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    sigObj.sigProp.ValueMin = 1;
                    sigObj.sigProp.ValueMax = 8;
                    sigObj.sigProp.Modality = "FxStateSmartLight";
                    sigObj.sigProp.StateLabels = SmartLightEnum.GetStateList();
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightState.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightState.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartLightCustom1:
                    sigObj.sigProp.SignalVarIndex = "03";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightCustom1.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightCustom1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartLightLevel:
                    sigObj.sigProp.SignalVarIndex = "04";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    sigObj.sigProp.Modality = "FxAnalog";
                    // The unit label is looked up by the "EngPer" key through the
                    // EngUnit.EngUnit.Instance singleton. With Dp0 resolution and bounds 0 to 100,
                    // the level signal takes whole-number values across that span.
                    sigObj.sigProp.LabelUnit = EngUnit.EngUnit.Instance.GetSymbol("EngPer");
                    sigObj.sigProp.Resolution = FENTATIA.Common.Resolution.ResolutionEnum.Dp0;
                    sigObj.sigProp.ValueMin = 0;
                    sigObj.sigProp.ValueMax = 100;
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightLevel.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightLevel.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartLightTc:
                    // This signal is configured exactly like the level signal, with the same unit
                    // key, resolution and 0 to 100 range; only its index, 05, and its name keys
                    // differ.
                    sigObj.sigProp.SignalVarIndex = "05";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    sigObj.sigProp.Modality = "FxAnalog";
                    sigObj.sigProp.LabelUnit = EngUnit.EngUnit.Instance.GetSymbol("EngPer");
                    sigObj.sigProp.Resolution = FENTATIA.Common.Resolution.ResolutionEnum.Dp0;
                    sigObj.sigProp.ValueMin = 0;
                    sigObj.sigProp.ValueMax = 100;
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightTc.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightTc.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartLightLux:
                    sigObj.sigProp.SignalVarIndex = "06";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    sigObj.sigProp.Modality = "FxAnalog";
                    // The unit symbol comes from the "EngLux" key. Its range, 0 to 5000, is the
                    // widest in this method, and it uses Dp0 resolution.
                    sigObj.sigProp.LabelUnit = EngUnit.EngUnit.Instance.GetSymbol("EngLux");
                    sigObj.sigProp.Resolution = FENTATIA.Common.Resolution.ResolutionEnum.Dp0;
                    sigObj.sigProp.ValueMin = 0;
                    sigObj.sigProp.ValueMax = 5000;
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightLux.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightLux.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartLightPresence:
                    // Presence and Diag, indices 07 and 08, are plain digital signals with no
                    // range or unit assigned.
                    sigObj.sigProp.SignalVarIndex = "07";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightPresence.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightPresence.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartLightDiag:
                    sigObj.sigProp.SignalVarIndex = "08";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSmartLight.DefaultNames.FnSmartLightDiag.Name;
                    sigObj.Description = FxSmartLight.DefaultNames.FnSmartLightDiag.Description;
                    break;
            }

            rv.AddToFunctionSignalObject(sigObj);
            // The name is set on sigObj after the add call, so rv reflects it only if
            // AddToFunctionSignalObject holds this same object. All eight kinds share it and are
            // told apart by SignalVarIndex 01 to 08.
            sigObj.sigProp.SignalVarName = "FxSmartLight";
            return rv;
        }
        #endregion
    }
}
