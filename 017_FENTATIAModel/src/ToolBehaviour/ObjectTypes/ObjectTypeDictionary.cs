using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;
using FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals;
using FENTATIA.Model.ToolBehaviour.Tags;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using Bits = FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals.ObjSigBits.BitsEnum;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// Fills the object-type catalogue ObjectTypeManager.Init reads, from the factories of this
    /// folder: the locations, each function family's root (its Get) and the signals listed after
    /// the root in ObjEnum up to the next root (its GetSignal, with their place in the family as
    /// ordinal, from 0), and the modules: a member after the functions is a module's root when
    /// ModuleTag.PN has its tag (ObjModule.Get, the part number as PartNumbersString writes it) or
    /// when Modules names it (submasters, DCT, LoRa and DALI-2 entries), and the members after a
    /// root that start with its name are its signals: the rest of the name is a var name that
    /// Signals picks the builder for, then the var index (In1, Out2, Def, ...). Their ordinal is
    /// their place after the root, from 0; their identity counts the root's inputs (In1..),
    /// outputs (Out1..), PIRs (Pir1..) and analogue inputs (AIn1..), as ObjIdentity describes.
    /// What no file gives (an icon, a description) is left empty; the name is the part number.
    /// </summary>
    public static class ObjectTypeDictionary
    {
        private static readonly IDictionary<ObjEnum, Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>>> Families =
            new Dictionary<ObjEnum, Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>>>
            {
                { ObjEnum.FnSystem, Family(ObjFnSystem.Get, ObjFnSystem.GetSignal) },
                { ObjEnum.FnAstronomicalClock, Family(ObjFnAstronomicalClock.Get, ObjFnAstronomicalClock.GetSignal) },
                { ObjEnum.FnCarHeating, Family(ObjFnCarHeating.Get, ObjFnCarHeating.GetSignal) },
                { ObjEnum.FnProgram, Family(ObjFnProgram.Get, ObjFnProgram.GetSignal) },
                { ObjEnum.FnSmartLight, Family(ObjFnSmartLight.Get, ObjFnSmartLight.GetSignal) },
                { ObjEnum.FnAlarm, Family(ObjFnAlarm.Get, ObjFnAlarm.GetSignal) },
                { ObjEnum.FnComparator, Family(ObjFnComparator.Get, ObjFnComparator.GetSignal) },
                { ObjEnum.FnCounter, Family(ObjFnCounter.Get, ObjFnCounter.GetSignal) },
                { ObjEnum.FnCounterAlarm, Family(ObjFnCounterAlarm.Get, ObjFnCounterAlarm.GetSignal) },
                { ObjEnum.FnHourCounter, Family(ObjFnHourCounter.Get, ObjFnHourCounter.GetSignal) },
                { ObjEnum.FnIntruderMain, Family(ObjFnIntruderMain.Get, ObjFnIntruderMain.GetSignal) },
                { ObjEnum.FnIntruderZone, Family(ObjFnIntruderZone.Get, ObjFnIntruderZone.GetSignal) },
                { ObjEnum.FnMath, Family(ObjFnMath.Get, ObjFnMath.GetSignal) },
                { ObjEnum.FnMultigate, Family(ObjFnMultigate.Get, ObjFnMultigate.GetSignal) },
                { ObjEnum.FnSmsMail, Family(ObjFnNSmsMail.Get, null) },
                { ObjEnum.FnSiren, Family(ObjFnSiren.Get, ObjFnSiren.GetSignal) },
                { ObjEnum.FnSwitch, Family(ObjFnSwitch.Get, ObjFnSwitch.GetSignal) },
                { ObjEnum.FnTimerDelay, Family(ObjFnTimerDelay.Get, ObjFnTimerDelay.GetSignal) },
                { ObjEnum.FnTimerInterval, Family(ObjFnTimerInterval.Get, ObjFnTimerInterval.GetSignal) },
                { ObjEnum.FnTimerRecycle, Family(ObjFnTimerRecycle.Get, ObjFnTimerRecycle.GetSignal) },
                { ObjEnum.FnSequence, Family(ObjFnSequence.Get, ObjFnSequence.GetSignal) },
                { ObjEnum.FnCalendar, Family(ObjFnCalendar.Get, ObjFnCalendar.GetSignal) },
                { ObjEnum.FnSmartCalendar, Family(ObjFnSmartCalendar.Get, ObjFnSmartCalendar.GetSignal) },
                { ObjEnum.FnAnalogOutput10V, Family(ObjFnAnalogOutput10V.Get, ObjFnAnalogOutput10V.GetSignal) },
                { ObjEnum.FnDctOutputAnalog, Family(ObjFnDctOutputAnalog.Get, ObjFnDctOutputAnalog.GetSignal) },
                { ObjEnum.FnDctOutputDigital, Family(ObjFnDctOutputDigital.Get, ObjFnDctOutputDigital.GetSignal) },
                { ObjEnum.FnDctOutputMultistate, Family(ObjFnDctOutputMultistate.Get, ObjFnDctOutputMultistate.GetSignal) },
                { ObjEnum.FnTemperatureZone, Family(ObjFnTemperatureZone.Get, ObjFnTemperatureZone.GetSignal) },
                { ObjEnum.FnTemperatureSystem, Family(ObjFnTemperatureSystem.Get, ObjFnTemperatureSystem.GetSignal) },
                { ObjEnum.FnMotor, Family(ObjFnMotor.Get, ObjFnMotor.GetSignal) },
            };

        /// <summary>
        /// The module roots that have no tag in ModuleTag.PN, with the bits table of their status
        /// signal where its name does not say it.
        /// </summary>
        private static readonly IDictionary<ObjEnum, Tuple<Func<ObjectTypeInfo>, Bits?>> Modules =
            new Dictionary<ObjEnum, Tuple<Func<ObjectTypeInfo>, Bits?>>
            {
                { ObjEnum.GroupDiagnostic, Root(ObjDct.GetGroupDiagnostic, null) },
                { ObjEnum.GroupLoad, Root(ObjDct.GetGroupLoad, null) },
                { ObjEnum.LoraUwpA, Root(ObjLora.GetModuleLora, Bits.UWPA) },
                { ObjEnum.DctModuleTcp, Root(ObjDct.GetModuleTcp, null) },
                { ObjEnum.DctModuleRtu, Root(ObjDct.GetModuleRtu, null) },
                { ObjEnum.DctConverterTcp, Root(ObjDct.GetConverterTcp, Bits.DctModule) },
                { ObjEnum.DctConverterOverTcp, Root(ObjDct.GetConverterOverTcp, Bits.DctModule) },
                { ObjEnum.SH2MCG24, Root(() => Submaster("SH2MCG24"), Bits.MCG) },
                { ObjEnum.SBP2MCG324, Root(() => Submaster("SBP2MCG324"), Bits.MCG) },
                { ObjEnum.SH2DUG24, Root(() => Submaster("SH2DUG24"), Bits.MCGDUG) },
                { ObjEnum.SH2WBU230N, Root(() => Submaster("SH2WBU230N"), null) },
                { ObjEnum.DCTMASTERRS485A, Root(() => Submaster(PartNumbersString.RS485COM1MASTER), Bits.DctBus) },
                { ObjEnum.DCTMASTERRS485B, Root(() => Submaster(PartNumbersString.RS485COM2MASTER), Bits.DctBus) },
                { ObjEnum.DCTTCPIPMASTER, Root(() => Submaster(PartNumbersString.TCPIPMASTERDCT), Bits.DctBus) },
                { ObjEnum.GwDali2, Root(() => Submaster("DLIMCG024"), null) },
                { ObjEnum.GwDali2Gear, Root(ObjDali2.GetGear, null) },
                { ObjEnum.GwDali2GroupGears, Root(ObjDali2.GetGearGroup, null) },
                { ObjEnum.GwDali2Device, Root(ObjDali2.GetDevice, null) },
                { ObjEnum.UWPMM1UL1X, Root(() => Submaster("UWPMM1UL1X"), null) },
                { ObjEnum.UWPMM1UL2X, Root(() => Submaster("UWPMM1UL2X"), null) },
            };

        /// <summary>
        /// A module signal's var name (the first that the rest of the member's name starts with,
        /// so longer names come first), the identity it counts or takes, and its builder, given
        /// the root, the ordinal, the rest of the name after the var name and the identity.
        /// </summary>
        private static readonly Tuple<string, string, Func<ObjEnum, int, string, string, ObjectTypeInfo>>[] Signals =
        {
            Sig("Status", null, (r, o, x, i) => ObjSigBits.GetDiagBits(r, o, StatusBits(r))),
            Sig("Presence", null, (r, o, x, i) => ObjSigDiagnostic.GetPresence(r, o)),
            Sig("PushButtonTemdis", "In", (r, o, x, i) => ObjSigMulti.GetTemdis(r, o, Index(x), i)),
            Sig("PushButton", "In", (r, o, x, i) => ObjSigInDig.GetPush(r, o, Index(x), i, "")),
            Sig("CounterSwitchPushButton", "In", (r, o, x, i) => ObjSigMulti.GetCSP(r, o, Index(x), i)),
            Sig("SwitchPushButton", "In", (r, o, x, i) => ObjSigMulti.GetSP(r, o, Index(x), i)),
            Sig("SwitchBell", "In", (r, o, x, i) => ObjSigInDig.GetBell(r, o, i)),
            Sig("SwitchLock", "In", (r, o, x, i) => ObjSigInDig.GetLock(r, o, i)),
            Sig("SwitchWaterAlarm", "In", (r, o, x, i) => ObjSigInDig.GetWaterAlarm(r, o, i)),
            Sig("SwitchSmokeAlarm", "In", (r, o, x, i) => ObjSigInDig.GetSmokeAlarm(r, o, i)),
            Sig("SwitchThermistor", "In", (r, o, x, i) => ObjSigInDig.GetThermistor(r, o, i)),
            Sig("SwitchAlarm", "In", (r, o, x, i) => ObjSigInDig.GetAlarm(r, o, i)),
            Sig("SwitchDirty", ObjIdentity.IDENTITY_DIAG_DIRTY, (r, o, x, i) => Diagnostic(r, o, VarNameHelper.Dirt, i)),
            Sig("SwitchBatteryLow", ObjIdentity.IDENTITY_DIAG_BATLOW, (r, o, x, i) => Diagnostic(r, o, VarNameHelper.BatLow, i)),
            Sig("Switch", "In", (r, o, x, i) => ObjSigInDig.GetSwitch(r, o, Index(x), i)),
            Sig("DigOutLed", "Out", (r, o, x, i) => ObjSigOutput.GetLed(r, o, Index(x), i, "")),
            Sig("DigOutRele", "Out", (r, o, x, i) => ObjSigOutput.GetRele(r, o, Index(x), i)),
            Sig("DigOutBuzzer", "Out", (r, o, x, i) => ObjSigOutput.GetBuzzer(r, o, i)),
            Sig("DigOutSiren", "Out", (r, o, x, i) => ObjSigOutput.GetSiren(r, o, i)),
            Sig("DigOutNight", "Out", (r, o, x, i) => ObjSigOutput.GetNight(r, o, i)),
            Sig("Dimmer", "Out", (r, o, x, i) => ObjSigOutput.GetDimmer(r, o, Index(x), i)),
            Sig("Motor", "Out", (r, o, x, i) => ObjSigOutput.GetMotor(r, o, Index(x), i)),
            Sig("Output10V", "Out", (r, o, x, i) => ObjSigOutput.GetOut10V(r, o, Index(x), i)),
            Sig("Display", "Out", (r, o, x, i) => ObjSigOutput.GetOutDisp(r, o, i)),
            Sig("Alarm", "Out", (r, o, x, i) => ObjSigOutput.GetTemdisAlarm(r, o, i)),
            Sig("PirPresence", "Pir", (r, o, x, i) => ObjSigInDig.GetPirP(r, o, i, "")),
            Sig("PirMovement", "Pir", (r, o, x, i) => ObjSigInDig.GetPirM(r, o, i, "")),
            Sig("PirAlarm", "Pir", (r, o, x, i) => ObjSigInDig.GetPirA(r, o, i, "")),
            Sig("TemperatureRange", "AIn", (r, o, x, i) => ObjSigAnalog.GetTemp(r, o, Min(x, -1000), Max(x, 1000), i, "", Index(x))),
            Sig("TempRoom", "AIn", (r, o, x, i) => ObjSigAnalog.GetTemp(r, o, -1000, 1000, i, VarTypeHelper.Room)),
            Sig("TempFlr", "AIn", (r, o, x, i) => ObjSigAnalog.GetTemp(r, o, -1000, 1000, i, VarTypeHelper.Floor)),
            Sig("Humidity", "AIn", (r, o, x, i) => ObjSigAnalog.GetHumidity(r, o, i)),
            Sig("CO2", "AIn", (r, o, x, i) => ObjSigAnalog.GetCO2(r, o, i)),
            Sig("WindSpeed", "AIn", (r, o, x, i) => ObjSigAnalog.GetWindSpeed(r, o, i)),
            Sig("Potentiometer", "AIn", (r, o, x, i) => ObjSigAnalog.GetPotentiometer(r, o, i)),
            Sig("Input10V", "AIn", (r, o, x, i) => ObjSigAnalog.GetInput10V(r, o, Index(x), i)),
            Sig("Input20mA", "AIn", (r, o, x, i) => ObjSigAnalog.GetInput20mA(r, o, Index(x), i)),
            Sig("AnalogX", "AIn", (r, o, x, i) => ObjSigAnalog.GetInputX(r, o, Index(x), i)),
            Sig("Lux", "AIn", (r, o, x, i) => ObjSigAnalog.GetLux(r, o, Min(x, 0), Max(x, 100000), i)),
            Sig("BusDuplineV", ObjIdentity.IDENTITY_DIAG_BUSV, (r, o, x, i) => Diagnostic(r, o, VarNameHelper.BusV, i)),
            Sig("DctkWh", ObjIdentity.IDENTITY_xWh, (r, o, x, i) => ObjDct.GetDctkWhlx(r, VarNameHelper.kWh, Phase(x), i)),
            Sig("DctkW", ObjIdentity.IDENTITY_xW, (r, o, x, i) => ObjDct.GetDctkW(r, VarNameHelper.kW, Phase(x), i)),
            Sig("DctkVA", ObjIdentity.IDENTITY_xVA, (r, o, x, i) => ObjDct.GetDctkVA(r, VarNameHelper.kVA, Phase(x), i)),
            Sig("Dctkvar", ObjIdentity.IDENTITY_xVar, (r, o, x, i) => ObjDct.GetDctkvar(r, VarNameHelper.kvar, Phase(x), i)),
            Sig("DctV", ObjIdentity.IDENTITY_xV, (r, o, x, i) => ObjDct.GetDctV(r, VarNameHelper.V, Phase(x), i)),
            Sig("DctA", ObjIdentity.IDENTITY_xA, (r, o, x, i) => ObjDct.GetDctA(r, VarNameHelper.A, Phase(x), i)),
            Sig("DctPF", ObjIdentity.IDENTITY_xPF, (r, o, x, i) => ObjDct.GetDctPF(r, VarNameHelper.PF, Phase(x), i)),
            Sig("Sig", ObjIdentity.IDENTITY_DaliT8S, (r, o, x, i) => ObjSigOutput.GetDaliT8Signal(r, o, Index(x), i)),
            Sig("Grp", ObjIdentity.IDENTITY_DaliT8G, (r, o, x, i) => ObjSigOutput.GetDaliT8Group(r, o, Index(x), i)),
        };

        private static readonly IDictionary<string, string> PartNumbers = typeof(PartNumbersString).GetFields()
            .Select(f => f.GetValue(null)).OfType<string>().GroupBy(pn => pn.Replace("_", "")).ToDictionary(g => g.Key, g => g.First());

        private static Tuple<Func<ObjectTypeInfo>, Bits?> Root(Func<ObjectTypeInfo> get, Bits? bits) => Tuple.Create(get, bits);

        private static Tuple<string, string, Func<ObjEnum, int, string, string, ObjectTypeInfo>> Sig(string varName, string identity, Func<ObjEnum, int, string, string, ObjectTypeInfo> get) =>
            Tuple.Create(varName, identity, get);

        private static ObjectTypeInfo Submaster(string pn) => ObjModule.GetSubmaster(pn, pn, pn, "");

        /// <summary>The var index of the name's rest: "In1" and "Out1" give "01", "Def" gives "".</summary>
        private static string Index(string rest)
        {
            var m = Regex.Match(rest, @"(?:^|In|Out)(\d+)$");
            return m.Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString("00", CultureInfo.InvariantCulture) : "";
        }

        /// <summary>The range of the name's rest: "T_40_80" is -40 to 80, "L_0_100K" 0 to 100000.</summary>
        private static double Min(string rest, double none)
        {
            var m = Regex.Match(rest, @"_(\d+)_");
            return m.Success ? 0 - double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : none;
        }

        private static double Max(string rest, double none)
        {
            var m = Regex.Match(rest, @"_\d+_(\d+)(K?)");
            return m.Success ? double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * (m.Groups[2].Value == "K" ? 1000 : 1) : none;
        }

        /// <summary>The phase of the name's rest: "l1Def" is L1, "l1nDef" L1N.</summary>
        private static string Phase(string rest) => rest.Replace("Def", "").ToUpperInvariant();

        /// <summary>
        /// The status bits: the table named like the module (or the longest that starts its name),
        /// else the submaster's, else the wireless switches' or the smart modules' standard one.
        /// </summary>
        private static Bits StatusBits(ObjEnum root)
        {
            if (Modules.TryGetValue(root, out var known) && known.Item2.HasValue)
                return known.Item2.Value;
            var named = Enum.GetValues(typeof(Bits)).Cast<Bits>().Where(b => root.ToString().StartsWith(b.ToString(), StringComparison.Ordinal))
                .OrderByDescending(b => b.ToString().Length).ToList();
            if (named.Any())
                return named[0];
            return (Tag(root) ?? "").StartsWith(ModuleTag.TreeBus.Widup, StringComparison.Ordinal) ? Bits.WidupSwitch : Bits.SmartStd;
        }

        private static string Tag(ObjEnum obj) => typeof(ModuleTag.PN).GetField(obj.ToString())?.GetValue(null) as string;

        /// <summary>A diagnostic signal of the var name's template, for the members no ObjSig builder makes.</summary>
        private static ObjectTypeInfo Diagnostic(ObjEnum root, int ordinal, string varName, string identity)
        {
            var signal = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            signal.sigProp.SignalVarName = varName;
            var info = new ObjectTypeInfo(root, ordinal, identity);
            info.AddToModuleSignalObject(signal);
            return info;
        }

        private static Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>> Family(Func<ObjectTypeInfo> get, Func<ObjEnum, int, ObjectTypeInfo> getSignal)
        {
            return Tuple.Create(get, getSignal);
        }

        private static ObjectTypeInfo Module(string name, string tag)
        {
            var pn = PartNumbers.TryGetValue(name, out var written) ? written : name;
            return ObjModule.Get(pn, tag, pn, pn, "");
        }

        public static IDictionary<ObjEnum, ObjectTypeInfo> FillDictionary()
        {
            var dic = new Dictionary<ObjEnum, ObjectTypeInfo>();
            dic.Add(ObjEnum.Location, ObjLocation.Get());

            // The function block runs from FnSystem to FnMotorTilt; a member belongs to the last
            // root above it.
            Tuple<Func<ObjectTypeInfo>, Func<ObjEnum, int, ObjectTypeInfo>> family = null;
            var ordinal = 0;
            for (var obj = ObjEnum.FnSystem; obj <= ObjEnum.FnMotorTilt; obj++)
            {
                if (Families.TryGetValue(obj, out var root))
                {
                    family = root;
                    ordinal = 0;
                    dic.Add(obj, family.Item1());
                }
                else if (family?.Item2 != null)
                {
                    dic.Add(obj, family.Item2(obj, ordinal++));
                }
            }

            // The DALI-2 gear, group and instance signals take their own builders.
            dic.Add(ObjEnum.GwDali2GearSig, ObjDali2.GetDali2GearSignal());
            for (var i = 0; i < 16; i++)
                dic.Add(ObjEnum.GwDali2Grp00 + i, ObjDali2.GetDali2GearGroupSignal(ObjEnum.GwDali2GroupGears, i, i.ToString("00", CultureInfo.InvariantCulture)));
            for (var i = 0; i < 32; i++)
                dic.Add(ObjEnum.GwDali2Inst00 + i, ObjDali2.GetInstance(i + 1, i.ToString("00", CultureInfo.InvariantCulture)));

            // The module block follows the functions to the end of ObjEnum.
            ObjEnum? module = null;
            var counts = new Dictionary<string, int>();
            foreach (var obj in Enum.GetValues(typeof(ObjEnum)).Cast<ObjEnum>().Where(o => o > ObjEnum.FnMotorTilt))
            {
                var name = obj.ToString();
                var tag = Tag(obj);
                if (tag != null || Modules.ContainsKey(obj))
                {
                    module = obj;
                    ordinal = 0;
                    counts.Clear();
                    dic.Add(obj, tag != null ? Module(name, tag) : Modules[obj].Item1());
                    continue;
                }
                if (module == null || !name.StartsWith(module.ToString(), StringComparison.Ordinal))
                    continue;
                var rest = name.Substring(module.ToString().Length);
                var rule = Signals.FirstOrDefault(s => rest.StartsWith(s.Item1, StringComparison.Ordinal));
                var place = ordinal++;
                if (rule == null || dic.ContainsKey(obj))
                    continue;
                var identity = rule.Item2;
                if (identity == "In" || identity == "Out" || identity == "Pir" || identity == "AIn")
                {
                    counts[identity] = counts.TryGetValue(identity, out var n) ? n + 1 : 1;
                    identity += counts[identity];
                }
                dic.Add(obj, rule.Item3(module.Value, place, rest.Substring(rule.Item1.Length), identity));
            }
            return dic;
        }
    }
}
