/*
 * Builds the default descriptors for the sequence function. Get returns the function-level
 * ObjectTypeInfo. GetSignal returns one ObjectTypeInfo per signal kind: it creates rv from objType
 * and ordinal and marks it as a signal owned by FnSequence. It then fills a new ObjectSignalInfo
 * according to objType, attaches it with AddToFunctionSignalObject, and writes the shared variable
 * name last. Nothing is cached, so each call allocates new objects.
 */
using FENTATIA.Remote;

using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Localization.Keys;
using FxSequence = FENTATIA.Localization.Keys.Function.Sequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnSequence
    {
        #region GetFx

        /// <summary>
        /// Retorna o objeto com valores padrão, configurado para essa função.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            // Function-level entry: only the flag, the part number string and the localized name
            // and description are set, and every other property keeps the ObjectTypeInfo default.
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxSequence",
                DefaultName = FxSequence.DefaultNames.Name,
                Description = FxSequence.DefaultNames.Description,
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
            // ProviderObj is fixed to FnSequence for every signal kind, so all four signals point
            // back to the same function type whatever objType is.
            rv.ProviderObj = ObjectTypes.ObjEnum.FnSequence;

            var sigObj = new ObjectSignalInfo();
            // SigClass 4 is set before the switch, so it applies to every objType, including one
            // that matches no case.
            sigObj.sigProp.SigClass = 4;

            // An objType outside these four cases matches nothing. sigObj is then still added with
            // only SigClass and, later, SignalVarName set.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnSequenceMain:
                    sigObj.sigProp.SignalVarIndex = "01";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSequence.DefaultNames.FnSequenceMain.Name;
                    sigObj.Description = FxSequence.DefaultNames.FnSequenceMain.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSequenceState:
                    sigObj.sigProp.SignalVarIndex = "02";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    // The state range runs from 1 to 8, and its labels come from
                    // SequenceEnum.GetMapState.
                    sigObj.sigProp.ValueMin = 1;
                    sigObj.sigProp.ValueMax = 8;
                    sigObj.sigProp.Modality = "FxState";
                    sigObj.sigProp.StateLabels = SequenceEnum.GetMapState();
                    sigObj.DefaultName = FxSequence.DefaultNames.FnSequenceState.Name;
                    sigObj.Description = FxSequence.DefaultNames.FnSequenceState.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSequenceCustom1:
                    sigObj.sigProp.SignalVarIndex = "03";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    sigObj.sigProp.Modality = "FxDigital";
                    sigObj.DefaultName = FxSequence.DefaultNames.FnSequenceCustom1.Name;
                    sigObj.Description = FxSequence.DefaultNames.FnSequenceCustom1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnSequenceStep:
                    sigObj.sigProp.SignalVarIndex = "04";
                    sigObj.sigProp.TypeFlag = ObjectTypes.DefaultFxStep;
                    sigObj.sigProp.Modality = "FxAnalog";
                    // Only the upper bound, 200, is assigned for the step signal, so ValueMin
                    // keeps whatever value sigProp starts with.
                    sigObj.sigProp.ValueMax = 200;
                    sigObj.DefaultName = FxSequence.DefaultNames.FnSequenceStep.Name;
                    sigObj.Description = FxSequence.DefaultNames.FnSequenceStep.Description;
                    break;
            }

            rv.AddToFunctionSignalObject(sigObj);
            // The variable name is written after sigObj has been passed to
            // AddToFunctionSignalObject, so its effect on rv rests on that call holding sigObj
            // itself. All four kinds share this name and carry distinct SignalVarIndex values,
            // from 01 to 04.
            sigObj.sigProp.SignalVarName = "FxSequence";
            return rv;
        }
        #endregion
    }
}
