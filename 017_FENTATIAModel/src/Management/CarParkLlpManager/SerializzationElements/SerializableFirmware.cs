/*
 * Plain data record carrying a firmware revision string, an Eeprom string and a change flag.
 */
using System;

namespace FENTATIA.Model.Management.CarParkLlpManager.SerializzationElements
{
    [Serializable]
    public class SerializableFirmware
    {
        public string FwRevision;
        public string Eeprom;
        public bool IsChanged;
    }
}
