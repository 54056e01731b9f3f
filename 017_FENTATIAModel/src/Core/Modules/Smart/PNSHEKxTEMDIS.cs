/*
 * Models the SHEKxTEMDIS smart module, a TempDisplay-family device on the SmartDupline network.
 * The factory and constructor forward id and temp to BaseSmart. The overrides ask ModuleHelper for
 * a property set from StatusSmartDevice and TemdisK, and for three untagged signals: status, a
 * T_50_100 temperature range and its Sys variant.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHEKxTEMDIS : BaseSmart
    {
        /// <summary>
        /// Builds a new instance on each call from the given id and temp.
        /// </summary>
        public static PNSHEKxTEMDIS GetInstance(int? id, bool? temp)
        {
            return new PNSHEKxTEMDIS(id, temp);
        }

        public PNSHEKxTEMDIS(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHEKxTEMDIS";
           Family = ElementFamilies.Module__TempDisplay;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHEKxTEMDIS, "StatusSmartDevice",
                "TemdisK");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHEKxTEMDISStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHEKxTEMDISTemperatureRangeT_50_100 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHEKxTEMDISTemperatureRangeT_50_100Sys );
        }

        /// <summary>
        /// Constant 2 regardless of state.
        /// </summary>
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
