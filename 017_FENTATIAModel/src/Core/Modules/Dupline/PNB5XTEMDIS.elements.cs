/*
 * Describes the B5X_TEMDIS temperature-display module on the SimpleDupline network: the overrides
 * set its part number and families, build properties from ObjEnum.B5XTEMDIS, and create room
 * temperature, floor temperature and alarm signals.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNB5XTEMDIS : BaseDupline
    {
        public static PNB5XTEMDIS GetInstance(int? id, bool? temp)
            => new PNB5XTEMDIS(id, temp);

        public PNB5XTEMDIS(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "B5X_TEMDIS";

            Family = ElementFamilies.Module__TempDisplay;
            NetFamily = NetworkFamilies.SimpleDupline;

            // Runs the base hook after the three assignments, so the base code sees this module's
            // values; it is the only OnInitModule in this document that calls its base.
            base.OnInitModule();
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B5XTEMDIS, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // These three calls pass no kind string, unlike every other signal call in this
            // document.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XTEMDISTempRoom);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XTEMDISTempFlr);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XTEMDISAlarm);
        }
    }
}
