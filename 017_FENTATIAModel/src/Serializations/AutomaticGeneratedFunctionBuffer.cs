/*
 * Declares an internal class that has only an empty public constructor and no fields or methods,
 * so creating one has no effect.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Master;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.Remote;

namespace FENTATIA.Model.Serializations
{
    internal class AutomaticGeneratedFunctionBuffer
    {
        public AutomaticGeneratedFunctionBuffer()
        {
        }
    }
}
