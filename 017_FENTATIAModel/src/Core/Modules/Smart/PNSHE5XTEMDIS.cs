/*
 * Models the SHE5XTEMDIS smart module in the TempDisplay family on the SmartDupline network. Id
 * and temp go to BaseSmart via the factory or constructor. ModuleHelper builds the properties from
 * StatusSmartDevice and TemdisX. It also builds three signals, none with an extra tag: status, a
 * T_50_100 temperature range and its Sys variant.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XTEMDIS : BaseSmart
    {
        /// <summary>
        /// One new instance per call.
        /// </summary>
        public static PNSHE5XTEMDIS GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XTEMDIS(id, temp);
        }

        public PNSHE5XTEMDIS(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XTEMDIS";
           Family = ElementFamilies.Module__TempDisplay;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XTEMDIS, "StatusSmartDevice",
                "TemdisX");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XTEMDISStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XTEMDISTemperatureRangeT_50_100 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XTEMDISTemperatureRangeT_50_100Sys );
        }

        /// <summary>
        /// Fixed at 2, with minimum bus voltage fixed at 4.5 below.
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
