/*
 * Empty serializable class with no fields, so it serializes without content.
 */
using System;

namespace FENTATIA.Model.Management.CarParkLlpManager.SerializzationElements
{
    [Serializable]
    public class SerializableRadioTable
    {
    }
}
