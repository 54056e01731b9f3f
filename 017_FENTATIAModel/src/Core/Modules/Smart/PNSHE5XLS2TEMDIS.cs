/*
 * Models the SHE5XLS2TEMDIS smart module on top of BaseSmart. A static factory and the constructor
 * pass id and temp straight to the base. The protected overrides supply the module's identity,
 * properties, signals and two fixed electrical figures. OnInitModule sets the part number and the
 * TempDisplay and SmartDupline families. The property and signal overrides hand all building to
 * ModuleHelper, passing this instance and ObjEnum entries.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XLS2TEMDIS : BaseSmart
    {
        /// <summary>
        /// Returns a new instance on every call; id and temp, nulls included, go unchanged to the
        /// constructor.
        /// </summary>
        public static PNSHE5XLS2TEMDIS GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XLS2TEMDIS(id, temp);
        }

        public PNSHE5XLS2TEMDIS(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XLS2TEMDIS";
           Family = ElementFamilies.Module__TempDisplay;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XLS2TEMDIS, "StatusSmartDevice",
                "TemdisLs2");
        }

        /// <summary>
        /// Builds nine signals: status, two temperature ranges, two push-button inputs tagged
        /// TemdisLs2Input and four LED outputs tagged TemdisLs2Led, each receiving the same temp
        /// flag.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISTemperatureRangeT_50_100 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISTemperatureRangeT_50_100Sys );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISPushButtonTemdisIn1 ,"TemdisLs2Input" );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISPushButtonTemdisIn2 ,"TemdisLs2Input" );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut1 ,"TemdisLs2Led" );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut2 ,"TemdisLs2Led" );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut3 ,"TemdisLs2Led" );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHA4XLS2TEMDISDigOutLedOut4 ,"TemdisLs2Led" );
        }

        protected override double OnGetConsumption()
        {
            return 2;
        }
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
        #endregion
    }
}
