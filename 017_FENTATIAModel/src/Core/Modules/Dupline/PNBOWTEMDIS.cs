/*
 * Models a Dupline temperature display: fixed part number and TempDisplay family, a property set
 * under ObjEnum.BOWTEMDIS, and three signals for room temperature, floor temperature and alarm. id
 * and temp are forwarded unchanged to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBOWTEMDIS : BaseDupline
{
    public static PNBOWTEMDIS GetInstance(int? id, bool? temp)
    {
        return new PNBOWTEMDIS(id, temp);
    }

    public PNBOWTEMDIS(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BOW_TEMDIS";
        Family = ElementFamilies.Module__TempDisplay;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BOWTEMDIS,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // None of these calls passes a tag string, so the tag comes from CreateModuleSignal's own
        // overload or default.
        this.CreateModuleSignal(temp, ObjEnum.BOWTEMDISTempRoom);
        this.CreateModuleSignal(temp, ObjEnum.BOWTEMDISTempFlr);
        this.CreateModuleSignal(temp, ObjEnum.BOWTEMDISAlarm);
    }
}
