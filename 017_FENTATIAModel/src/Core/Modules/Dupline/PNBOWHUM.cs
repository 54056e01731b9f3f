/*
 * Models a Dupline environmental sensor: fixed part number and families, a property set under
 * ObjEnum.BOWHUM, and three signals created with the temp value the caller supplies. GetInstance
 * only wraps the constructor, which forwards id and temp to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBOWHUM : BaseDupline
{
    public static PNBOWHUM GetInstance(int? id, bool? temp)
    {
        return new PNBOWHUM(id, temp);
    }

    public PNBOWHUM(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BOW_HUM";
        Family = ElementFamilies.Module__EnvironmentalSensor;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BOWHUM,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // Both measuring inputs are tagged SimpleFastIN and come before the single LED output,
        // which is tagged SimpleFastOUT.
        this.CreateModuleSignal(temp, ObjEnum.BOWHUMHumidityDef, "SimpleFastIN");
        this.CreateModuleSignal(temp,ObjEnum.BOWHUMTemperatureRangeT_0_50,"SimpleFastIN");
        this.CreateModuleSignal(temp,ObjEnum.BOWHUMDigOutLedDef,"SimpleFastOUT");
    }
}
