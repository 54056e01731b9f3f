/*
 * Gives the temperature zone function its numeric codes, and the tables that turn those codes into
 * localization keys, choice lists and default commands. Most methods take the zone's configFlags
 * integer and test its bits through ConfigFlagsBit. The heating, cooling, set point and fan coil
 * bits decide which states, actions, set point choices and fan speeds are offered. The
 * Get...String methods look a code up in a newly built map and fall back to the number's text.
 * Action codes are bit numbers: GetMapActionReal, GetActionString and Switch all treat an Action
 * value as a mask with bit n for action n. No state is kept beyond two fixed action arrays, so the
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;
using FENTATIA.ObjectModel.OptionModels.Modules.Temdis;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    // Enumeration class for the "Temperature zone" function
    public static class TemperatureZoneEnum
    {
        /// <summary>
        /// Bits of the ConfigFlags option. Several names stand for one bit: the wizard's, the
        /// maps', the compiler's and the serializer's names.
        /// </summary>
        [Flags]
        public enum ConfigFlagsBit
        {
            /// <summary>
            /// The aliases below reuse these twenty bits, so HasFlag on any alias tests the same
            /// bit as its base name. Where several members share a value, Enum.ToString does not
            /// fix which of their names it returns. Bits above 0x80000 have no name.
            /// </summary>
            None = 0,
            ByBit0 = 0x00001,
            ByBit1 = 0x00002,
            ByBit2 = 0x00004,
            ByBit3 = 0x00008,
            Bit16Set1 = 0x00010,
            Bit32Set2 = 0x00020,
            Bit64Set3 = 0x00040,
            Bit128SetM = 0x00080,
            Bit256CoolSet1 = 0x00100,
            Bit512CoolSet2 = 0x00200,
            Bit1024CoolSet3 = 0x00400,
            Bit2048CoolSetM = 0x00800,
            ByBit12 = 0x01000,
            ByBit13 = 0x02000,
            ByBit14 = 0x04000,
            ByBit15 = 0x08000,
            ByBit16 = 0x10000,
            ByBit17 = 0x20000,
            ByBit18 = 0x40000,
            ByBit19 = 0x80000,

            // heating, cooling, both on shared outputs
            USR0AsProbeHEAT = ByBit0,
            USR0AsProbeCOOL = ByBit1,
            /// <summary>
            /// Inverted is the bit GetIsShared reads. It changes GetControlType only when both the
            /// heating and cooling bits are also set.
            /// </summary>
            Inverted = ByBit2,
            // outdoor probe
            USR1AsProbe = ByBit3,
            EnToutdoor = ByBit3,
            OutdoorProbe = ByBit3,
            // set points present
            HAVE_SP_HEATING_S1 = Bit16Set1,
            /// <summary>
            /// The heating set point bits run from 0x10 to 0x80. GetSetPointsHeating reads only S2
            /// and S3, and only ConfigureTemdisModule reads SM.
            /// </summary>
            SetPointType = Bit16Set1,
            HAVE_SP_HEATING_S2 = Bit32Set2,
            SetPointTwoType = Bit32Set2,
            HAVE_SP_HEATING_S3 = Bit64Set3,
            SetPointThreeType = Bit64Set3,
            HAVE_SP_HEATING_SM = Bit128SetM,
            SetPointFourType = Bit128SetM,
            /// <summary>
            /// The cooling set point bits run from 0x100 to 0x800, read the same way as the heating
            /// ones.
            /// </summary>
            HAVE_SP_COOLING_S1 = Bit256CoolSet1,
            SpType = Bit256CoolSet1,
            HAVE_SP_COOLING_S2 = Bit512CoolSet2,
            SpTwoType = Bit512CoolSet2,
            HAVE_SP_COOLING_S3 = Bit1024CoolSet3,
            SpThreeType = Bit1024CoolSet3,
            HAVE_SP_COOLING_SM = Bit2048CoolSetM,
            SpFourType = Bit2048CoolSetM,
            // auxiliary stage with its probe
            AUXAsProbe = ByBit12,
            MultiStageHeat = ByBit12,
            MultiStageCool = ByBit12,
            EnHeatDynSp = ByBit12,
            // fan coil
            FanCoil = ByBit13,
            /// <summary>
            /// The fan coil bit (0x2000) gates the fan speed actions in GetActionVisibility and the
            /// SpeedContr button in ConfigureTemdisModule.
            /// </summary>
            IsBasedFanCoil = ByBit13,
            HeatingFanSection = ByBit13,
            HeatProduct = ByBit13,
            CoolProduct = ByBit13,
            EnHeatAntifreeze = ByBit13,
            // antifreeze temperature used
            USE_TEMP_ANTIFREEZER = ByBit14,
            HeatingAntiFreeze = ByBit14,
            // safe mode
            HeatingSafeMode = ByBit15,
            // temperature range measured
            EnHeatRangeMes = ByBit16,
            // zone display
            AsZoneDisplayEnable = ByBit17,
            // humidity probe
            USR1AsConsensorPercent = ByBit18,
            EnHumidity = ByBit18,
            HumidityProbe = ByBit18,
            // CO2 probe
            EnableConsensorCo2 = ByBit19,
            EnCo2 = ByBit19,
            Co2Probe = ByBit19,
            // The names the main panel's zone detail reads: heating, cooling, probes and set points.
            SeHeat = ByBit0,
            SeCool = ByBit1,
            SeTOut = ByBit3,
            SeHSet1 = Bit16Set1,
            SeHSet2 = Bit32Set2,
            SeHSet3 = Bit64Set3,
            SeHSetM = Bit128SetM,
            SeCSet1 = Bit256CoolSet1,
            SeCSet2 = Bit512CoolSet2,
            SeCSet3 = Bit1024CoolSet3,
            SeCSetM = Bit2048CoolSetM,
            SeAuxH = ByBit12,
            SeFanCoilH = ByBit13,
            SeHumidity = ByBit18,
            SeCo2 = ByBit19,
        }

        // Bits of the Action value: bit n is action An
        public enum ActionEnum
        {
            /// <summary>
            /// Each value is a bit position in the Action mask: A01 is 1 &lt;&lt; 1 = 0x2, and A16
            /// is 1 &lt;&lt; 16 = 0x10000. Positions 0, 9 to 15 and above 23 carry no action.
            /// </summary>
            A01_HeatingOn = 1,
            A02_HeatingOff = 2,
            A03_HeatingSetPointSelection = 3,
            A04_HeatingSetS1 = 4,
            A05_HeatingSetS2 = 5,
            A06_HeatingSetS3 = 6,
            A07_HeatingAddOffset = 7,
            A08_HeatingFanSpeedMode = 8,
            A16_CoolingOn = 16,
            A17_CoolingOff = 17,
            A18_CoolingSetPointSelection = 18,
            A19_CoolingSetS1 = 19,
            A20_CoolingSetS2 = 20,
            A21_CoolingSetS3 = 21,
            A22_CoolingAddOffset = 22,
            A23_CoolingFanSpeedMode = 23,
        }

        // Disable command d: a single code, not a bit mask
        public enum DisableEnum
        {
            /// <summary>
            /// None (0) means no disable command. GetMapDisable leaves it out, and GetActionString
            /// adds no text for it. The other codes run from 1 to 5.
            /// </summary>
            None = 0,
            DisableOn,
            DisableOnTimeout,
            DisableOff,
            DisableToggle,
            DisableToggleTimeout,
        }

        public enum ControlTypeEnum
        {
            /// <summary>
            /// Heat is 0, so GetControlType also returns it for flags with neither the heating nor
            /// the cooling bit. ConfigureTemdisModule compares its mode argument against these
            /// values.
            /// </summary>
            Heat = 0,
            Cool,
            HeatCool,
            Shared,
        }

        public enum ControlModeEnum
        {
            OnOff = 1,
            PID = 2,
        }

        public enum SafeModeEnum
        {
            Off = 1,
            ForceOff,
            Recycle,
        }

        // State of the zone
        public enum StateEnum
        {
            /// <summary>
            /// Off starts at 1, so 0 is not a state, and GetStateString shows 0 as "0".
            /// </summary>
            Off = 1,
            Heating,
            Cooling,
            Disabled,
        }

        // State of a heating or cooling control (1 to 17)
        public enum StateControlEnum
        {
            Off = 1,
            On,
            SafeMode,
            Antifreeze,
            ProbeError,
        }

        // Set point selected; the same values select it in the set point selection command
        public enum SpStateEnum
        {
            /// <summary>
            /// Off=1, S1=2, S2=3, S3=4, SM=5. ActivateSetReal relies on this order when it keeps
            /// the keys up to S1 plus the number of further set points.
            /// </summary>
            Off = 1,
            S1,
            S2,
            S3,
            SM,
        }

        public enum AuxStateEnum
        {
            /// <summary>
            /// Unlike most of the enums here, Off is 0.
            /// </summary>
            Off = 0,
            On,
            Delay,
        }

        public enum FanModeEnum
        {
            /// <summary>
            /// ActivateSpeedReal relies on Auto=1 and Speed1 to Speed3 = 2 to 4 coming in order,
            /// with Off (5) handled on its own.
            /// </summary>
            Auto = 1,
            Speed1,
            Speed2,
            Speed3,
            Off,
        }

        // State of the fan coil (1 to 7); the icons read these four
        public enum FanStateEnum
        {
            /// <summary>
            /// Values 3 and 5 have no name, so GetFanStateString shows them as their number.
            /// </summary>
            Off = 1,
            Speed1 = 2,
            Speed2 = 4,
            Speed3 = 6,
        }

        // Values of the fan coil's SpeedNumber (the keys of GetMapFanSpeedNumber)
        public enum SpeedNumberEnum
        {
            AtLeastOnSpeed = 1,
            AtLeastTwoSpeeds = 2,
            AtLeastThreeSpeeds = 3,
        }

        // Bits of the zone's status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            IsDisableAutomation = 0x01,
            IsDisableAutomationTimeRunning = 0x02,
            IsProbeError = 0x04,
        }

        // Bits of a control's status flags
        [Flags]
        public enum FlagControlEnum
        {
            None = 0,
            /// <summary>
            /// GetMapFlagCtrl labels these bits with the member names, not with localization keys.
            /// </summary>
            IsOn = 0x00001,
            Automatic = 0x00002,
            ManualMode = 0x00004,
            ForceOn = 0x00008,
            ForceOff = 0x00010,
            SafeModeOn = 0x00020,
            SafeModeOff = 0x00040,
            Antifreeze = 0x00080,
            AUX_On = 0x00100,
            AUX_Off = 0x00200,
            HeatS1Off = 0x00400,
            HeatS2Off = 0x00800,
            HeatS3Off = 0x01000,
            CoolS1Off = 0x02000,
            CoolS2Off = 0x04000,
            CoolS3Off = 0x08000,
            HeatingSystemOff = 0x10000,
            CoolingSystemOff = 0x20000,
        }

        /// <summary>
        /// These are the heating actions, in the order GetMapActionReal adds them.
        /// GetActionVisibility hides all of them as a group when the heating bit is clear.
        /// </summary>
        private static readonly ActionEnum[] HeatActions =
        {
            ActionEnum.A01_HeatingOn, ActionEnum.A02_HeatingOff, ActionEnum.A03_HeatingSetPointSelection, ActionEnum.A04_HeatingSetS1,
            ActionEnum.A05_HeatingSetS2, ActionEnum.A06_HeatingSetS3, ActionEnum.A07_HeatingAddOffset, ActionEnum.A08_HeatingFanSpeedMode,
        };

        /// <summary>
        /// The cooling counterpart of HeatActions, used the same way when the cooling bit is clear.
        /// </summary>
        private static readonly ActionEnum[] CoolActions =
        {
            ActionEnum.A16_CoolingOn, ActionEnum.A17_CoolingOff, ActionEnum.A18_CoolingSetPointSelection, ActionEnum.A19_CoolingSetS1,
            ActionEnum.A20_CoolingSetS2, ActionEnum.A21_CoolingSetS3, ActionEnum.A22_CoolingAddOffset, ActionEnum.A23_CoolingFanSpeedMode,
        };

        #region configuration

        /// <summary>
        /// Reads bit 0 (0x1) only; the other bits of configFlags do not matter.
        /// </summary>
        public static bool GetIsHeating(int configFlags) => ((ConfigFlagsBit)configFlags).HasFlag(ConfigFlagsBit.USR0AsProbeHEAT);

        public static bool GetIsCooling(int configFlags) => ((ConfigFlagsBit)configFlags).HasFlag(ConfigFlagsBit.USR0AsProbeCOOL);

        public static bool GetIsShared(int configFlags) => ((ConfigFlagsBit)configFlags).HasFlag(ConfigFlagsBit.Inverted);

        /// <summary>
        /// For example, flags 0x7 (heating, cooling, Inverted) give Shared, and 0x3 gives HeatCool.
        /// Flags 0x2 give Cool, while 0x1 or 0 give Heat.
        /// </summary>
        public static ControlTypeEnum GetControlType(int configFlags)
        {
            if (GetIsHeating(configFlags) && GetIsCooling(configFlags))
                return GetIsShared(configFlags) ? ControlTypeEnum.Shared : ControlTypeEnum.HeatCool;
            return GetIsCooling(configFlags) ? ControlTypeEnum.Cool : ControlTypeEnum.Heat;
        }

        /// <summary>
        /// Number of heating set points beyond the first: 0 with S1 only, 1 up to S2, 2 up to S3
        /// </summary>
        public static int GetSetPointsHeating(int configFlags)
        {
            var cf = (ConfigFlagsBit)configFlags;
            // S3 is tested first, so a configuration with S3 but not S2 still counts 2. The S1 and
            // SM bits never change the result; for example, 0x30 (S1 and S2) gives 1.
            return cf.HasFlag(ConfigFlagsBit.HAVE_SP_HEATING_S3) ? 2 : cf.HasFlag(ConfigFlagsBit.HAVE_SP_HEATING_S2) ? 1 : 0;
        }

        public static int GetSetPointsCooling(int configFlags)
        {
            var cf = (ConfigFlagsBit)configFlags;
            // Applies the same rule to the cooling bits 0x200 and 0x400, so 0x700 gives 2.
            return cf.HasFlag(ConfigFlagsBit.HAVE_SP_COOLING_S3) ? 2 : cf.HasFlag(ConfigFlagsBit.HAVE_SP_COOLING_S2) ? 1 : 0;
        }

        // Set points step in °C
        public static double GetSetPointIncrement(int configFlags) => 0.1;

        public static double GetSetPointRounded(double value, int configFlags)
        {
            // The step does not depend on configFlags; it is always 0.1.
            var inc = GetSetPointIncrement(configFlags);
            // Rounds to a whole number of steps, then rounds again to one decimal to drop floating
            // point remainders. For example, 21.37 / 0.1 = 213.7, which rounds to 214; times 0.1
            // that is about 21.400000000000002, and the outer Round gives 21.4. Math.Round uses
            // its default midpoint rule, to even.
            return Math.Round(Math.Round(value / inc) * inc, 1);
        }

        public static IDictionary<int, string> GetMapConfigFlag()
        {
            // The keys are bit values, with one entry per bit through a single alias. Adding a
            // second alias of the same bit would make the initializer throw, because Dictionary
            // keys must be unique.
            return new Dictionary<int, string>
            {
                { (int)ConfigFlagsBit.USR0AsProbeHEAT, Keys.ConfigFlag.Heating },
                { (int)ConfigFlagsBit.USR0AsProbeCOOL, Keys.ConfigFlag.Cooling },
                { (int)ConfigFlagsBit.Inverted, Keys.ConfigFlag.Shared },
                { (int)ConfigFlagsBit.OutdoorProbe, Keys.ConfigFlag.OutdoorProbe },
                { (int)ConfigFlagsBit.HAVE_SP_HEATING_S1, Keys.ConfigFlag.HeatingS1 },
                { (int)ConfigFlagsBit.HAVE_SP_HEATING_S2, Keys.ConfigFlag.HeatingS2 },
                { (int)ConfigFlagsBit.HAVE_SP_HEATING_S3, Keys.ConfigFlag.HeatingS3 },
                { (int)ConfigFlagsBit.HAVE_SP_HEATING_SM, Keys.ConfigFlag.HeatingSM },
                { (int)ConfigFlagsBit.HAVE_SP_COOLING_S1, Keys.ConfigFlag.CoolingS1 },
                { (int)ConfigFlagsBit.HAVE_SP_COOLING_S2, Keys.ConfigFlag.CoolingS2 },
                { (int)ConfigFlagsBit.HAVE_SP_COOLING_S3, Keys.ConfigFlag.CoolingS3 },
                { (int)ConfigFlagsBit.HAVE_SP_COOLING_SM, Keys.ConfigFlag.CoolingSM },
                { (int)ConfigFlagsBit.AUXAsProbe, Keys.ConfigFlag.Auxiliary },
                { (int)ConfigFlagsBit.FanCoil, Keys.ConfigFlag.FanCoil },
                { (int)ConfigFlagsBit.USE_TEMP_ANTIFREEZER, Keys.ConfigFlag.AntiFreeze },
                { (int)ConfigFlagsBit.HeatingSafeMode, Keys.ConfigFlag.SafeMode },
                { (int)ConfigFlagsBit.EnHeatRangeMes, Keys.ConfigFlag.RangeMeasure },
                { (int)ConfigFlagsBit.AsZoneDisplayEnable, Keys.ConfigFlag.ZoneDisplay },
                { (int)ConfigFlagsBit.HumidityProbe, Keys.ConfigFlag.HumidityProbe },
                { (int)ConfigFlagsBit.Co2Probe, Keys.ConfigFlag.Co2Probe },
            };
        }

        /// <summary>
        /// Fits the global option of a display module linked to the zone to the zone's
        /// configuration. mode is the link's mode, a ControlTypeEnum value (heating, cooling, both,
        /// shared). The display does not offer what the zone lacks in that mode: set point
        /// selection (and the keys selecting T2, T3) beyond the zone's set points, the manual set
        /// point without the zone's SM set point, the phase button without both heating and
        /// cooling, the fan speed button without fan coil. The user's other choices stay.
        /// </summary>
        public static void ConfigureTemdisModule(int configFlags, ModuleOptionBase option, int mode)
        {
            var cf = (ConfigFlagsBit)configFlags;
            // Mode Heat (0) leaves only heat and Cool (1) only cool. HeatCool, Shared or any other
            // value gives both.
            bool heat = mode != (int)ControlTypeEnum.Cool;
            bool cool = mode != (int)ControlTypeEnum.Heat;
            // setPoints counts the usable set points including the first. With heating S2 and
            // cooling S3 in HeatCool mode it is 1 + max(1, 2) = 3; in Heat mode the same flags
            // give 1 + 1 = 2.
            int setPoints = 1 + Math.Max(heat ? GetSetPointsHeating(configFlags) : 0, cool ? GetSetPointsCooling(configFlags) : 0);
            // manual needs the SM bit of a side that the mode uses, so a cooling SM bit does not
            // count in Heat mode.
            bool manual = (heat && cf.HasFlag(ConfigFlagsBit.HAVE_SP_HEATING_SM)) || (cool && cf.HasFlag(ConfigFlagsBit.HAVE_SP_COOLING_SM));
            // Module option types not listed fall through the switch and stay unchanged.
            switch (option)
            {
                case TemdisX x:
                    // ShowSp and ModeManual are only ever cleared here, never set.
                    if (setPoints < 2) x.Config2.Value &= ~(int)TemdisX.Word2Enum.ShowSp;
                    if (!manual) x.Config1.Value &= ~(int)TemdisX.Word1Enum.ModeManual;
                    break;
                case TemdisK k:
                    if (setPoints < 2) k.SetSelection.Value = false;
                    if (!manual) k.ManualSet.Value = false;
                    break;
                case TemdisLs2 ls2:
                    // One push button a nibble of Byte0; a button the zone cannot serve measures.
                    int byte0 = 0;
                    // The loop runs for shifts 0 and 4: the low nibble is the first button and the
                    // high nibble the second. byte0 is rebuilt from these two nibbles only, so
                    // bits of Byte0 above the low eight are not carried over.
                    for (int shift = 0; shift < 8; shift += 4)
                    {
                        var px = (TemdisLs2.PxEnum)((ls2.Byte0.Value >> shift) & 0x0f);
                        // Phase needs both heating and cooling in this mode, and SpeedContr needs
                        // the fan coil bit; a failing button becomes Meas, and any other code
                        // stays.
                        if ((px == TemdisLs2.PxEnum.Phase && !(heat && cool)) || (px == TemdisLs2.PxEnum.SpeedContr && !cf.HasFlag(ConfigFlagsBit.FanCoil)))
                            px = TemdisLs2.PxEnum.Meas;
                        byte0 |= (int)px << shift;
                    }
                    ls2.Byte0.Value = byte0;
                    break;
                // With setPoints 2, a key set to 2 becomes 5, while keys at 0 or 1 stay. Values 3
                // and above are never touched, and all four keys are checked.
                case ShgTemdis shg:
                    // Keys 0..2 select T1..T3; a key selecting a set point the zone lacks becomes a
                    // plain push button signal (5).
                    foreach (var key in new[] { shg.Key1, shg.Key2, shg.Key3, shg.Key4 })
                        if (key.Value < 3 && key.Value >= setPoints) key.Value = 5;
                    break;
            }
        }

        #endregion

        #region states

        /// <summary>
        /// Each map method builds a new dictionary on every call, so callers may change the result
        /// without affecting later calls.
        /// </summary>
        public static IDictionary<int, string> GetMapState()
        {
            return new Dictionary<int, string>
            {
                { (int)StateEnum.Off, Keys.State.Off },
                { (int)StateEnum.Heating, Keys.State.Heating },
                { (int)StateEnum.Cooling, Keys.State.Cooling },
                { (int)StateEnum.Disabled, Keys.State.Disabled },
            };
        }

        /// <summary>
        /// Rebuilds the map on each call and shows an unknown state as its number.
        /// </summary>
        public static string GetStateString(int state) => Lookup(GetMapState(), state);

        // States of the function's state signal, as the configuration allows them
        public static IDictionary<int, string> GetControlStateList(int configFlags)
        {
            var map = GetMapState();
            // Off and Disabled always stay. The removals work on the new copy that GetMapState
            // returned.
            if (!GetIsHeating(configFlags)) map.Remove((int)StateEnum.Heating);
            if (!GetIsCooling(configFlags)) map.Remove((int)StateEnum.Cooling);
            return map;
        }

        public static IDictionary<int, string> GetMapStateCntrl()
        {
            return new Dictionary<int, string>
            {
                { (int)StateControlEnum.Off, Keys.StateControl.Off },
                { (int)StateControlEnum.On, Keys.StateControl.On },
                { (int)StateControlEnum.SafeMode, Keys.StateControl.SafeMode },
                { (int)StateControlEnum.Antifreeze, Keys.StateControl.Antifreeze },
                { (int)StateControlEnum.ProbeError, Keys.StateControl.ProbeError },
            };
        }

        /// <summary>
        /// Heating and cooling controls share one set of states and labels, so both methods give
        /// the same text for the same code.
        /// </summary>
        public static string GetStateHeatString(int state) => Lookup(GetMapStateCntrl(), state);

        public static string GetStateCoolString(int state) => Lookup(GetMapStateCntrl(), state);

        public static IDictionary<int, string> GetMapSpState()
        {
            return new Dictionary<int, string>
            {
                { (int)SpStateEnum.Off, Keys.SpState.Off },
                { (int)SpStateEnum.S1, Keys.SpState.S1 },
                { (int)SpStateEnum.S2, Keys.SpState.S2 },
                { (int)SpStateEnum.S3, Keys.SpState.S3 },
                { (int)SpStateEnum.SM, Keys.SpState.SM },
            };
        }

        public static string GetSpStateString(int state) => Lookup(GetMapSpState(), state);

        public static IDictionary<int, string> GetMapAuxState()
        {
            return new Dictionary<int, string>
            {
                { (int)AuxStateEnum.Off, Keys.AuxState.Off },
                { (int)AuxStateEnum.On, Keys.AuxState.On },
                { (int)AuxStateEnum.Delay, Keys.AuxState.Delay },
            };
        }

        public static string GetAuxStateString(int state) => Lookup(GetMapAuxState(), state);

        public static IDictionary<int, string> GetMapFanMode()
        {
            return new Dictionary<int, string>
            {
                { (int)FanModeEnum.Auto, Keys.FanMode.Auto },
                { (int)FanModeEnum.Speed1, Keys.FanMode.Speed1 },
                { (int)FanModeEnum.Speed2, Keys.FanMode.Speed2 },
                { (int)FanModeEnum.Speed3, Keys.FanMode.Speed3 },
                { (int)FanModeEnum.Off, Keys.FanMode.Off },
            };
        }

        public static string GetFanModeString(int mode) => Lookup(GetMapFanMode(), mode);

        public static IDictionary<int, string> GetMapFanState()
        {
            return new Dictionary<int, string>
            {
                { (int)FanStateEnum.Off, Keys.FanState.Off },
                { (int)FanStateEnum.Speed1, Keys.FanState.Speed1 },
                { (int)FanStateEnum.Speed2, Keys.FanState.Speed2 },
                { (int)FanStateEnum.Speed3, Keys.FanState.Speed3 },
            };
        }

        public static string GetFanStateString(int state) => Lookup(GetMapFanState(), state);

        public static IDictionary<int, string> GetMapFanSpeedNumber()
        {
            // The labels are plain digits, not localization keys, and the keys match
            // SpeedNumberEnum.
            return new Dictionary<int, string> { { 1, "1" }, { 2, "2" }, { 3, "3" } };
        }

        public static IDictionary<int, string> GetMapControlMode()
        {
            return new Dictionary<int, string>
            {
                { (int)ControlModeEnum.OnOff, Keys.ControlMode.OnOff },
                { (int)ControlModeEnum.PID, Keys.ControlMode.PID },
            };
        }

        public static IDictionary<int, string> GetSafeModeList()
        {
            return new Dictionary<int, string>
            {
                { (int)SafeModeEnum.Off, Keys.SafeMode.Off },
                { (int)SafeModeEnum.ForceOff, Keys.SafeMode.ForceOff },
                { (int)SafeModeEnum.Recycle, Keys.SafeMode.Recycle },
            };
        }

        // Operation of the auxiliary stage
        public static IDictionary<int, string> GetMapAuxAction()
        {
            // These codes 0 to 2 have no enum of their own, and their meaning shows only through
            // the keys.
            return new Dictionary<int, string>
            {
                { 0, Keys.AuxAction.Disabled },
                { 1, Keys.AuxAction.WithMain },
                { 2, Keys.AuxAction.Alone },
            };
        }

        public static IDictionary<int, string> GetMapFlag()
        {
            return new Dictionary<int, string>
            {
                { (int)FlagEnum.IsDisableAutomation, Keys.Flag.IsDisableAutomation },
                { (int)FlagEnum.IsDisableAutomationTimeRunning, Keys.Flag.IsDisableAutomationTimeRunning },
                { (int)FlagEnum.IsProbeError, Keys.Flag.IsProbeError },
            };
        }

        public static IDictionary<int, string> GetMapFlagCtrl()
        {
            var map = new Dictionary<int, string>();
            // Every member of FlagControlEnum has its own value, so no key repeats and Add cannot
            // throw here. The label is the member name.
            foreach (FlagControlEnum flag in Enum.GetValues(typeof(FlagControlEnum)))
            {
                if (flag != FlagControlEnum.None)
                    map.Add((int)flag, flag.ToString());
            }
            return map;
        }

        private static string Lookup(IDictionary<int, string> map, int value)
        {
            // An unknown code is shown as its decimal text, for example 9 becomes "9", so the
            // lookup never throws for a missing key.
            return map.TryGetValue(value, out var txt) ? txt : value.ToString();
        }

        #endregion

        #region actions

        // All the actions, by bit number
        public static IDictionary<int, string> GetMapAction()
        {
            // Passes the heating and cooling bits (0x3), so both groups of eight are listed: keys
            // 1 to 8 and 16 to 23.
            return GetMapActionReal((int)(ConfigFlagsBit.USR0AsProbeHEAT | ConfigFlagsBit.USR0AsProbeCOOL));
        }

        // The actions the configuration allows, by bit number
        public static IDictionary<int, string> GetMapActionReal(int configFlags)
        {
            // The keys are bit numbers, not masks: A16 is key 16, which means bit 0x10000 of the
            // Action value. Heating entries come first, then cooling.
            var map = new Dictionary<int, string>();
            if (GetIsHeating(configFlags))
            {
                foreach (var act in HeatActions)
                    map.Add((int)act, ActionLabel(act));
            }
            if (GetIsCooling(configFlags))
            {
                foreach (var act in CoolActions)
                    map.Add((int)act, ActionLabel(act));
            }
            return map;
        }

        private static string ActionLabel(ActionEnum act)
        {
            // Any value not listed here, A23 included, gets the cooling fan speed label.
            switch (act)
            {
                case ActionEnum.A01_HeatingOn: return Keys.Action.A01_HeatingOn;
                case ActionEnum.A02_HeatingOff: return Keys.Action.A02_HeatingOff;
                case ActionEnum.A03_HeatingSetPointSelection: return Keys.Action.A03_HeatingSetPointSelection;
                case ActionEnum.A04_HeatingSetS1: return Keys.Action.A04_HeatingSetS1;
                case ActionEnum.A05_HeatingSetS2: return Keys.Action.A05_HeatingSetS2;
                case ActionEnum.A06_HeatingSetS3: return Keys.Action.A06_HeatingSetS3;
                case ActionEnum.A07_HeatingAddOffset: return Keys.Action.A07_HeatingAddOffset;
                case ActionEnum.A08_HeatingFanSpeedMode: return Keys.Action.A08_HeatingFanSpeedMode;
                case ActionEnum.A16_CoolingOn: return Keys.Action.A16_CoolingOn;
                case ActionEnum.A17_CoolingOff: return Keys.Action.A17_CoolingOff;
                case ActionEnum.A18_CoolingSetPointSelection: return Keys.Action.A18_CoolingSetPointSelection;
                case ActionEnum.A19_CoolingSetS1: return Keys.Action.A19_CoolingSetS1;
                case ActionEnum.A20_CoolingSetS2: return Keys.Action.A20_CoolingSetS2;
                case ActionEnum.A21_CoolingSetS3: return Keys.Action.A21_CoolingSetS3;
                case ActionEnum.A22_CoolingAddOffset: return Keys.Action.A22_CoolingAddOffset;
                default: return Keys.Action.A23_CoolingFanSpeedMode;
            }
        }

        public static IDictionary<int, string> GetMapDisable()
        {
            return new Dictionary<int, string>
            {
                { (int)DisableEnum.DisableOn, Keys.Disable.DisableOn },
                { (int)DisableEnum.DisableOnTimeout, Keys.Disable.DisableOnTimeout },
                { (int)DisableEnum.DisableOff, Keys.Disable.DisableOff },
                { (int)DisableEnum.DisableToggle, Keys.Disable.DisableToggle },
                { (int)DisableEnum.DisableToggleTimeout, Keys.Disable.DisableToggleTimeout },
            };
        }

        // Set point selection commands (OFF, S1..S3)
        public static IDictionary<int, string> GetMapActivateSet()
        {
            // Passes 2 further set points, which gives the keys Off to S3 (1 to 4) and leaves SM
            // out.
            return ActivateSetReal(2);
        }

        // OFF and S1, then the set points beyond the first that the zone has (setNumbers)
        public static IDictionary<int, string> ActivateSetReal(int setNumbers)
        {
            var map = new Dictionary<int, string>();
            // The bound is S1 (2) plus setNumbers. With 0 it keeps Off and S1, and with 2 it keeps
            // up to S3; SM (5) would need setNumbers 3.
            foreach (var item in GetMapSpState().Where(o => o.Key <= (int)SpStateEnum.S1 + setNumbers))
                map.Add(item.Key, item.Value);
            return map;
        }

        // Fan mode commands up to the given number of speeds; none without speeds
        public static IDictionary<int, string> ActivateSpeedReal(int speedNumber)
        {
            var map = new Dictionary<int, string>();
            // For example, speedNumber 2 gives the bound 1 + 2 = 3, so Auto, Speed1 and Speed2
            // stay, plus Off, while Speed3 (4) drops. A speedNumber of 0 or below gives an empty
            // map.
            foreach (var item in GetMapFanMode().Where(o => speedNumber > 0 && (o.Key <= (int)FanModeEnum.Auto + speedNumber || o.Key == (int)FanModeEnum.Off)))
                map.Add(item.Key, item.Value);
            return map;
        }

        /// <summary>
        /// Action keys to hide: the heating or cooling actions the configuration has not, the set
        /// points beyond those configured, the fan speed without fan coil, and the direct set
        /// point values when a set point selection is chosen.
        /// </summary>
        public static IList<int> GetActionVisibility(int configFlags, IList<int> selected, int heatSpeedNumber, int coolSpeedNumber)
        {
            // The result lists action numbers to hide. One action can be hidden for several
            // reasons, and the final Distinct removes the repeats.
            var hide = new List<int>();
            var cf = (ConfigFlagsBit)configFlags;
            if (!GetIsHeating(configFlags)) hide.AddRange(HeatActions.Select(o => (int)o));
            if (!GetIsCooling(configFlags)) hide.AddRange(CoolActions.Select(o => (int)o));
            // The set point actions follow GetSetPointsHeating: a count of 0 hides S2 and S3, and
            // 1 hides S3. This count never hides A04 (S1).
            if (GetSetPointsHeating(configFlags) < 1) hide.Add((int)ActionEnum.A05_HeatingSetS2);
            if (GetSetPointsHeating(configFlags) < 2) hide.Add((int)ActionEnum.A06_HeatingSetS3);
            if (GetSetPointsCooling(configFlags) < 1) hide.Add((int)ActionEnum.A20_CoolingSetS2);
            if (GetSetPointsCooling(configFlags) < 2) hide.Add((int)ActionEnum.A21_CoolingSetS3);
            // A fan speed action is also hidden when its side's speed count is 0, even with the
            // fan coil bit set.
            if (!cf.HasFlag(ConfigFlagsBit.FanCoil) || heatSpeedNumber == 0) hide.Add((int)ActionEnum.A08_HeatingFanSpeedMode);
            if (!cf.HasFlag(ConfigFlagsBit.FanCoil) || coolSpeedNumber == 0) hide.Add((int)ActionEnum.A23_CoolingFanSpeedMode);
            // A null selection hides nothing for this reason. Choosing the selection action hides
            // the direct set point actions of the same side.
            if (selected != null && selected.Contains((int)ActionEnum.A03_HeatingSetPointSelection))
                hide.AddRange(new[] { (int)ActionEnum.A04_HeatingSetS1, (int)ActionEnum.A05_HeatingSetS2, (int)ActionEnum.A06_HeatingSetS3 });
            if (selected != null && selected.Contains((int)ActionEnum.A18_CoolingSetPointSelection))
                hide.AddRange(new[] { (int)ActionEnum.A19_CoolingSetS1, (int)ActionEnum.A20_CoolingSetS2, (int)ActionEnum.A21_CoolingSetS3 });
            return hide.Distinct().ToList();
        }

        /// <summary>
        /// Text of a command: the labels of the action bits set and of the disable command. The
        /// values are read from the command when one is given, else from actionBits and disable.
        /// </summary>
        public static string GetActionString(BaseAction act, string separator, bool withValues, int actionBits, int disable, int configFlags)
        {
            // A given ActionTemperatureZone overrides both actionBits and disable. Any other
            // BaseAction, or null, leaves the passed values in use.
            if (act is ActionTemperatureZone cmd)
            {
                actionBits = cmd.Action;
                disable = cmd.Disable;
            }
            var parts = new List<string>();
            foreach (var item in GetMapActionReal(configFlags))
            {
                // For example, actionBits 0x10002 with heating and cooling configured sets bits 1
                // and 16, which gives the labels of A01 and A16. Bits of actions that the
                // configuration lacks are skipped.
                if ((actionBits & (1 << item.Key)) == 0)
                    continue;
                var txt = item.Value;
                // Values are added only when a command object is present, because they are read
                // from its properties.
                if (withValues && act is ActionTemperatureZone c)
                    txt += " " + ActionValue(c, (ActionEnum)item.Key);
                // TrimEnd removes the trailing space when ActionValue returns empty text, as it
                // does for the on and off actions.
                parts.Add(txt.TrimEnd());
            }
            // A disable code that GetMapDisable does not hold adds nothing.
            if (disable != (int)DisableEnum.None && GetMapDisable().TryGetValue(disable, out var dis))
                parts.Add(dis);
            // A null separator falls back to ", ", and with no parts the result is an empty
            // string.
            return string.Join(separator ?? ", ", parts);
        }

        private static string ActionValue(ActionTemperatureZone c, ActionEnum act)
        {
            switch (act)
            {
                // Set point selection and fan mode hold codes that are turned into labels. The set
                // point and offset values are returned as the command holds them.
                case ActionEnum.A03_HeatingSetPointSelection: return GetSpStateString(c.HeatingSpSel);
                case ActionEnum.A04_HeatingSetS1: return c.HeatingS1;
                case ActionEnum.A05_HeatingSetS2: return c.HeatingS2;
                case ActionEnum.A06_HeatingSetS3: return c.HeatingS3;
                case ActionEnum.A07_HeatingAddOffset: return c.HeatingOffset;
                case ActionEnum.A08_HeatingFanSpeedMode: return GetFanModeString(c.HeatingFanSpeedMode);
                case ActionEnum.A18_CoolingSetPointSelection: return GetSpStateString(c.CoolingSpSel);
                case ActionEnum.A19_CoolingSetS1: return c.CoolingS1;
                case ActionEnum.A20_CoolingSetS2: return c.CoolingS2;
                case ActionEnum.A21_CoolingSetS3: return c.CoolingS3;
                case ActionEnum.A22_CoolingAddOffset: return c.CoolingOffset;
                case ActionEnum.A23_CoolingFanSpeedMode: return GetFanModeString(c.CoolingFanSpeedMode);
                default: return string.Empty;
            }
        }

        // Commands of the web api, one per action bit of GetMapAction
        public static IList<string> GetMapActionWebApi()
        {
            // Holds sixteen entries, heating then cooling, in the same order as HeatActions then
            // CoolActions. The text before the bar names the command, and the part after it, where
            // present, is a body template with a <value> placeholder.
            return new List<string>
            {
                "HeatingOn", "HeatingOff", "HeatingSetPointSelection|{“hs”: <value>}", "HeatingSetS1|{“hs1”: <value>}",
                "HeatingSetS2|{“hs2”: <value>}", "HeatingSetS3|{“hs3”: <value>}", "HeatingOffset|{“ho”: <value>}",
                "HeatingFanCoilSpeedMode|{“hf”: <value>}",
                "CoolingOn", "CoolingOff", "CoolingSetPointSelection|{“cs”: <value>}", "CoolingSetS1|{“cs1”: <value>}",
                "CoolingSetS2|{“cs2”: <value>}", "CoolingSetS3|{“cs3”: <value>}", "CoolingOffset|{“co”: <value>}",
                "CoolingFanCoilSpeedMode|{“cf”: <value>}",
            };
        }

        #endregion

        #region links

        private static ActionTemperatureZone Switch(int configFlags, bool on)
        {
            // For example, with heating and cooling configured, on gives 1 << 1 | 1 << 16 =
            // 0x10002 and off gives 1 << 2 | 1 << 17 = 0x20004. Without either bit the mask stays
            // 0.
            int bits = 0;
            if (GetIsHeating(configFlags)) bits |= 1 << (int)(on ? ActionEnum.A01_HeatingOn : ActionEnum.A02_HeatingOff);
            if (GetIsCooling(configFlags)) bits |= 1 << (int)(on ? ActionEnum.A16_CoolingOn : ActionEnum.A17_CoolingOff);
            return new ActionTemperatureZone(bits);
        }

        public static BaseLink GeDefaultLinkCommandPush(int configFlags)
        {
            // A click switches the zone on and a long press switches it off. The rising edge and
            // the very long press get commands built with no arguments.
            return new LinkPush
            {
                Inverted = false,
                Rising = new ActionTemperatureZone(),
                Click = Switch(configFlags, true),
                Long = Switch(configFlags, false),
                VeryLong = new ActionTemperatureZone(),
            };
        }

        public static BaseLink GeDefaultLinkCommandSwitch(int configFlags)
        {
            // The rising edge switches the zone on and the falling edge switches it off, for the
            // sides that configFlags enables.
            return new LinkSwitch
            {
                Inverted = false,
                Rising = Switch(configFlags, true),
                Falling = Switch(configFlags, false),
            };
        }

        public static BaseLink GeDefaultLinkCommandValueTemperatureValue(int configFlags)
        {
            return new LinkValueTemperatureZone
            {
                Rising = Switch(configFlags, true),
                Falling = Switch(configFlags, false),
            };
        }

        public static BaseLink GeDefaultLinkOutputDigital(int configFlags)
        {
            // configFlags is not read here; the output link only gets Inverted set to false.
            return new LinkOutput
            {
                Inverted = false,
            };
        }

        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            // The Heating and Cooling states each get a feedback item with 3 as the second
            // argument. Off and Disabled get none.
            return new List<FeedbackItem>
            {
                new FeedbackItem((int)StateEnum.Heating, 3),
                new FeedbackItem((int)StateEnum.Cooling, 3),
            };
        }

        #endregion
    }
}
