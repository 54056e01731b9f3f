/*
 * Models the BOW_PIR90A motion detector, laid out like PNBOWPIR90 but with its own part number,
 * property set ObjEnum.BOWPIR90A and BOWPIR90A signal types. id and temp go unchanged to
 * BaseDupline, and temp goes again to each signal.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBOWPIR90A : BaseDupline
{
    public static PNBOWPIR90A GetInstance(int? id, bool? temp)
    {
        return new PNBOWPIR90A(id, temp);
    }

    public PNBOWPIR90A(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BOW_PIR90A";
        Family = ElementFamilies.Module__MotionDetector;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BOWPIR90A,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // Here the LED entry is created before the PIR alarm entry, the reverse of PNBOWPIR90.
        this.CreateModuleSignal(temp, ObjEnum.BOWPIR90ADigOutLedDef,"SimpleFastIN");
        this.CreateModuleSignal(temp, ObjEnum.BOWPIR90APirAlarmDef, "SimpleFastOUT");
    }
}
