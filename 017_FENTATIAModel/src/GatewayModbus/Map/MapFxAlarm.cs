/*
 * Builds the Modbus map of an alarm function: one provider for the function, a group of eight
 * read-only status registers, and one register for each alarm setting, then hands the provider to
 * the gateway. A static counter shared with GetRegisterStatus numbers all of them in order.
 * GetRegisterStatus is therefore only meaningful while BuildMap runs, right after the status group
 * has taken its index.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxAlarm
    {
        /// <summary>
        /// Reset at the start of each BuildMap and advanced by GetRegisterStatus as well.
        /// </summary>
        private static int index;
        public static void BuildMap(FnBase fb)
        {
            // Any function that is not an FnAlarm is ignored.
            var fA = fb as FnAlarm;
            if (fA == null) return;
            // C# evaluates arguments left to right. So after the provider takes 0, the status
            // group takes 1 before GetRegisterStatus numbers its registers 2 to 9. Action then
            // gets 10, ResetTimer 11, SirenTimer 12, AutoReset 13, AutoSiren 14 and RtcLocal 15.
            index = 0;
            // Carica la lista delle registri
            var fnMap = new ModbusInfoProvider
            {
                Index = index++,                                    // Index ordinale dell'oggetto
                NodeType = NodeType.FUNCTION,                       // Tipo oggetto
                Element = fA.RawFunction,                           // Riferimento all'oggetto se in memoria
                Id = fA.RawFunction.UId,                            // ID con cui è memorizzato nel DB
                ParId = fA.RawFunction.ParentMod.UId,               // ID parent con cui è memorizzato nel DB
                Name = fA.RawFunction.Name,                         // Nome del gruppo
                Path = fA.RawFunction.Path                          // Path completo del gruppo
            };
            // Recupera dati utente
            Map.RecoveryModbusObjectUserData(fnMap);
            // Add modbus registers
            Map.AddModbusObject(index++, fnMap, fA.RawFunction, fA.Status, GetRegisterStatus(fA.Status));
            // Action gets a fixed one-UINT layout and the FxAlarmAction note.
            Map.AddModbusObject(index++, fnMap, fA.RawFunction, fA.Action, Fun.REG_WRITE, new SizeDynamic(DType.UINT, 1), Note.Note.NoteEnum.FxAlarmAction, false, true);
            // The timer and auto settings take their layout from each option's Content.
            Map.AddModbusObject(index++, fnMap, fA.RawFunction, fA.ResetTimer, Fun.REG_WRITE, new SizeDynamic(fA.ResetTimer.Content));
            Map.AddModbusObject(index++, fnMap, fA.RawFunction, fA.SirenTimer, Fun.REG_WRITE, new SizeDynamic(fA.SirenTimer.Content));
            Map.AddModbusObject(index++, fnMap, fA.RawFunction, fA.AutoReset, Fun.REG_WRITE, new SizeDynamic(fA.AutoReset.Content));
            Map.AddModbusObject(index++, fnMap, fA.RawFunction, fA.AutoSiren, Fun.REG_WRITE, new SizeDynamic(fA.AutoSiren.Content));
            // RtcLocal uses the RtcActivities overload with REG_WRITE and no note.
            Map.AddModbusObject(index++, fnMap, fA.RawFunction, fA.RtcLocal, Fun.REG_WRITE);
            // Aggiungi le informazioni alla mappa principale
            GatewayModbus.AddModbusProvider(fnMap);
        }
        /// <summary>
        /// All eight registers are REG_READ and keyed by the status parameter id plus each asset's
        /// name. State and Flags have fixed sizes and their own notes; the others are sized from
        /// their assets.
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterStatus(AlarmStatus status)
        {
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.REG_READ, new SizeDynamic(DType.UINT, 1), Note.Note.NoteEnum.FxAlarmState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.REG_READ, new SizeDynamic(DType.UINT32, 1), Note.Note.NoteEnum.FxAlarmFlag),
                Map.GetRegisterFromOpt(index++, status, status.TimerReset, "tr", Fun.REG_READ, new SizeDynamic(status.TimerReset)),
                Map.GetRegisterFromOpt(index++, status, status.TimerSiren, "ts", Fun.REG_READ, new SizeDynamic(status.TimerSiren)),
                Map.GetRegisterFromOpt(index++, status, status.Lamp, "l", Fun.REG_READ, new SizeDynamic(status.Lamp)),
                Map.GetRegisterFromOpt(index++, status, status.UtcAlarmOn, "un", Fun.REG_READ, new SizeDynamic(status.UtcAlarmOn)),
                Map.GetRegisterFromOpt(index++, status, status.UtcAlarmOff, "uf", Fun.REG_READ, new SizeDynamic(status.UtcAlarmOff)),
                Map.GetRegisterFromOpt(index++, status, status.UtcAlarmAck, "ua", Fun.REG_READ, new SizeDynamic(status.UtcAlarmAck))
            };
        }
        /// <summary>
        /// Resolves the gateway singleton on every access.
        /// </summary>
        private static IGatewayModbus GatewayModbus
        {
            get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; }
        }
    }
}
