/*
 * Models a Dupline alarm product with a single alarm switch signal: fixed part number,
 * AlarmProduct family and SimpleDupline network, a property set under ObjEnum.BSAIND, and one
 * signal built with the caller's temp.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBSAIND : BaseDupline
{
    public static PNBSAIND GetInstance(int? id, bool? temp)
    {
        return new PNBSAIND(id, temp);
    }

    public PNBSAIND(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BSA_IND";
        Family = ElementFamilies.Module__AlarmProduct;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BSAIND,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // The alarm switch is tagged SimplePush, the same tag the push-button modules use.
        this.CreateModuleSignal(temp, ObjEnum.BSAINDSwitchAlarm, "SimplePush");
    }
}
