/*
 * Models the SHE5XLS2TEMDISU smart module as a BaseSmart subclass. Construction, through the
 * static factory or directly, forwards id and temp to the base. The overrides then provide the
 * part number, the TempDisplay and SmartDupline families, the signal list, and a property set
 * keyed by the SHE5XLS2TEMDISU entry with StatusSmartDevice and TemdisLs2. Consumption and minimum
 * bus voltage are constants.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XLS2TEMDISU : BaseSmart
    {
        /// <summary>
        /// Creates a separate object per call rather than reusing one; the arguments are not
        /// checked here.
        /// </summary>
        public static PNSHE5XLS2TEMDISU GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XLS2TEMDISU(id, temp);
        }

        public PNSHE5XLS2TEMDISU(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XLS2TEMDISU";
           Family = ElementFamilies.Module__TempDisplay;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XLS2TEMDISU, "StatusSmartDevice",
                "TemdisLs2");
        }

        /// <summary>
        /// Adds nine signals in order: status, the T_50_100 range and its Sys variant, two
        /// push-button inputs sharing the TemdisLs2Input tag, and four LED outputs sharing
        /// TemdisLs2Led; temp is passed through to each.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUTemperatureRangeT_50_100 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUTemperatureRangeT_50_100Sys );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUPushButtonTemdisIn1 , "TemdisLs2Input");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUPushButtonTemdisIn2 , "TemdisLs2Input");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUDigOutLedOut1 , "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUDigOutLedOut2 , "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUDigOutLedOut3 , "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS2TEMDISUDigOutLedOut4 , "TemdisLs2Led");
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
