/*
 * Models a Dupline decentral input unit with two push-button inputs and two LED outputs. It fixes
 * the part number and DecentralUnits family, registers a property set under ObjEnum.BPCINCON2, and
 * builds the four signals with the temp value given. id and temp reach BaseDupline unchanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBPCINCON2 : BaseDupline
{
    public static PNBPCINCON2 GetInstance(int? id, bool? temp)
    {
        return new PNBPCINCON2(id, temp);
    }

    public PNBPCINCON2(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BPC_INCON2";
        Family = ElementFamilies.Module__DecentralUnits;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BPCINCON2,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // Buttons are created before LEDs: In1 and In2 as SimplePush, then Out1 and Out2 as
        // SimpleFastOUT.
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2SwitchPushButtonIn1, "SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2SwitchPushButtonIn2, "SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2DigOutLedOut1,"SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BPCINCON2DigOutLedOut2,"SimpleFastOUT");
    }
}
