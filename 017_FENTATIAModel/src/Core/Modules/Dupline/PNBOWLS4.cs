/*
 * Models a Dupline light switch with four push-button inputs and four LED outputs. It fixes the
 * part number and families, registers a property set under ObjEnum.BOWLS4, and creates the eight
 * signals with the temp value passed in. GetInstance builds a new object each time through the
 * constructor, which forwards id and temp to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBOWLS4 : BaseDupline
{
    public static PNBOWLS4 GetInstance(int? id, bool? temp)
    {
        return new PNBOWLS4(id, temp);
    }

    public PNBOWLS4(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BOW_LS4";
        Family = ElementFamilies.Module__LightSwitch;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BOWLS4,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // Signal order is buttons In1 to In4, tagged SimplePush, then LEDs Out1 to Out4, tagged
        // SimpleFastOUT.
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4PushButtonIn1,"SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4PushButtonIn2,"SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4PushButtonIn3,"SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4PushButtonIn4,"SimplePush");
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4DigOutLedOut1,"SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4DigOutLedOut2,"SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4DigOutLedOut3,"SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BOWLS4DigOutLedOut4,"SimpleFastOUT");
    }
}
