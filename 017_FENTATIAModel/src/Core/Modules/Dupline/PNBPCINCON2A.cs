/*
 * Models the BPC_INCON2A decentral unit, built the same way as PNBPCINCON2 but with its own part
 * number, property set ObjEnum.BPCINCON2A and BPCINCON2A signal types. GetInstance wraps the
 * constructor, which forwards id and temp to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBPCINCON2A : BaseDupline
{
    public static PNBPCINCON2A GetInstance(int? id, bool? temp)
    {
        return new PNBPCINCON2A(id, temp);
    }

    public PNBPCINCON2A(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BPC_INCON2A";
        Family = ElementFamilies.Module__DecentralUnits;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        // Every module here registers its properties with its own ObjEnum value and the fixed
        // string "StatusSmartDevice".
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BPCINCON2A,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2ASwitchPushButtonIn1, "SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2ASwitchPushButtonIn2, "SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2ADigOutLedOut1,"SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2ADigOutLedOut2,"SimpleFastOUT");
    }
}
