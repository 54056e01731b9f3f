/*
 * Models a Dupline motion detector with one LED signal and one PIR alarm signal. It fixes the part
 * number and MotionDetector family, registers a property set under ObjEnum.BSBPIR90, and creates
 * both signals with the temp value given.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBSBPIR90 : BaseDupline
{
    public static PNBSBPIR90 GetInstance(int? id, bool? temp)
    {
        return new PNBSBPIR90(id, temp);
    }

    public PNBSBPIR90(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BSB_PIR90";
        Family = ElementFamilies.Module__MotionDetector;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BSBPIR90,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // The LED entry is created before the alarm entry, with the same order and tags as
        // PNBOWPIR90A.
        this.CreateModuleSignal(temp, ObjEnum.BSBPIR90DigOutLedDef, "SimpleFastIN");
        this.CreateModuleSignal(temp, ObjEnum.BSBPIR90PirAlarmDef, "SimpleFastOUT");
    }
}
