/*
 * Builds the Modbus register map for a sequence function and registers it with the gateway
 * singleton. BuildMap creates the provider node and adds the status object with seven input
 * registers from GetRegisterStatus. It then adds holding objects for the action, new-start work
 * mode, auto recycle, recycle timer, disable timer and RTC. The provider is registered last. A
 * static counter, reset at each BuildMap, numbers every entry in call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;
using DType = FENTATIA.Model.GatewayModbus.RegEnum.DType;
using NodeType = FENTATIA.Model.GatewayModbus.RegEnum.NodeType;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxSequence
    {
        /// <summary>
        /// Trace of the numbering: provider 0, status object 1 with registers 2–8, action 9. The
        /// work mode, auto recycle, recycle timer, disable timer and RTC follow at 10 through 14.
        /// </summary>
        static int index = 0;



        public static void BuildMap(FnBase fb)
        {
            FnSequence fn = fb as FnSequence;

            // Anything that is not an FnSequence is ignored and no provider is registered.
            if (fn == null)
            { return; }

            // Restart numbering so this function's entries begin at 0 regardless of earlier calls.
            index = 0;

            // The provider gathers all objects below and reaches the gateway only after the last
            // one is added.
            ModbusInfoProvider mip = new ModbusInfoProvider();

            // FxSequence
            mip.Index = index++;
            mip.NodeType = NodeType.Function;
            mip.Element = fn.RawFunction;
            mip.Id = fn.RawFunction.UId;
            mip.ParId = fn.RawFunction.ParentMod.UId;
            mip.Name = fn.RawFunction.Name;
            mip.Path = fn.RawFunction.Path;
            // Recovery address from selected instance keep address
            Map.RecoveryModbusObjectUserData(mip);


            // status
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
            // action basic    
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Action, Fun.Holding, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxSequenceAction, false, true);
            // new start work mode
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.NewStartWorkMode, Fun.Holding, new SizeDynamic(fn.NewStartWorkMode.Content), Note.Note.NoteEnum.FxSequenceNewStartWorkMode, false, false);
            // auto recycle
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.AutoRecycle, Fun.Holding, new SizeDynamic(fn.AutoRecycle.Content), Note.Note.NoteEnum.None, false);
            // timer recycle
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TimerRecycle, Fun.Holding, new SizeDynamic(fn.TimerRecycle.Content), Note.Note.NoteEnum.None, false, false);
            // timer disable
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TimerDisable, Fun.Holding, new SizeDynamic(fn.TimerDisable.Content), Note.Note.NoteEnum.None, false, false);
            // rtc
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.RtcLocal, Fun.Holding, Note.Note.NoteEnum.None, false);

            // add object in GatewayModbus
            GatewayModbus.AddModbusProvider(mip);
        }

        /// <summary>
        /// State and flags have explicit single UInt16 sizes, while step, step count and the three
        /// live timers take their size from their own options. All seven are input registers, and
        /// none depends on configuration, unlike the tilt and jumper-controlled registers of the
        /// motor map.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(SequenceStatus status)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxSequenceState, false),
                // flags
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxSequenceFlag, false),
                // step
                Map.GetRegisterFromOpt(index++, status, status.Step, "st", Fun.Input, new SizeDynamic(status.Step), Note.Note.NoteEnum.None, false),
                // steps
                Map.GetRegisterFromOpt(index++, status, status.Steps, "sts", Fun.Input, new SizeDynamic(status.Steps), Note.Note.NoteEnum.None, false),
                // timer step
                Map.GetRegisterFromOpt(index++, status, status.TimerStepLive, "ts", Fun.Input, new SizeDynamic(status.TimerStepLive), Note.Note.NoteEnum.None, false),
                // timer recycle
                Map.GetRegisterFromOpt(index++, status, status.TimerRecycleLive, "tr", Fun.Input, new SizeDynamic(status.TimerRecycleLive), Note.Note.NoteEnum.None, false),
                // timer disable
                Map.GetRegisterFromOpt(index++, status, status.TimerDisableLive, "td", Fun.Input, new SizeDynamic(status.TimerDisableLive), Note.Note.NoteEnum.None, false)
            };
            return list;
        }


        /// <summary>
        /// Same singleton accessor as in the other maps, written out in full because the short name
        /// here is this property.
        /// </summary>
        private static IGatewayModbus GatewayModbus { get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; } }
    }
}
