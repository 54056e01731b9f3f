/*
 * Builds the default descriptors for the siren function and its four signal kinds: Main, State,
 * Custom1 and Custom2. Get returns the function-level entry. GetSignal creates rv from objType and
 * ordinal, marks it as a signal function provided by FnSiren, and shapes a new ObjectSignalInfo
 * through a switch on objType. It then attaches that object to rv and stamps the variable name
 * "FxSiren" on it as the last step.
 */
using FENTATIA.Remote;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Localization.Keys;
using FxSiren = FENTATIA.Localization.Keys.Function.Alarm.Siren;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnSiren
    {
        #region GetFx

        /// <summary>
        /// Retorna o objeto com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            // Only the function flag, the "FxSiren" part number and the localized name and
            // description are set here, and all other properties stay at their defaults.
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxSiren",
                DefaultName = FxSiren.DefaultNames.Name,
                Description = FxSiren.DefaultNames.Description,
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
            // Every signal built here reports FnSiren as its provider, so all four kinds link back
            // to one function type.
            rv.ProviderObj = ObjectTypes.ObjEnum.FnSiren;

            var sigObj = new ObjectSignalInfo();
            // Class 4 is assigned before branching, so it holds for every objType, including one
            // with no matching case.
            sigObj.sigProp.SigClass = 4;

            // There is no default branch, so an unknown objType yields a sigObj with only SigClass
            // and the later variable name set.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnSirenMain:
                    sigObj.sigProp.SignalVarIndex = "01";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxAnalog";
                    sigObj.DefaultName = FxSiren.DefaultNames.FnSirenMain.Name;
                    sigObj.Description = FxSiren.DefaultNames.FnSirenMain.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSirenState:
                    sigObj.sigProp.SignalVarIndex = "02";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    // The siren state spans 1 to 5, and its labels come from
                    // SirenEnum.GetMapState.
                    sigObj.sigProp.ValueMin = 1;
                    sigObj.sigProp.ValueMax = 5;
                    sigObj.sigProp.Modality = "FxState";
                    sigObj.sigProp.StateLabels = SirenEnum.GetMapState();
                    sigObj.DefaultName = FxSiren.DefaultNames.FnSirenState.Name;
                    sigObj.Description = FxSiren.DefaultNames.FnSirenState.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSirenCustom1:
                    sigObj.sigProp.SignalVarIndex = "03";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSiren.DefaultNames.FnSirenCustom1.Name;
                    sigObj.Description = FxSiren.DefaultNames.FnSirenCustom1.Description;
                    break;
                // Custom2 is set up the same way as Custom1, except for index 04 and its own
                // localized name keys.
                case ObjectTypes.ObjEnum.FnSirenCustom2:
                    sigObj.sigProp.SignalVarIndex = "04";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSiren.DefaultNames.FnSirenCustom2.Name;
                    sigObj.Description = FxSiren.DefaultNames.FnSirenCustom2.Description;
                    break;
            }
            rv.AddToFunctionSignalObject(sigObj);
            // The name is written after the add call, so it reaches rv only if
            // AddToFunctionSignalObject keeps this same sigObj. The four kinds share it and differ
            // by SignalVarIndex 01 to 04.
            sigObj.sigProp.SignalVarName = "FxSiren";
            return rv;
        }
        #endregion
    }
}
