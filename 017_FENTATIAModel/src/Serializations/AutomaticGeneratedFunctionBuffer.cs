using FENTATIA.Model.Attiva.InstallationXml;
using FENTATIA.Model.Bacnet.Manager;
using FENTATIA.Model.Bacnet.Object.Device;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Coral.Base;
using FENTATIA.Model.Core.Modules.Dali.Dale;
using FENTATIA.Model.Core.Modules.Dali.MasterInterface;
using FENTATIA.Model.Core.Modules.Dali.Physic.IO.AnalogInputs;
using FENTATIA.Model.Core.Modules.Dmx;
using FENTATIA.Model.Core.Modules.Dupline.Base;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Core.Modules.Logical;
using FENTATIA.Model.Core.Modules.WL;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Dali.Dole;
using FENTATIA.Model.Management.Dali.Physical;
using FENTATIA.Model.Management.Modbus.Master;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.Model.Management.Modbus.Master.DeviceDrivers;
using FENTATIA.Model.Management.Modbus.Master.ModbusComponents.Signals;
using FENTATIA.Model.Primitive;
using FENTATIA.Model.Storage;
using FENTATIA.Remote;
using UWP.Serialization;

namespace FENTATIA.Model.Serializations
{
    /// <summary>
    /// Holds no state and no members beyond its constructor; creating one has no effect.
    /// </summary>
    internal class AutomaticGeneratedFunctionBuffer
    {
        public AutomaticGeneratedFunctionBuffer()
        {
        }
    }
}
