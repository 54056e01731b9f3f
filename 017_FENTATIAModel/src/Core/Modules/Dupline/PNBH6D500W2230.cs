/*
 * Models a Dupline dimmer module with two outputs. It fixes the part number and families,
 * registers a property set under ObjEnum.BH6D500W2230, and creates two dimmer signals that receive
 * the same temp value passed to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBH6D500W2230 : BaseDupline
{
    public static PNBH6D500W2230 GetInstance(int? id, bool? temp)
    {
        return new PNBH6D500W2230(id, temp);
    }
    
    public PNBH6D500W2230(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BH6_D500W2_230";
        Family = ElementFamilies.Module__Dimmer;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BH6D500W2230,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // No tag string is passed, so CreateModuleSignal's own overload or default decides it,
        // unlike the tagged relay outputs.
        this.CreateModuleSignal(temp, ObjEnum.BH6D500W2230DimmerOut1);
        this.CreateModuleSignal(temp, ObjEnum.BH6D500W2230DimmerOut2);
    }
}
