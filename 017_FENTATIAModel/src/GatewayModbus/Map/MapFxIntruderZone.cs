/*
 * Builds the Modbus map for an intruder zone function and registers it with the gateway. It
 * creates one provider node, attaches a status object with read-only live registers, then adds
 * input objects for the action, timers, auto reset and local clock. A static counter, shared with
 * GetRegisterStatus and reset on each call, gives every entry its index in call order.
 */
namespace FENTATIA.Model.GatewayModbus.Map 
{
    using System.Collections.Generic;

    using FENTATIA.Assets;
    using static FENTATIA.Model.GatewayModbus.RegEnum;
    using FENTATIA.ObjectModel.OptionModels;
    using FENTATIA.ObjectModel.OptionModels.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;

    /// <summary>
    /// Object map functions
    /// </summary>
    public static class MapFxIntruderZone 
    {        
        /// <summary>
        /// Index
        /// </summary>
        private static int index;
        
        /// <summary>
        /// Build map
        /// </summary>
        public static void BuildMap(FENTATIA.Model.Core.Functions.FnBase fb)
        {
            // Any function that is not an intruder zone leaves the gateway untouched, and nothing
            // is built or registered.
            FnIntruderZone fn = fb as FnIntruderZone;
            if (fn == null)
            {
                return;
            }
            
            // The counter is static, so it is restarted here to number each provider from zero.
            index = 0;
            ModbusInfoProvider mip = new ModbusInfoProvider();
            mip.Index = index++;
            mip.NodeType = NodeType.ITEM;
            mip.Element = fn.RawFunction;
            mip.Id = fn.RawFunction.UId;
            mip.ParId = fn.RawFunction.ParentMod.UId;
            mip.Name = fn.RawFunction.Name;
            mip.Path = fn.RawFunction.Path;
            
            // Called only after the identity fields above are set on mip.
            Map.RecoveryModbusObjectUserData(mip);

            // C# evaluates arguments left to right, so index++ gives the status object 1 before
            // GetRegisterStatus runs and numbers its seven registers 2 to 8, leaving the counter
            // at 9.
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
            
            // Action through RtcLocal then take 9 to 15 in the order written, so moving a line
            // shifts every later index.
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Action, Fun.INPUT, new SizeDynamic(DType.BOOL, 1), Note.Note.NoteEnum.FxIntruderZoneAction, false, true);
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TimerArming, Fun.INPUT, new SizeDynamic(fn.TimerArming.Content));
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TimerDisarming, Fun.INPUT, new SizeDynamic(fn.TimerDisarming.Content));
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TimerSiren, Fun.INPUT, new SizeDynamic(fn.TimerSiren.Content));
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TimerReset, Fun.INPUT, new SizeDynamic(fn.TimerReset.Content));
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.AutoReset, Fun.INPUT, new SizeDynamic(fn.AutoReset.Content), Note.Note.NoteEnum.None, false);
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.RtcLocal, Fun.INPUT);

            // Registered last, after every object has been added to the provider.
            GatewayModbus.AddModbusProvider(mip);
        }
        
        /// <summary>
        /// Each live register draws the next counter value in list order and carries a short key.
        /// State is a single boolean, Flags is a single U16, and the rest are sized from the option
        /// itself.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneStatus status)
        {
            return new List<ModbusInfoObject>()
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.READ, new SizeDynamic(DType.BOOL, 1), Note.Note.NoteEnum.FxIntruderZoneState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.READ, new SizeDynamic(DType.U16, 1), Note.Note.NoteEnum.FxIntruderZoneFlag),
                Map.GetRegisterFromOpt(index++, status, status.Lamp, "l", Fun.READ, new SizeDynamic(status.Lamp), Note.Note.NoteEnum.FxIntruderZoneStateLamp),
                Map.GetRegisterFromOpt(index++, status, status.TimerArmingLive, "ta", Fun.READ, new SizeDynamic(status.TimerArmingLive)),
                Map.GetRegisterFromOpt(index++, status, status.TimerDisarmingLive, "td", Fun.READ, new SizeDynamic(status.TimerDisarmingLive)),
                Map.GetRegisterFromOpt(index++, status, status.TimerSirenLive, "ts", Fun.READ, new SizeDynamic(status.TimerSirenLive)),
                Map.GetRegisterFromOpt(index++, status, status.TimerResetLive, "tr", Fun.READ, new SizeDynamic(status.TimerResetLive)),
            };
        }        

        
        /// <summary>
        /// Get current <see cref="GatewayModbus.GatewayModbus"/>
        /// </summary>
        private static IGatewayModbus GatewayModbus 
        {
            // Resolved on every access, so the provider goes to whatever the static Instance
            // property returns at that moment.
            get 
            {
                return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
            }
        }        
    }
}
