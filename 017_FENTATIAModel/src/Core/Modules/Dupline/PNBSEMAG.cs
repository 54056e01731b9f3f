/*
 * Models a Dupline alarm product with one alarm switch signal. It fixes the part number and
 * AlarmProduct family, registers a property set under ObjEnum.BSEMAG, and creates a single signal
 * with the caller's temp value.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBSEMAG : BaseDupline
{
    public static PNBSEMAG GetInstance(int? id, bool? temp)
    {
        return new PNBSEMAG(id, temp);
    }

    public PNBSEMAG(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BSE_MAG";
        Family = ElementFamilies.Module__AlarmProduct;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BSEMAG,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // The signal is tagged SimplePush, like the alarm switches of PNBSAIND and PNBSAINDA.
        this.CreateModuleSignal(temp, ObjEnum.BSEMAGSwitchAlarm, "SimplePush");
    }
}
