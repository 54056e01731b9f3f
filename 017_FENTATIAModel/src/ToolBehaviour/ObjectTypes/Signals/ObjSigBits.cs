/*
 * Builds the diagnostic bit-field signal for a device kind. GetDiagBits fetches the signal info
 * registered under "Bits", names it and sets its type flag, then hands it to SetBitLabels.
 * SetBitLabels uses BitsEnum to pick a map from bit index to localization key. GetDiagBits then
 * derives ValueMax from how many labels were stored and wraps the signal in an ObjectTypeInfo
 * called "DiagBits" for the given provider and ordinal. SetBitLabels is public, so it can also
 * relabel a signal info built elsewhere; it changes nothing but BitLabels.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using SP = FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;
using System.Collections.Generic;
using System;
using System.Linq;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals
{
    public static class ObjSigBits
    {
        /// <summary>
        /// Selects which label table SetBitLabels assigns. Several members share one table; for
        /// example, the six SH2D500W/SHJWD200W members all get the same ten labels. SHDWEM16A230 is
        /// the only member with no case, so passing it leaves BitLabels as it was.
        /// </summary>
        public enum BitsEnum
        {
            SH2D500W1230,
            SH2D500WE230,
            SH2RE16A2E230,
            SH2EM16A230,
            SB2DALIT8230,
            SHDWRE16AE230,
            SHJWD200WE115,
            SHJWD200WE230,
            SHJWD200WEBLS230,
            SHJWD200WEWLS230,
            SHJWRE10AE115,
            SHJWRE10AE230,
            SHJWRE10AEBLS230,
            SHJWRE10AEWLS230,
            SHDWEM16A230,
            WidupSwitch,
            SBP2WREP230,
            SHJWINS04,
            SHJWEM16,
            UWPM,
            UWPA,
            SH2WBU,
            MCG,
            MCGDUG,
            SmartStd,
            DctBus,
            DctModule,
            GwDali2,
            GwDali2Gear,
            GwDali2Device,
            GwDali2Instance,
            FxSystem,
        }

        /// <summary>
        /// Returns a new ObjectTypeInfo holding one "Bits" signal labelled for be. SetBitLabels
        /// must run before ValueMax is computed, because the limit is taken from the size of the
        /// label map it stores.
        /// </summary>
        public static ObjectTypeInfo GetDiagBits(ObjectTypes.ObjEnum providerObj, int ordinal, BitsEnum be)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Bits");
            // SignalVarName and TypeFlag are assigned outright, so any flags the fetched info
            // already carried are replaced rather than combined.
            om.sigProp.SignalVarName = "Bits";
            om.sigProp.TypeFlag = ObjectTypes.DefaultDiagBits;

            SetBitLabels(om, be);

            // The pattern test is false on null or on any other map type, and ValueMax then keeps
            // its previous value. This happens, for example, when be has no case in SetBitLabels
            // and BitLabels was still null.
            if (om.sigProp.BitLabels is Dictionary<int, string> de)
            {
                // With n labels the limit is 2^(n+1). The ten-label dimmer table gives 2^11 =
                // 2048, and the three-label UWPM table gives 2^4 = 16. Each table's keys run
                // without gaps from 0, so n - 1 is the highest labelled bit.
                om.sigProp.ValueMax = Math.Pow(2, de.Count() + 1);
            }


            // The wrapper is named "DiagBits" whatever be is; only the labels and ValueMax differ
            // between device kinds.
            var oi = new ObjectTypeInfo(providerObj, ordinal, "DiagBits");
            oi.AddToModuleSignalObject(om);

            return oi;
        }



        /// <summary>
        /// Replaces om.sigProp.BitLabels with a dictionary chosen by be, keyed by bit position and
        /// holding localization keys rather than display text. Every call builds a new dictionary,
        /// so two signals never share one map. om must be non-null, since its sigProp is read
        /// directly.
        /// </summary>
        public static void SetBitLabels(ObjectSignalInfo om, BitsEnum be)
        {
            switch (be)
            {
                // Dimmer-type members: bits 0-2 carry the common module status (programming, not
                // connected, configuration error). Bits 3-9 carry load, overload, short,
                // over-temperature, spike, peak and hardware flags.
                case BitsEnum.SH2D500W1230:
                case BitsEnum.SH2D500WE230:
                case BitsEnum.SHJWD200WE115:
                case BitsEnum.SHJWD200WE230:
                case BitsEnum.SHJWD200WEBLS230:
                case BitsEnum.SHJWD200WEWLS230:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Signal.Properties.Global.Bits.Load }, { 4, Localization.Keys.Signal.Properties.Global.Bits.OverLoad }, { 5, Localization.Keys.Signal.Properties.Global.Bits.Short }, { 6, Localization.Keys.Signal.Properties.Global.Bits.OverTemp }, { 7, Localization.Keys.Signal.Properties.Global.Bits.Spike }, { 8, Localization.Keys.Signal.Properties.Global.Bits.Peak }, { 9, Localization.Keys.Signal.Properties.Global.Bits.Hw } };
                    break;

                // This table shares bits 0-2 with the dimmer table but differs after them:
                // overload is at 3, hardware at 4 and load at 5. A bit's meaning therefore cannot
                // be carried over from another table.
                case BitsEnum.SH2RE16A2E230:
                case BitsEnum.SH2EM16A230:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Signal.Properties.Global.Bits.OverLoad }, { 4, Localization.Keys.Signal.Properties.Global.Bits.Hw }, { 5, Localization.Keys.Signal.Properties.Global.Bits.Load } };
                    break;

                // Unlike the module tables around it, this one has no programming, not-connected
                // or configuration bits at 0-2. Its eight bits start with a device hardware flag
                // and end with the general hardware flag at 7, so GetDiagBits sets ValueMax to 2^9
                // = 512.
                case BitsEnum.SB2DALIT8230:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Signal.Properties.Global.Bits.HwDev }, { 1, Localization.Keys.Signal.Properties.Global.Bits.Lamp }, { 2, Localization.Keys.Signal.Properties.Global.Bits.Conflict }, { 3, Localization.Keys.Signal.Properties.Global.Bits.NoReplay }, { 4, Localization.Keys.Signal.Properties.Global.Bits.NoReplayAll }, { 5, Localization.Keys.Signal.Properties.Global.Bits.BusShort }, { 6, Localization.Keys.Signal.Properties.Global.Bits.BusLow }, { 7, Localization.Keys.Signal.Properties.Global.Bits.Hw } };
                    break;

                // Five labels: the common bits 0-2 plus load at 3 and overload at 4, which gives
                // ValueMax 2^6 = 64 in GetDiagBits.
                case BitsEnum.SHDWRE16AE230:
                case BitsEnum.SHJWRE10AE115:
                case BitsEnum.SHJWRE10AE230:
                case BitsEnum.SHJWRE10AEBLS230:
                case BitsEnum.SHJWRE10AEWLS230:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Signal.Properties.Global.Bits.Load }, { 4, Localization.Keys.Signal.Properties.Global.Bits.OverLoad } };
                    break;

                case BitsEnum.UWPM:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.SomeModuleErr } };
                    break;

                // Nine flags taken from the Lora status keys at bits 0-8, so GetDiagBits sets
                // ValueMax to 2^10 = 1024.
                case BitsEnum.UWPA:
                    om.sigProp.BitLabels = new Dictionary<int, string>() {
                        { 0, Localization.Keys.Module.Status.Lora.Flag.Joining },
                        { 1, Localization.Keys.Module.Status.Lora.Flag.DataReceiving },
                        { 2, Localization.Keys.Module.Status.Lora.Flag.JoinErr },
                        { 3, Localization.Keys.Module.Status.Lora.Flag.PayloadErr },
                        { 4, Localization.Keys.Module.Status.Lora.Flag.DataTimeout },
                        { 5, Localization.Keys.Module.Status.Lora.Flag.MeterAutoscan },
                        { 6, Localization.Keys.Module.Status.Lora.Flag.MeterNotConected },
                        { 7, Localization.Keys.Module.Status.Lora.Flag.MeterErrType },
                        { 8, Localization.Keys.Module.Status.Lora.Flag.MeterErrConf }
                    };
                    break;

                case BitsEnum.WidupSwitch:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Module.Status.BatteryErr } };
                    break;

                case BitsEnum.SBP2WREP230:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr } };
                    break;

                case BitsEnum.SHJWINS04:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Module.Status.LowVoltage } };
                    break;

                case BitsEnum.SHJWEM16:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Signal.Properties.Global.Bits.Load } };
                    break;

                // Largest table, with twelve bits. Bit 2 takes the NotSinked key where other
                // tables put the configuration error, and bits 4-11 use the McgBitErr keys.
                // ValueMax becomes 2^13 = 8192.
                case BitsEnum.MCG:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.NotSinked }, { 3, Localization.Keys.Module.Status.SomeModuleErr }, { 4, Localization.Keys.Module.Status.McgBitErr.DupShort }, { 5, Localization.Keys.Module.Status.McgBitErr.DupVolt }, { 6, Localization.Keys.Module.Status.McgBitErr.DupOverloadErr }, { 7, Localization.Keys.Module.Status.McgBitErr.DupOverloadWarning }, { 8, Localization.Keys.Module.Status.McgBitErr.PulldownErr }, { 9, Localization.Keys.Module.Status.McgBitErr.ModuleInverted }, { 10, Localization.Keys.Module.Status.McgBitErr.PosToPowShort }, { 11, Localization.Keys.Module.Status.McgBitErr.Hw } };
                    break;

                case BitsEnum.SH2WBU:
                case BitsEnum.MCGDUG:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Module.Status.SomeModuleErr } };
                    break;

                // Same four labels as the SH2WBU/MCGDUG case, kept as a separate case.
                case BitsEnum.SmartStd:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.ConfigErr }, { 3, Localization.Keys.Module.Status.SomeModuleErr } };
                    break;

                case BitsEnum.DctBus:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.SomeModuleErr } };
                    break;

                // Differs from DctBus only at bit 2, which uses SomeErr instead of SomeModuleErr.
                case BitsEnum.DctModule:
                    om.sigProp.BitLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Module.Status.Programming }, { 1, Localization.Keys.Module.Status.NotConnected }, { 2, Localization.Keys.Module.Status.SomeErr } };
                    break;

                // Gateway table: not-connected sits at bit 0 rather than bit 1, and bits 1-5 use
                // the Dali2.Gw.Diag "Some..." keys for disconnection, conflict, gear, lamp and
                // device errors.
                case BitsEnum.GwDali2:
                    om.sigProp.BitLabels = new Dictionary<int, string> { { 0, Localization.Keys.Module.Status.NotConnected }, { 1, Localization.Keys.Dali2.Gw.Diag.SomeDisconected }, { 2, Localization.Keys.Dali2.Gw.Diag.SomeConflict }, { 3, Localization.Keys.Dali2.Gw.Diag.SomeErrGear }, { 4, Localization.Keys.Dali2.Gw.Diag.SomeErrLamp }, { 5, Localization.Keys.Dali2.Gw.Diag.SomeErrDev } };
                    break;

                // The gear, device and instance tables below use only Dali2 keys, with ten, nine
                // and six bits respectively. GetDiagBits therefore sets ValueMax to 2048, 1024 and
                // 128.
                case BitsEnum.GwDali2Gear:
                    om.sigProp.BitLabels = new Dictionary<int, string> { { 0, Localization.Keys.Dali2.Gear.Diag.Disconected }, { 1, Localization.Keys.Dali2.Gear.Diag.Conflict }, { 2, Localization.Keys.Dali2.Gear.Diag.FailureGear }, { 3, Localization.Keys.Dali2.Gear.Diag.FailureLamp }, { 4, Localization.Keys.Dali2.Gear.Diag.LampOn }, { 5, Localization.Keys.Dali2.Gear.Diag.LimitErr }, { 6, Localization.Keys.Dali2.Gear.Diag.FadeOn }, { 7, Localization.Keys.Dali2.Gear.Diag.ResetState }, { 8, Localization.Keys.Dali2.Gear.Diag.SaMask }, { 9, Localization.Keys.Dali2.Gear.Diag.PowerOn } };
                    break;

                case BitsEnum.GwDali2Device:
                    om.sigProp.BitLabels = new Dictionary<int, string> { { 0, Localization.Keys.Dali2.Device.Diag.Disconected }, { 1, Localization.Keys.Dali2.Device.Diag.Conflict }, { 2, Localization.Keys.Dali2.Device.Diag.InputError }, { 3, Localization.Keys.Dali2.Device.Diag.QuiescentMode }, { 4, Localization.Keys.Dali2.Device.Diag.SaMask }, { 5, Localization.Keys.Dali2.Device.Diag.AppActive }, { 6, Localization.Keys.Dali2.Device.Diag.AppCtrlErr }, { 7, Localization.Keys.Dali2.Device.Diag.PowerOn }, { 8, Localization.Keys.Dali2.Device.Diag.ResetState } };
                    break;

                case BitsEnum.GwDali2Instance:
                    om.sigProp.BitLabels = new Dictionary<int, string> { { 0, Localization.Keys.Dali2.Instance.Diag.NotEnabled }, { 1, Localization.Keys.Dali2.Instance.Diag.Err0 }, { 2, Localization.Keys.Dali2.Instance.Diag.Err1 }, { 3, Localization.Keys.Dali2.Instance.Diag.Err2 }, { 4, Localization.Keys.Dali2.Instance.Diag.Err3 }, { 5, Localization.Keys.Dali2.Instance.Diag.Err4 } };
                    break;

                // System-function table: five bits from the Function.System.DiagBits keys, one per
                // service (two Modbus RTU, Modbus TCP, internet connection, MQTT), giving ValueMax
                // 64.
                case BitsEnum.FxSystem:
                    om.sigProp.BitLabels = new Dictionary<int, string> { { 0, Localization.Keys.Function.System.DiagBits.ModbusRtu1 }, { 1, Localization.Keys.Function.System.DiagBits.ModbusRtu2 }, { 2, Localization.Keys.Function.System.DiagBits.ModbusTcp }, { 3, Localization.Keys.Function.System.DiagBits.InternetConnection }, { 4, Localization.Keys.Function.System.DiagBits.MqttService } };
                    break;

            }


        }
    }
}
