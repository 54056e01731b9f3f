/*
 * Builds the Modbus register map for a multigate function and registers it with the gateway
 * singleton. BuildMap creates the provider node and adds a status object whose six input registers
 * come from GetRegisterStatus. It then adds a single holding object for the action and registers
 * the provider last. A static counter, reset at each BuildMap, numbers the provider, objects and
 * registers in call order.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;
using DType = FENTATIA.Model.GatewayModbus.RegEnum.DType;
using NodeType = FENTATIA.Model.GatewayModbus.RegEnum.NodeType;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxMultigate
    {
        /// <summary>
        /// Shared with GetRegisterStatus and separate from the motor map's counter. Trace: provider
        /// 0, status object 1, its registers 2–7, action 8.
        /// </summary>
        static int index = 0;



        public static void BuildMap(FnBase fb)
        {
            FnMultigate fn = fb as FnMultigate;

            // Anything that is not an FnMultigate is ignored and no provider is registered.
            if (fn == null)
            { return; }

            // Restart numbering so this function's entries begin at 0 regardless of earlier calls.
            index = 0;

            ModbusInfoProvider mip = new ModbusInfoProvider();

            // FxMultigate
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
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Action, Fun.Holding, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMultigateAction, false, true);

            // add object in GatewayModbus
            GatewayModbus.AddModbusProvider(mip);
        }

        /// <summary>
        /// Every register is a single UInt16 input register. The four formula states s1 to s4 share
        /// one note, while state and flags each have their own.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(MultigateStatus status)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMultigateState, false),
                // flags1
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMultigateFlag, false),
                // s1
                Map.GetRegisterFromOpt(index++, status, status.State1, "s1", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMultigateFormulaState, false),
                // s2
                Map.GetRegisterFromOpt(index++, status, status.State2, "s2", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMultigateFormulaState, false),
                // s3
                Map.GetRegisterFromOpt(index++, status, status.State3, "s3", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMultigateFormulaState, false),
                // s4
                Map.GetRegisterFromOpt(index++, status, status.State4, "s4", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMultigateFormulaState, false),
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
