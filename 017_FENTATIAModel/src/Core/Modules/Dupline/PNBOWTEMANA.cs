/*
 * Models a Dupline temperature sensor: fixed part number and TempSensor family, a property set
 * under ObjEnum.BOWTEMANA, and two signals built with the temp value supplied by the caller.
 * GetInstance only forwards id and temp through the constructor to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBOWTEMANA : BaseDupline
{
    public static PNBOWTEMANA GetInstance(int? id, bool? temp)
    {
        return new PNBOWTEMANA(id, temp);
    }

    public PNBOWTEMANA(int? id, bool? temp) : base(id, temp)
    {
    }
    
    protected override void OnInitModule()
    {
        PartNumber = "BOW_TEMANA";
        Family = ElementFamilies.Module__TempSensor;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BOWTEMANA,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // Both signals carry the SimpleFastIN tag, and the temperature entry is created first.
        this.CreateModuleSignal(temp, ObjEnum.BOWTEMANATemperatureRangeT_0_50, "SimpleFastIN");
        this.CreateModuleSignal(temp,ObjEnum.BOWTEMANADigOutLedDef,"SimpleFastIN");
    }
}
