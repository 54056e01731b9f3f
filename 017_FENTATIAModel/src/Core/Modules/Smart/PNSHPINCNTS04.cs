#region USING DIRECTIVES

using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Four-channel counter input with the same signal layout as SHPINCNT4 under its own object
    /// type keys.
    /// </summary>
    internal class PNSHPINCNTS04 : BaseSmart
    {
        public static PNSHPINCNTS04 GetInstance(int? id, bool? temp)
        {
            return new PNSHPINCNTS04(id, temp);
        }
        public PNSHPINCNTS04(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHPINCNTS04";
            // Same family and network as SHPINCNT4, so both appear together in family lists.
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            // "PeopleCounter" property set is shared with SHPINCNT4.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPINCNTS04, "StatusSmartDevice", "PeopleCounter");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNTS04Status, null, null);
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNTS04CounterSwitchPushButtonIn1, "StdCounterSwitchPush");
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNTS04CounterSwitchPushButtonIn2, "StdCounterSwitchPush");
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNTS04CounterSwitchPushButtonIn3, "StdCounterSwitchPush");
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNTS04CounterSwitchPushButtonIn4, "StdCounterSwitchPush");
        }
        /// <summary>
        /// Consumption and minimum voltage match SHPINCNT4 exactly.
        /// </summary>
        protected override double OnGetConsumption()
        { return 3.2; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
