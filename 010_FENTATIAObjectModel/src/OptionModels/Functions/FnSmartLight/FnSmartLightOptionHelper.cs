using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CorridorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.EnergySave;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.OutdoorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomOccupancy;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Sequence;
using Generic = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Helpers of the smart light options.
    /// </summary>
    public static class FnSmartLightOptionHelper
    {
        /// <summary>
        /// Fills the option manager with the options of a smart light function (v2), under the
        /// names the function reads them by. Each option takes a new id, in this order.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            IList<FunctionOptionBase> lstOption = new List<FunctionOptionBase>()
            {
                new SmartLightStatus(uidHlp.GetNewId(), fxId, "Status", Generic.Status),
                FunctionOptionHelper.GetOptionInt("Printf", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer, string.Empty, Generic.LogEnable),
                FunctionOptionHelper.GetOptionString("Icon", fxId, uidHlp, "SmartLight0", Generic.Icon),
                FunctionOptionHelper.GetOptionString("UserNote", fxId, uidHlp, string.Empty, Generic.UserNote),
                new SmartLightAction(uidHlp.GetNewId(), fxId, "Action", Generic.Action),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimple", Keys.ActionSimple.Title),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleBasicSupport", Keys.ActionSimple.ActionBasicCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleDigitalAutomationSupport", Keys.ActionSimple.ActionDigitalAutomationCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleDisableSupport", Keys.ActionSimple.ActionDisableCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleSetSupport", Keys.ActionSimple.ActionSetCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleConstantModeSupport", Keys.ActionSimple.ActionConstantMode),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleTcModeSupport", Keys.ActionSimple.ActionTcMode),
                FunctionOptionHelper.GetOptionInt("WorkMode", fxId, uidHlp, 0, 0xFFFF, (int)SmartLightEnum.CfgFlagEnum.None, FormatEnum.Hexadecimal, string.Empty, Generic.Flags),
                new ModuleInfo(uidHlp.GetNewId(), fxId, "ModuleInfo", Keys.ModuleInfo),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S0", Keys.Scene.Title, 0, 0),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S2", Keys.Scene.Title),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S3", Keys.Scene.Title, 75, 375),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S4", Keys.Scene.Title, 50, 250),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S5", Keys.Scene.Title, 25, 125),
                new SmartLightEnergySave(uidHlp.GetNewId(), fxId, "EnergySave", Keys.EnergySave.Title),
                new SmartLightEnergySaveStatus(uidHlp.GetNewId(), fxId, "EnergySaveStatus", Keys.EnergySave.Title),
                new SmartLightOccupancy(uidHlp.GetNewId(), fxId, "RoomOccupancy", Keys.Occupancy.Title),
                new SmartLightRoomOccupancyStatus(uidHlp.GetNewId(), fxId, "RoomOccupancyStatus", Keys.Occupancy.Title),
                new SmartLightOutdoorLight(uidHlp.GetNewId(), fxId, "OutdoorLight", Keys.OutdoorLight.Title),
                new SmartLightOutdoorLightStatus(uidHlp.GetNewId(), fxId, "OutdoorLightStatus", Keys.OutdoorLight.Title),
                new SmartLightRoomLight(uidHlp.GetNewId(), fxId, "RoomLight", Keys.RoomLight.Title),
                new SmartLightRoomLightStatus(uidHlp.GetNewId(), fxId, "RoomLightStatus", Keys.RoomLight.Title),
                new SmartLightCorridorLight(uidHlp.GetNewId(), fxId, "CorridorLight", Keys.CorridorLight.Title),
                new SmartLightSequence(uidHlp.GetNewId(), fxId, true, "SequenceA", Keys.Sequence.TitleA),
                new SmartLightSequenceStatus(uidHlp.GetNewId(), fxId, "SequenceAStatus", Keys.Sequence.TitleA),
                new SmartLightSequence(uidHlp.GetNewId(), fxId, true, "SequenceB", Keys.Sequence.TitleB),
                new SmartLightSequenceStatus(uidHlp.GetNewId(), fxId, "SequenceBStatus", Keys.Sequence.TitleB),
                new CtrlLux.CtrlLux(uidHlp.GetNewId(), fxId, "CtrlLux", Keys.CtrlLux.Title),
                new CtrlLux.CtrlLuxCal(uidHlp.GetNewId(), fxId, "CtrlLuxCal", Keys.CtrlLux.Calibration),
                new CtrlLux.CtrlLuxStatus(uidHlp.GetNewId(), fxId, "CtrlLuxStatus", Keys.CtrlLux.Title),
                new TableTc.TableTc(uidHlp.GetNewId(), fxId, "TableTc", Keys.TableTc.Title),
                new TableTc.TableTcStatus(uidHlp.GetNewId(), fxId, "TableTcStatus", Keys.TableTc.Title),
                FunctionOptionHelper.GetOptionInt("TimerRefresh", fxId, uidHlp, 0, 86399, 0, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.TimerRefresh),
                FunctionOptionHelper.GetOptionInt("TimerDisable", fxId, uidHlp, 0, 86399, 3600, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.TimerDisable),
                FunctionOptionHelper.GetOptionInt("CustomOptions", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
                new RtcActivities(uidHlp.GetNewId(), fxId, "RtcLocal", Generic.RtcActivities),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalCommands"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalOutputs"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalFeedbacks"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalRoomLight"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalOutdoorLight"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalRoomOccupancy"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalPowerSupply"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalCorridorLight"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalGlassDimmer"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalTableTc"),
            };

            foreach (FunctionOptionBase item in lstOption)
            {
                optionManager.Add(item);
                item.OptionManager = optionManager;
            }
        }

        /// <summary>
        /// Json of a smart light action in the form of a smart light action command (level, tc,
        /// option, enable, type). A live action runs at once and belongs to no stored parameter, so
        /// it leaves out the parameter id.
        /// </summary>
        public static string GetAsSerializedObject(SmartLightActionData data, bool isForLiveData = false)
        {
            var cmd = new SmartLightActionCommandForSerialization(-1, data.Level, data.Colour, (int)data.Option,
                (int)data.Enable, (int)data.ActionType);

            if (!isForLiveData)
                return JsonConvert.SerializeObject(cmd);

            var jo = Newtonsoft.Json.Linq.JObject.FromObject(cmd);
            jo.Remove("uniqueId");
            return jo.ToString(Formatting.None);
        }
    }
}
