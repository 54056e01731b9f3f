using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Maps, labels, default links and the command text of the smart light.
    /// </summary>
    public static partial class SmartLightEnum
    {
        private static string Label(IDictionary<int, string> map, int value)
        {
            return map.TryGetValue(value, out string label) ? label : value.ToString();
        }

        #region States and flags

        public static IDictionary<int, string> GetStates() => Map<StateEnum>(LabelsState());
        public static IDictionary<int, string> GetStateList() => GetStates();
        public static string GetStateString(int state) => Label(GetStates(), state);

        public static IDictionary<int, string> GetMapFlag() => Map<FlagEnum>(LabelsFlag());
        public static IDictionary<int, string> GetMapFlagDis() => Map<FlagDisEnum>(LabelsFlagDis());
        public static string GetFlagString(int flag) => Label(GetMapFlag(), flag);
        public static string GetFlagDisString(int flag) => Label(GetMapFlagDis(), flag);

        public static IDictionary<int, string> GetStateEnergySaveMap() => Map<StateEnergySaveEnum>(LabelsStateEnergySave());
        public static IDictionary<int, string> GetStateOccupancyMap() => Map<StateOccupancyEnum>(LabelsStateOccupancy());
        public static IDictionary<int, string> GetStateCompMap() => Map<StateCompEnum>(LabelsStateComp());
        public static IDictionary<int, string> GetStateCtrlLuxMap() => Map<StateCtrlLuxEnum>(LabelsStateCtrlLux());
        public static IDictionary<int, string> GetStateTableTcMap() => Map<StateTableTcEnum>(LabelsStateTableTc());
        public static IDictionary<int, string> GetStateSequenceMap() => Map<StateSequenceEnum>(LabelsStateSequence());

        public static string GetStateEnergySaveString(int state) => Label(GetStateEnergySaveMap(), state);
        public static string GetStateOccupancyString(int state) => Label(GetStateOccupancyMap(), state);
        public static string GetStateCompString(int state) => Label(GetStateCompMap(), state);
        public static string GetStateCtrlLuxString(int state) => Label(GetStateCtrlLuxMap(), state);
        public static string GetStateTableTcString(int state) => Label(GetStateTableTcMap(), state);
        public static string GetStateSequenceString(int state) => Label(GetStateSequenceMap(), state);

        /// <summary>
        /// The function kind the configuration flags give: none until the output is either on/off
        /// or dimmer (the flags carry at least one feature bit besides the on/off one).
        /// </summary>
        public static FunctionEnum GetFunctionEnum(int flags)
        {
            if (flags == 0)
                return FunctionEnum.NoFunction;
            return ((CfgFlagEnum)flags).HasFlag(CfgFlagEnum.F01OnOff) ? FunctionEnum.OnOff : FunctionEnum.Dimmer;
        }

        /// <summary>
        /// The custom signal is built from the status flags the user picks.
        /// </summary>
        public static IDictionary<int, string> GetCustomStateList() => GetMapFlag();

        /// <summary>
        /// A live status whose flags hold a forced on, off or value.
        /// </summary>
        public static bool IsForced(int flags)
        {
            return ((FlagEnum)flags & (FlagEnum.ForceOn | FlagEnum.ForceOff | FlagEnum.ForceValue)) != 0;
        }

        #endregion

        #region Work and colour temperature modes

        /// <summary>
        /// The bits the work mode owns: output kind, constant light control and zones.
        /// </summary>
        private const CfgFlagEnum WorkModeBits = CfgFlagEnum.F01OnOff | CfgFlagEnum.F02LevelConstant | CfgFlagEnum.F04Secondaries
                                                 | CfgFlagEnum.F06Constant | CfgFlagEnum.F07Constant1 | CfgFlagEnum.F08Constant2;

        /// <summary>
        /// Work mode i has the flags of entry i: on/off, dimmer, dimmer with 2 or 3 zones,
        /// constant light, constant light with 2 or 3 zones.
        /// </summary>
        private static readonly CfgFlagEnum[] WorkModeFlags =
        {
            CfgFlagEnum.F01OnOff,
            CfgFlagEnum.F02LevelConstant,
            CfgFlagEnum.F02LevelConstant | CfgFlagEnum.F04Secondaries | CfgFlagEnum.F07Constant1,
            CfgFlagEnum.F02LevelConstant | CfgFlagEnum.F04Secondaries | CfgFlagEnum.F07Constant1 | CfgFlagEnum.F08Constant2,
            CfgFlagEnum.F02LevelConstant | CfgFlagEnum.F06Constant,
            CfgFlagEnum.F02LevelConstant | CfgFlagEnum.F06Constant | CfgFlagEnum.F04Secondaries | CfgFlagEnum.F07Constant1,
            CfgFlagEnum.F02LevelConstant | CfgFlagEnum.F06Constant | CfgFlagEnum.F04Secondaries | CfgFlagEnum.F07Constant1 | CfgFlagEnum.F08Constant2,
        };

        public static IDictionary<int, string> GetWorkModeMap() => new Dictionary<int, string>
        {
            { 0, Keys.WorkMode.M00OnOff },
            { 1, Keys.WorkMode.M01Dimmer },
            { 2, Keys.WorkMode.M02Dimmer2Zones },
            { 3, Keys.WorkMode.M03Dimmer3Zones },
            { 4, Keys.WorkMode.M04Constant },
            { 5, Keys.WorkMode.M05Constant2Zones },
            { 6, Keys.WorkMode.M06Constant3Zones },
        };

        /// <summary>
        /// The work mode whose bits the flags carry; the dimmer where none matches.
        /// </summary>
        public static int GetWorkModeByFlags(CfgFlagEnum flags)
        {
            int mode = Array.IndexOf(WorkModeFlags, flags & WorkModeBits);
            return mode < 0 ? 1 : mode;
        }

        /// <summary>
        /// The flags with the work mode's bits replaced by those of the mode; the other bits stay.
        /// </summary>
        public static CfgFlagEnum GetFlagsFromWorkMode(CfgFlagEnum flags, int workMode)
        {
            if (workMode < 0 || workMode >= WorkModeFlags.Length)
                return flags;
            return (flags & ~WorkModeBits) | WorkModeFlags[workMode];
        }

        private const CfgFlagEnum TemperatureModeBits = CfgFlagEnum.F03Tc | CfgFlagEnum.F18TcLocalTable | CfgFlagEnum.F19TcConstant;

        /// <summary>
        /// Colour temperature mode i has the flags of entry i: none, local table, external table
        /// (the table's signals are linked), one constant value.
        /// </summary>
        private static readonly CfgFlagEnum[] TemperatureModeFlags =
        {
            CfgFlagEnum.None,
            CfgFlagEnum.F03Tc | CfgFlagEnum.F18TcLocalTable,
            CfgFlagEnum.F03Tc,
            CfgFlagEnum.F03Tc | CfgFlagEnum.F19TcConstant,
        };

        public static IDictionary<int, string> GetTemperatureModeMap() => new Dictionary<int, string>
        {
            { 0, Keys.TemperatureMode.M00None },
            { 1, Keys.TemperatureMode.M01LocalTable },
            { 2, Keys.TemperatureMode.M02ExternalTable },
            { 3, Keys.TemperatureMode.M03Constant },
        };

        public static int GetTemperatureModeByFlags(CfgFlagEnum flags)
        {
            int mode = Array.IndexOf(TemperatureModeFlags, flags & TemperatureModeBits);
            return mode < 0 ? 0 : mode;
        }

        public static CfgFlagEnum GetFlagsFromTemperatureMode(CfgFlagEnum flags, int temperatureMode)
        {
            if (temperatureMode < 0 || temperatureMode >= TemperatureModeFlags.Length)
                return flags;
            return (flags & ~TemperatureModeBits) | TemperatureModeFlags[temperatureMode];
        }

        #endregion

        #region Actions

        /// <summary>
        /// Basic commands the configuration allows: an on/off light has no delta and no forced
        /// value.
        /// </summary>
        public static IDictionary<int, string> GetActionBasicMap(int flags)
        {
            var map = Map<ActionBasicEnum>(LabelsActionBasic());
            if (((CfgFlagEnum)flags).HasFlag(CfgFlagEnum.F01OnOff))
            {
                map.Remove((int)ActionBasicEnum.A04Delta);
                map.Remove((int)ActionBasicEnum.A11ForceValOn);
                map.Remove((int)ActionBasicEnum.A12ForceValOff);
                map.Remove((int)ActionBasicEnum.A13ForceValToggle);
            }
            return map;
        }

        public static IDictionary<int, string> GetActionSceneMap() => Map<SceneEnum>(LabelsScene());
        public static IDictionary<int, string> GetActionSimpleSetMap() => Map<SetCmdEnum>(LabelsSetCmd());
        public static IDictionary<int, string> GetDigitalCmdMap() => Map<DigitalCmdEnum>(LabelsDigitalCmd());
        public static IDictionary<int, string> GetDisableCommandMap() => Map<DisableCmdEnum>(LabelsDisableCmd());
        public static IDictionary<int, string> GetDisableFlagsMap() => Map<DisableFlagsEnum>(LabelsDisableFlags());
        public static IDictionary<int, string> GetModeCtrlMap() => Map<ModeCtrlEnum>(LabelsModeCtrl());
        public static IDictionary<int, string> GetModeTcMap() => Map<ModeTcEnum>(LabelsModeTc());
        public static IDictionary<int, string> GetAdjModeMap() => Map<AdjModeEnum>(LabelsAdjMode());

        /// <summary>
        /// Adjustment targets: the zones exist only with secondary outputs.
        /// </summary>
        public static IDictionary<int, string> GetAdjTargetMap(int flags)
        {
            var map = Map<AdjTargetEnum>(LabelsAdjTarget());
            if (!((CfgFlagEnum)flags).HasFlag(CfgFlagEnum.F04Secondaries))
                return map.Where(m => m.Key <= (int)AdjTargetEnum.TargetMainGroupActionLastChange).ToDictionary(m => m.Key, m => m.Value);
            return map;
        }

        /// <summary>
        /// Web commands of the basic actions, in the order of ActionBasicEnum (entry i is action
        /// i + 1).
        /// </summary>
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "On|{\"s\": <scene>, \"e\": <true or false>}", "Off", "Toggle|{\"s\": <scene>, \"e\": <true or false>}",
                "ChangeOutput|{\"le\": <level>, \"lu\": <lux>, \"tc\": <tc>}",
                "ForceOnOn", "ForceOnOff", "ForceOnToggle", "ForceOffOn", "ForceOffOff", "ForceOffToggle",
                "ForceValOn", "ForceValOff", "ForceValToggle"
            };
        }

        /// <summary>
        /// Text of a smart light command: its basic action, with the scene it switches on to.
        /// </summary>
        public static string GetCommandText(BaseAction act, int workMode)
        {
            if (act is not ActionSmartLight cmd || cmd.ActionBasic <= 0)
                return string.Empty;
            string text = Label(GetActionBasicMap(workMode), cmd.ActionBasic);
            if (GetValidActionScene((CfgFlagEnum)workMode, cmd.ActionBasic))
                text += " " + Label(GetActionSceneMap(), cmd.ActionScene);
            return text;
        }

        #endregion

        #region Links

        public static BaseLink GeDefaultLinkCommandPush(int workMode)
        {
            return new LinkPush
            {
                Inverted = false,
                Rising = new ActionSmartLight(),
                Click = new ActionSmartLight { ActionBasic = (int)ActionBasicEnum.A03Toggle },
                Long = new ActionSmartLight(),
                VeryLong = new ActionSmartLight(),
            };
        }

        public static BaseLink GeDefaultLinkCommandSwitch(int workMode)
        {
            return new LinkSwitch
            {
                Inverted = false,
                Rising = new ActionSmartLight { ActionBasic = (int)ActionBasicEnum.A01On },
                Falling = new ActionSmartLight { ActionBasic = (int)ActionBasicEnum.A02Off },
            };
        }

        public static BaseLink GeDefaultLinkCommandValue(int workMode)
        {
            return new LinkValue
            {
                Rising = new ActionSmartLight { ActionBasic = (int)ActionBasicEnum.A01On },
                Falling = new ActionSmartLight { ActionBasic = (int)ActionBasicEnum.A02Off },
            };
        }

        /// <summary>
        /// The one default feedback shows the light on.
        /// </summary>
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            return new List<FeedbackItem> { new FeedbackItem((int)FlagEnum.On, 3) };
        }

        #endregion
    }
}
