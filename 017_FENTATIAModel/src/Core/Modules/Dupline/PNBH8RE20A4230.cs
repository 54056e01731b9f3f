/*
 * Models a Dupline relay module with four outputs, built like PNBH4SSTRI8230. The part number,
 * ReleModule family and SimpleDupline network are fixed, a property set is registered under
 * ObjEnum.BH8RE20A4230, and four output signals follow. Both GetInstance and the constructor pass
 * id and temp unchanged to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBH8RE20A4230 : BaseDupline
{
    public static PNBH8RE20A4230 GetInstance(int? id, bool? temp)
    {
        return new PNBH8RE20A4230(id, temp);
    }

    public PNBH8RE20A4230(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BH8_RE20A4_230";
        Family = ElementFamilies.Module__ReleModule;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BH8RE20A4230,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // Outputs 1 to 4 are created in order, each tagged SimpleFastOUT and given the caller's
        // temp.
        this.CreateModuleSignal(temp, ObjEnum.BH8RE20A4230DigOutReleOut1, "SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BH8RE20A4230DigOutReleOut2, "SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BH8RE20A4230DigOutReleOut3, "SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BH8RE20A4230DigOutReleOut4, "SimpleFastOUT");
    }
}
