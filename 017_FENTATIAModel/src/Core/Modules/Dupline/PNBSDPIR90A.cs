/*
 * Models the BSD_PIR90A motion detector with its own part number and a property set under
 * ObjEnum.BSDPIR90A. Its three signals use the BSDPIR90 object types, with the same entries, tags
 * and order as PNBSDPIR90, each built with the caller's temp.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBSDPIR90A : BaseDupline
{
    /// <summary>
    /// Returns a new object per call, and id and temp reach BaseDupline through the constructor
    /// unchanged.
    /// </summary>
    public static PNBSDPIR90A GetInstance(int? id, bool? temp)
    {
        return new PNBSDPIR90A(id, temp);
    }

    public PNBSDPIR90A(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BSD_PIR90A";
        Family = ElementFamilies.Module__MotionDetector;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BSDPIR90A,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        this.CreateModuleSignal(temp, ObjEnum.BSDPIR90DigOutLedDef, "SimpleFastIN");
        this.CreateModuleSignal(temp, ObjEnum.BSDPIR90PirAlarmDef, "SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BSDPIR90PresenceDef, "SimpleFastIN");
    }
}
