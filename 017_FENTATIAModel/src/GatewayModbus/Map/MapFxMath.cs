/*
 * Builds the Modbus map for a math function and registers it with the gateway. Four size
 * descriptors are derived once from the function's dynamic settings and shared by the status and
 * action registers. One provider node carries a read-only status object and an input action
 * object. A static counter, reset on each call and advanced in call order by BuildMap and both
 * helpers, numbers every entry.
 */
namespace FENTATIA.Model.GatewayModbus.Map 
{
    using System.Collections.Generic;

    using FENTATIA.Assets;
    using static FENTATIA.Model.GatewayModbus.RegEnum;
    using FENTATIA.ObjectModel.OptionModels;
    using FENTATIA.ObjectModel.OptionModels.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;

    /// <summary>
    /// Object map functions
    /// </summary>
    public static class MapFxMath 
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
            // Any function that is not a math function leaves the gateway untouched.
            FnMath fn = fb as FnMath;
            if (fn == null)
            {
                return;
            }
            
            index = 0;

            var ds = fn.GetDynamicSettings() as DynamicSettingsMath;

            // The counter is already reset at this point, but a function without
            // DynamicSettingsMath returns here with nothing registered.
            if(ds == null)
            {
                return;
            }

            // Each of the four value slots gets one descriptor built from its resolution, min, max
            // and label. The same object is reused for that slot's value, force and action
            // registers, so all three always share one scaling.
            var sd1 = new SizeDynamic(ds.Val1Resolution, ds.Val1Min, ds.Val1Max, ds.Val1Label);
            var sd2 = new SizeDynamic(ds.Val2Resolution, ds.Val2Min, ds.Val2Max, ds.Val2Label);
            var sd3 = new SizeDynamic(ds.Val3Resolution, ds.Val3Min, ds.Val3Max, ds.Val3Label);
            var sd4 = new SizeDynamic(ds.Val4Resolution, ds.Val4Min, ds.Val4Max, ds.Val4Label);

            ModbusInfoProvider mip = new ModbusInfoProvider();
            mip.Index = index++;
            mip.NodeType = NodeType.ITEM;
            mip.Element = fn.RawFunction;
            mip.Id = fn.RawFunction.UId;
            mip.ParId = fn.RawFunction.ParentMod.UId;
            mip.Name = fn.RawFunction.Name;
            mip.Path = fn.RawFunction.Path;
            
            Map.RecoveryModbusObjectUserData(mip);

            // Arguments evaluate left to right, so the status object takes 1 and its ten registers
            // take 2 to 11. The action object on the next line then gets 12, and its five
            // registers get 13 to 17.
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status, sd1, sd2, sd3, sd4));
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Action, GetRegisterAction(fn.Action, sd1, sd2, sd3, sd4), false, true);

            // Registered only after both objects and their registers have been added.
            GatewayModbus.AddModbusProvider(mip);
        }
        
        /// <summary>
        /// State and flags are single booleans, followed by a value register and a force register
        /// for each slot, both sized by that slot's descriptor. All ten are read-only.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathStatus status, SizeDynamic sd1, SizeDynamic sd2, SizeDynamic sd3, SizeDynamic sd4)
        {
            return new List<ModbusInfoObject>()
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.READ, new SizeDynamic(DType.BOOL, 1), Note.Note.NoteEnum.FxMathState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.READ, new SizeDynamic(DType.BOOL, 1), Note.Note.NoteEnum.FxMathFlag),
                Map.GetRegisterFromOpt(index++, status, status.Value1, "v1", Fun.READ, sd1),
                Map.GetRegisterFromOpt(index++, status, status.Force1, "f1", Fun.READ, sd1),
                Map.GetRegisterFromOpt(index++, status, status.Value2, "v2", Fun.READ, sd2),
                Map.GetRegisterFromOpt(index++, status, status.Force2, "f2", Fun.READ, sd2),
                Map.GetRegisterFromOpt(index++, status, status.Value3, "v3", Fun.READ, sd3),
                Map.GetRegisterFromOpt(index++, status, status.Force3, "f3", Fun.READ, sd3),
                Map.GetRegisterFromOpt(index++, status, status.Value4, "v4", Fun.READ, sd4),
                Map.GetRegisterFromOpt(index++, status, status.Force4, "f4", Fun.READ, sd4),
            };
        }

        /// <summary>
        /// The input side has a boolean action trigger followed by one value per slot. Its
        /// registers are numbered after the action object that receives them.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterAction(FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathAction action, SizeDynamic sd1, SizeDynamic sd2, SizeDynamic sd3, SizeDynamic sd4)
        {
            return new List<ModbusInfoObject>()
            {
                Map.GetRegisterFromOpt(index++, action, action.Action, "act", Fun.INPUT, new SizeDynamic(DType.BOOL, 1), Note.Note.NoteEnum.FxMathAction),
                Map.GetRegisterFromOpt(index++, action, action.Val1, "v1", Fun.INPUT, sd1),
                Map.GetRegisterFromOpt(index++, action, action.Val2, "v2", Fun.INPUT, sd2),
                Map.GetRegisterFromOpt(index++, action, action.Val3, "v3", Fun.INPUT, sd3),
                Map.GetRegisterFromOpt(index++, action, action.Val4, "v4", Fun.INPUT, sd4),
            };
        }


        /// <summary>
        /// Get current <see cref="GatewayModbus.GatewayModbus"/>
        /// </summary>
        private static IGatewayModbus GatewayModbus 
        {
            // Looked up on every access rather than cached.
            get 
            {
                return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
            }
        }        
    }
}
