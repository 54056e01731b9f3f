using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class SmartLightOptionsTests
    {
        private class Ids : IIdHelper
        {
            private int _next = 100;
            public int GetNewId(bool? temp = false) => _next++;
        }

        private class Options : IOptionManager
        {
            public readonly List<OptionBase> All = new List<OptionBase>();
            public void Add(OptionBase opt) => All.Add(opt);
            public OptionBase Get(int parameterId) => All.FirstOrDefault(o => (o.GetManagedAsset("ParameterId") as AssetInt)?.Value == parameterId);
        }

        private static T Option<T>(Options options, string sysName) where T : FunctionOptionBase
            => options.All.OfType<T>().Single(o => o.Identifier.SystemName == sysName);

        [Fact]
        public void StatusesOfTheFunctionReadTheControllersLiveJson()
        {
            var options = new Options();
            FnSmartLightOptionHelper.SetupOptions(7, new Ids(), options);

            var room = Option<SmartLightRoomLightStatus>(options, "RoomLightStatus");
            room.UpdateFromSerializedObject("{\"s\":2,\"don\":30,\"l\":412,\"li\":true}");
            Assert.Equal((2, 30, 412, true), (room.State.CurrentValue, room.DelayOnLive.CurrentValue, room.Lux.CurrentValue, room.LuxInv.CurrentValue));
            // A key the Json lacks leaves its asset as it was.
            Assert.Equal(0, room.DelayOffLive.CurrentValue);

            var lux = Option<CtrlLuxStatus>(options, "CtrlLuxStatus");
            lux.UpdateFromSerializedObject("{\"lt\":500,\"le\":480,\"lc\":63,\"l1\":40}");
            Assert.Equal((500, 480, 63, 40), (lux.LuxTarget.CurrentValue, lux.LuxEstimated.CurrentValue, lux.Level.CurrentValue, lux.Level1.CurrentValue));
        }

        [Fact]
        public void SettingsAndCommandsTravelToTheControllerAndBack()
        {
            var options = new Options();
            FnSmartLightOptionHelper.SetupOptions(7, new Ids(), options);

            var room = Option<SmartLightRoomLight>(options, "RoomLight");
            room.SpOn.Value = 150;
            room.ActionOn.Cmd.ActionBasic = (int)SmartLightEnum.ActionBasicEnum.A01On;
            room.ActionOn.Cmd.ActionScene = 3;
            string json = room.GetSerializedObject();

            var jo = JObject.Parse(json);
            Assert.Equal(150, (int)jo["son"]);
            Assert.Equal(3, (int)jo["aon"]["asc"]);

            var read = new SmartLightRoomLight(1, 7, "RoomLight", null);
            read.UpdateFromSerializedObject(json);
            read.SpOn.LiveDataStore();
            Assert.Equal(150, read.SpOn.Value);
            Assert.Equal(3, read.ActionOn.Cmd.ActionScene);

            // The command option sends the smart light command flat, as the function reads it back.
            var action = Option<SmartLightAction>(options, "Action");
            action.Action.Cmd.ActionBasic = (int)SmartLightEnum.ActionBasicEnum.A02Off;
            var sent = JsonConvert.DeserializeObject<FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight>(action.GetSerializedObject());
            Assert.Equal(2, sent.ActionBasic);
        }

        [Fact]
        public void AnOnOffLightOffersNoDeltaCommand()
        {
            var onOff = SmartLightEnum.GetActionBasicMap((int)SmartLightEnum.CfgFlagEnum.F01OnOff);
            var dimmer = SmartLightEnum.GetActionBasicMap((int)SmartLightEnum.CfgFlagEnum.F06Constant);

            Assert.DoesNotContain((int)SmartLightEnum.ActionBasicEnum.A04Delta, onOff.Keys);
            Assert.Contains((int)SmartLightEnum.ActionBasicEnum.A04Delta, dimmer.Keys);
            Assert.Equal(SmartLightEnum.FunctionEnum.NoFunction, SmartLightEnum.GetFunctionEnum(0));
            Assert.Equal(SmartLightEnum.FunctionEnum.OnOff, SmartLightEnum.GetFunctionEnum((int)SmartLightEnum.CfgFlagEnum.F01OnOff));
        }
    }
}
