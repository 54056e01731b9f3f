using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers;
using FENTATIA.Model.Templates;
using Xunit;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The BACnet map built for a module: each signal gets its number in the map and the object
    /// type of its direction (inputs read-only, outputs commandable). The manager that publishes the
    /// maps needs WPF, so the map is set up on its own and its object list read directly.
    /// </summary>
    [Collection("EventService")]
    public class BacnetMapTests
    {
        [Theory]
        [InlineData("BDB_INCON8", SignalDirections.Input, 7, 7, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT)]
        [InlineData("BEW_LS4", SignalDirections.Output, 0, 4, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT)]
        [InlineData("SHG503WLS6", SignalDirections.Output, 3, 10, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT)]
        [InlineData("SHDWRE16AE230", SignalDirections.Output, 0, 0, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT)]
        public void ModuleSignalGetsItsNumberAndTheObjectTypeOfItsDirection(string partNumber, SignalDirections direction, int index, int ordinal, BACNET_OBJECT_TYPE type)
        {
            var installation = InstallationTests.StartedInstallation();
            var module = FactoryMain.GetModule(new InstanceParameter(partNumber, string.Empty, installation.RootLocation));
            installation.Insert(module);
            try
            {
                var map = MapTemplateFactory.GetTemplate((AbstractElement)module);
                map.SetupMap();
                var objects = (IList<MappedObject>)typeof(MapTemplate)
                    .GetMethod("GetObjectList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(map, null);
                var signal = module.ProvidedSignals[direction][index];

                var mapped = objects.Single(o => o.UId == signal.UId.ToString());
                Assert.Equal((ordinal, type), (mapped.Ordinal, mapped.ObjectType));
                Assert.Single(objects, o => o.Ordinal == ordinal && o.ObjectType == type);
            }
            finally
            {
                installation.Delete(module);
            }
        }
    }
}
