/*
 * LoRa import contract: reset, import a file, list devices, map a variable key to an object type,
 * and set a signal's label unit and resolution from a LoRa variable.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Lora
{
    interface ILoraManager
    {
        void Reset();
        void FileImport(string file);

        IList<LoraDevice> GetDevices();

        ObjectTypes.ObjEnum GetObjEnumFromLoraVarKey(string varKey);
        void SetLabelUnitAndResolution(LoraVariable lora, ISignal iSig, ObjectTypes.ObjEnum obj);
    }
}
