/*
 * Builds the default descriptors for the switch function and its three signal kinds: Main, State
 * and Custom1. Get returns the function-level ObjectTypeInfo. GetSignal creates rv from objType
 * and ordinal, marks FnSwitch as provider, and fills a new ObjectSignalInfo by objType. It
 * attaches that object and then writes the shared name "FxSwitch".
 */
using FENTATIA.Remote;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.Localization.Keys;
using FxSwitch = FENTATIA.Localization.Keys.Function.Switch;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnSwitch
    {
        #region GetFx

        /// <summary>
        /// Retorna o objeto com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            // Function entry: sets only the flag, the part number string and the localized name
            // and description.
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxSwitch",
                DefaultName = FxSwitch.DefaultNames.Name,
                Description = FxSwitch.DefaultNames.Description,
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
            // The provider is FnSwitch for every signal kind built here.
            rv.ProviderObj = ObjectTypes.ObjEnum.FnSwitch;
            var sigObj = new ObjectSignalInfo();
            // SigClass 4 precedes the switch, so it is present even when objType matches no case.
            sigObj.sigProp.SigClass = 4;

            // An objType other than these three falls through, and its sigObj is still added to rv
            // with only SigClass and the later name set.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnSwitchMain:
                    sigObj.sigProp.SignalVarIndex = "01";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSwitch.DefaultNames.FnSwitchMain.Name;
                    sigObj.Description = FxSwitch.DefaultNames.FnSwitchMain.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSwitchState:
                    sigObj.sigProp.SignalVarIndex = "02";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    // The switch state spans 1 to 7, and its labels come from
                    // SwitchEnum.GetMapState.
                    sigObj.sigProp.ValueMin = 1;
                    sigObj.sigProp.ValueMax = 7;
                    sigObj.sigProp.Modality = "FxState";
                    sigObj.sigProp.StateLabels = SwitchEnum.GetMapState();
                    sigObj.DefaultName = FxSwitch.DefaultNames.FnSwitchState.Name;
                    sigObj.Description = FxSwitch.DefaultNames.FnSwitchState.Description;

                    break;
                // Custom1 is a digital signal like Main and differs only in index 03 and its
                // localized name keys.
                case ObjectTypes.ObjEnum.FnSwitchCustom1:
                    sigObj.sigProp.SignalVarIndex = "03";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSwitch.DefaultNames.FnSwitchCustom1.Name;
                    sigObj.Description = FxSwitch.DefaultNames.FnSwitchCustom1.Description;
                    break;
            }

            rv.AddToFunctionSignalObject(sigObj);
            // The name is assigned after AddToFunctionSignalObject, so rv sees it through the
            // reference that call keeps. Indices 01 to 03 separate the three kinds.
            sigObj.sigProp.SignalVarName = "FxSwitch";
            return rv;
        }
        #endregion
    }
}
