/*
 * Builds the default descriptors for the smart calendar function, which has three signal kinds:
 * Main, State and Custom1. Get produces the function-level ObjectTypeInfo. GetSignal creates rv
 * for the given objType and ordinal and marks it as a signal of FnSmartCalendar. It fills a new
 * ObjectSignalInfo by objType, attaches it, and then writes the shared variable name
 * "FxSmartCalendar".
 */
using FENTATIA.Remote;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Localization.Keys;
using FxSmartCalendar = FENTATIA.Localization.Keys.Function.SmartCalendar;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnSmartCalendar
    {
        #region GetFx

        /// <summary>
        /// Retorna o objeto com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            // Function entry: sets the flag, the part number and the localized name and
            // description only.
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxSmartCalendar",
                DefaultName = FxSmartCalendar.DefaultNames.Name,
                Description = FxSmartCalendar.DefaultNames.Description,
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
            // The provider is always FnSmartCalendar here, independent of which signal kind is
            // requested.
            rv.ProviderObj = ObjectTypes.ObjEnum.FnSmartCalendar;
            var sigObj = new ObjectSignalInfo();
            // SigClass 4 is applied ahead of the switch, so even an unmatched objType carries it.
            sigObj.sigProp.SigClass = 4;

            // With no default branch, an objType other than these three produces a bare sigObj
            // that is still added to rv.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnSmartCalendarMain:
                    sigObj.sigProp.SignalVarIndex = "01";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSmartCalendar.DefaultNames.FnSmartCalendarMain.Name;
                    sigObj.Description = FxSmartCalendar.DefaultNames.FnSmartCalendarMain.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSmartCalendarState:
                    sigObj.sigProp.SignalVarIndex = "02";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    sigObj.sigProp.ValueMin = 1;
                    // The calendar state range is 1 to 3, and its labels come from
                    // SmartCalendarEnum.GetMapState.
                    sigObj.sigProp.ValueMax = 3;
                    sigObj.sigProp.Modality = "FxState";
                    sigObj.sigProp.StateLabels = SmartCalendarEnum.GetMapState();
                    sigObj.DefaultName = FxSmartCalendar.DefaultNames.FnSmartCalendarState.Name;
                    sigObj.Description = FxSmartCalendar.DefaultNames.FnSmartCalendarState.Description;
                    break;
                // Custom1 mirrors Main as a digital signal and differs only in index 03 and its
                // name keys.
                case ObjectTypes.ObjEnum.FnSmartCalendarCustom1:
                    sigObj.sigProp.SignalVarIndex = "03";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSmartCalendar.DefaultNames.FnSmartCalendarCustom1.Name;
                    sigObj.Description = FxSmartCalendar.DefaultNames.FnSmartCalendarCustom1.Description;
                    break;
            }

            rv.AddToFunctionSignalObject(sigObj);
            // This assignment follows AddToFunctionSignalObject, so rv sees it only through the
            // reference that call keeps. All three kinds use the same name, and indices 01 to 03
            // tell them apart.
            sigObj.sigProp.SignalVarName = "FxSmartCalendar";
            return rv;
        }
        #endregion
    }
}
