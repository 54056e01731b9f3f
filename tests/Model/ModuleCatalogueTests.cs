using System.Linq;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using Xunit;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The object-type catalogue gives the module classes the entries they name: a root with the
    /// part number the factories know it by, and signals whose builder, index and identity come
    /// from the member's name.
    /// </summary>
    public class ModuleCatalogueTests
    {
        private static ObjectTypeInfo Entry(ObjEnum obj)
        {
            ObjectTypeManager.Instance.Init();
            return Assert.IsType<ObjectTypeInfo>(ObjectTypeManager.Instance.GetObjectTypeInfo((int)obj));
        }

        [Fact]
        public void ModuleRootsCarryThePartNumberTheFactoriesBuildFrom()
        {
            var input = Entry(ObjEnum.SH2INDI424);
            Assert.True(input.IsModule);
            Assert.Equal(("SH2INDI424", "Smart-Dupline"), (input.PartNumber, input.Tag1));
            // The name drops the part number's underscores: PartNumbersString writes them back.
            Assert.Equal("BEW_LS1_U", Entry(ObjEnum.BEWLS1U).PartNumber);
            Assert.True(Entry(ObjEnum.SH2MCG24).IsSubmaster);
            // Roots no tag names take their own builders or the factory's part number.
            Assert.Equal("RS485COM1MASTER", Entry(ObjEnum.DCTMASTERRS485A).PartNumber);
            Assert.Equal("Dali2Gear", Entry(ObjEnum.GwDali2Gear).PartNumber);
        }

        [Fact]
        public void ModuleSignalsTakeBuilderIndexAndIdentityFromTheirNames()
        {
            var counter = Entry(ObjEnum.SH2INDI424CounterSwitchPushButtonIn2);
            Assert.Equal(ObjEnum.SH2INDI424, counter.ProviderObj);
            Assert.Equal(("In2", 2), (counter.Identity, counter.Ordinal));
            Assert.Equal(new[] { "Counter", "Switch", "Push" }, counter.ObjecModes.Select(m => m.sigProp.SignalVarName));
            Assert.All(counter.ObjecModes, m => Assert.Equal("02", m.sigProp.SignalVarIndex));

            var relay = Entry(ObjEnum.SH2RE16A4DigOutReleOut3);
            Assert.Equal(("Out3", "Rel", "03"), (relay.Identity, relay.ObjecModes[0].sigProp.SignalVarName, relay.ObjecModes[0].sigProp.SignalVarIndex));

            // The range is in the name; the analogue inputs count apart from the push buttons.
            var temperature = Entry(ObjEnum.SHE5XWLS4WFTTemperatureRangeT_40_80).ObjecModes.Single().sigProp;
            Assert.Equal((-40.0, 80.0), (temperature.ValueMin, temperature.ValueMax));
            Assert.Equal("AIn1", Entry(ObjEnum.SHE5XWLS4WFTTemperatureRangeT_40_80).Identity);

            // The status signal is the module's diagnostic bits, labelled for its kind.
            Assert.Equal(4, Entry(ObjEnum.SH2INDI424Status).ObjecModes.Single().sigProp.BitLabels.Count);
            Assert.Equal(12, Entry(ObjEnum.SH2MCG24Status).ObjecModes.Single().sigProp.BitLabels.Count);
            // A Dct metering member is one phase of the ObjDct builder named in it.
            var energy = Entry(ObjEnum.SH2EM16A230DctkWhl1Def).ObjecModes.Single().sigProp;
            Assert.Equal(("kWh", "L1"), (energy.SignalVarName, energy.SignalVarType));
        }
    }
}
