/*
 * Models a Dupline relay module with eight outputs: it sets the part number, element family and
 * network family, registers a property set under ObjEnum.BH4SSTRI8230, and creates eight output
 * signals. GetInstance and the constructor pass id and temp straight to BaseDupline, and temp is
 * handed again to every signal created here.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBH4SSTRI8230 : BaseDupline
{
    /// <summary>
    /// Returns a new object on each call; nothing is cached, and id and temp are not checked here.
    /// </summary>
    public static PNBH4SSTRI8230 GetInstance(int? id, bool? temp)
    {
        return new PNBH4SSTRI8230(id, temp);
    }

    public PNBH4SSTRI8230(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BH4_SSTRI8_230";
        Family = ElementFamilies.Module__ReleModule;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BH4SSTRI8230,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // Outputs 1 to 8 are created in order, all tagged SimpleFastOUT.
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut1,"SimpleFastOUT");
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut2,"SimpleFastOUT");
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut3,"SimpleFastOUT");
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut4,"SimpleFastOUT");
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut5,"SimpleFastOUT");
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut6,"SimpleFastOUT");
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut7,"SimpleFastOUT");
        this.CreateModuleSignal(temp,ObjectTypes.ObjEnum.BH4SSTRI8230DigOutReleOut8,"SimpleFastOUT");
    }
}
