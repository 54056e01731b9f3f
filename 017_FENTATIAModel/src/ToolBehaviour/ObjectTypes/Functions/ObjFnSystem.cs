/*
 * Builds the default descriptors for the system function. Get returns the function entry.
 * GetSignal fills in a signal only for FnSystemDiagBits, which gets diagnostic-bit settings and
 * bit labels from ObjSigBits; any other objType gets a sigObj with just SigClass 4.
 */
using FENTATIA.Remote;
using FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Localization.Keys;
using FxSystem = FENTATIA.Localization.Keys.Function.System;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnSystem
    {
        #region GetFx

        /// <summary>
        /// Retorna o objeto com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            // Only the flag, the "FxSystem" part number and the localized name and description are
            // set here.
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxSystem",
                DefaultName = FxSystem.DefaultNames.Name,
                Description = FxSystem.DefaultNames.Description,
            };
        }

        #endregion

        #region GetFxSignal

        /// <summary>
        /// Retorna o objeto do signal com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            var rv = new ObjectTypeInfo(objType, ordinal);
            rv.IsSignalFunction = true;
            rv.ProviderObj = ObjectTypes.ObjEnum.FnSystem;
            var sigObj = new ObjectSignalInfo();
            sigObj.sigProp.SigClass = 4;

            // This is the only objType this method configures. Any other value skips this block,
            // yet sigObj is still attached to rv.
            if(objType == ObjectTypes.ObjEnum.FnSystemDiagBits)
            {
                sigObj.sigProp.SignalVarIndex = "01";
                sigObj.sigProp.TypeFlag = ObjectTypes.DefaultDiagBits;
                sigObj.sigProp.Modality = "InDigitalDiag";
                // Unlike the other function builders, this one sets the variable name inside the
                // branch and before the add call, and uses "Bits" rather than the part number
                // string.
                sigObj.sigProp.SignalVarName = "Bits";
                // Both bounds are set to 0 for the diagnostic-bits signal.
                sigObj.sigProp.ValueMax = 0;
                sigObj.sigProp.ValueMin = 0;
                sigObj.DefaultName = FxSystem.DefaultNames.SigDiag.Name;
                sigObj.Description = FxSystem.DefaultNames.SigDiag.Description;
                // Bit labels are applied after the names, through ObjSigBits with the FxSystem
                // entry of its BitsEnum.
                ObjSigBits.SetBitLabels(sigObj, ObjSigBits.BitsEnum.FxSystem);
            }

            // No SignalVarName is written after this call. Only the DiagBits branch gives sigObj a
            // name.
            rv.AddToFunctionSignalObject(sigObj);

            return rv;
        }
        #endregion
    }
}
