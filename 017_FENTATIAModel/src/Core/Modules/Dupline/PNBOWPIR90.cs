/*
 * Models a Dupline motion detector with one alarm signal and one LED signal. It fixes the part
 * number and MotionDetector family, registers a property set under ObjEnum.BOWPIR90, and creates
 * both signals with the caller's temp value.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBOWPIR90 : BaseDupline
{
    public static PNBOWPIR90 GetInstance(int? id, bool? temp)
    {
        return new PNBOWPIR90(id, temp);
    }

    public PNBOWPIR90(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BOW_PIR90";
        Family = ElementFamilies.Module__MotionDetector;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BOWPIR90,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // The PIR alarm is created first with SimpleFastIN, then the LED with SimpleFastOUT.
        this.CreateModuleSignal(temp, ObjEnum.BOWPIR90PirAlarmDef, "SimpleFastIN");
        this.CreateModuleSignal(temp, ObjEnum.BOWPIR90DigOutLedDef,"SimpleFastOUT");
    }
}
