#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Four-channel counter input; each channel gets its own "StdCounterSwitchPush" group with on,
    /// off and counter signals.
    /// </summary>
    internal class PNSHPINCNT4 : BaseSmart
    {
        public static PNSHPINCNT4 GetInstance(int? id, bool? temp)
        {
            return new PNSHPINCNT4(id, temp);
        }
        public PNSHPINCNT4(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHPINCNT4";
            // Family is DecentralUnits rather than an input family, which groups it with
            // SHPINCNTS04.
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            // Shares the "PeopleCounter" property set with SHPINCNTS04, so a change to that set
            // affects both.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPINCNT4, "StatusSmartDevice", "PeopleCounter");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNT4Status, null, null); 
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNT4CounterSwitchPushButtonIn1, "StdCounterSwitchPush");
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNT4CounterSwitchPushButtonIn2, "StdCounterSwitchPush");
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNT4CounterSwitchPushButtonIn3, "StdCounterSwitchPush");
            // normal group StdCounterSwitchPush and its signals: StatusOn, StatusOff, Counter, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINCNT4CounterSwitchPushButtonIn4, "StdCounterSwitchPush");
        }
        /// <summary>
        /// 3.2 is higher than the other input modules; it is equal to SHPINCNTS04's figure.
        /// </summary>
        protected override double OnGetConsumption()
        { return 3.2; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
