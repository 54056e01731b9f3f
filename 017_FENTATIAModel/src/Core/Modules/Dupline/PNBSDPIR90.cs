/*
 * Models a Dupline motion detector with LED, PIR alarm and presence signals. It fixes the part
 * number and MotionDetector family, registers a property set under ObjEnum.BSDPIR90, and builds
 * three signals with the caller's temp. id and temp go unchanged to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBSDPIR90 : BaseDupline
{
    public static PNBSDPIR90 GetInstance(int? id, bool? temp)
    {
        return new PNBSDPIR90(id, temp);
    }

    public PNBSDPIR90(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BSD_PIR90";
        Family = ElementFamilies.Module__MotionDetector;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BSDPIR90,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        this.CreateModuleSignal(temp, ObjEnum.BSDPIR90DigOutLedDef, "SimpleFastIN");
        this.CreateModuleSignal(temp, ObjEnum.BSDPIR90PirAlarmDef, "SimpleFastOUT");
        // The presence signal is created last, after the alarm, and is tagged SimpleFastIN.
        this.CreateModuleSignal(temp, ObjEnum.BSDPIR90PresenceDef, "SimpleFastIN");
    }
}
