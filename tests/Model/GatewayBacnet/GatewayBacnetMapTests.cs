using System.Collections.Generic;
using FENTATIA.Model.GatewayBacnet;
using Xunit;

namespace FENTATIA.Tests.Model.GatewayBacnet
{
    /// <summary>
    /// What the BACnet gateway's panel and report read off the map: the group a published object
    /// is listed under, and the designator of the type an object is published as.
    /// </summary>
    public class GatewayBacnetMapTests
    {
        [Fact]
        public void ObjectIsListedUnderTheGroupThatHoldsItNestedGroupsIncluded()
        {
            var inner = new BacnetInfoGroup { Name = "Setpoints", Objects = new List<BacnetInfoObject> { new BacnetInfoObject { Id = 7 } } };
            var outer = new BacnetInfoGroup { Name = "Zone", Groups = new List<BacnetInfoGroup> { inner } };
            var prov = new BacnetInfoProvider { Name = "Thermostat", Objects = new List<BacnetInfoObject> { new BacnetInfoObject { Id = 3 } }, Groups = new List<BacnetInfoGroup> { outer } };
            var gw = FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;

            Assert.Equal("Setpoints", gw.FindGroupNameByObjId(prov, 7));
            Assert.Equal("Thermostat", gw.FindGroupNameByObjId(prov, 3));
            Assert.Equal("", gw.FindGroupNameByObjId(prov, 99));
        }

        [Fact]
        public void GatewayKindsShowTheDesignatorOfTheTypeTheyArePublishedAs()
        {
            Assert.Equal("AV", BacEnum.GetObjectTypeString(BacEnum.Obj.AovMem));
            Assert.Equal("BSV", BacEnum.GetObjectTypeString(BacEnum.Obj.BinaryValue32));
            Assert.Equal("MI", BacEnum.GetObjectTypeString(BacEnum.Obj.MsiInput));
            Assert.Equal("USER", BacEnum.GetObjectTypeString(BacEnum.Obj.USERTYPE));
        }
    }
}
