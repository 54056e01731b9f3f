/*
 * Empty serializable base that the Modbus connection classes derive from.
 */
using System;

namespace FENTATIA.Model.Management.Driver.Serialization.Connections
{
    [Serializable]
    public abstract class SerializableAbstractConnection
    {
    }
}
