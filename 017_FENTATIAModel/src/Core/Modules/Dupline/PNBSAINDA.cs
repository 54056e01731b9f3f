/*
 * Models the BSA_INDA alarm product, matching PNBSAIND except for its part number, its property
 * set ObjEnum.BSAINDA and its signal type. id and temp are passed unchanged to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBSAINDA : BaseDupline
{
    /// <summary>
    /// Creates a new instance on every call; any null id or temp is passed on as is.
    /// </summary>
    public static PNBSAINDA GetInstance(int? id, bool? temp)
    {
        return new PNBSAINDA(id, temp);
    }

    public PNBSAINDA(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BSA_INDA";
        Family = ElementFamilies.Module__AlarmProduct;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BSAINDA,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        this.CreateModuleSignal(temp, ObjEnum.BSAINDASwitchAlarm, "SimplePush");
    }
}
