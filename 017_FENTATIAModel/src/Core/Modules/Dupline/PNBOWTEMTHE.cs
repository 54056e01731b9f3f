/*
 * Models a Dupline thermostat module: fixed part number and Temperature family, a property set
 * under ObjEnum.BOWTEMTHE, and three signals created with the caller's temp value. GetInstance
 * returns a new object per call via the constructor, which passes id and temp to BaseDupline.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline;

internal class PNBOWTEMTHE : BaseDupline
{
    public static PNBOWTEMTHE GetInstance(int? id, bool? temp)
    {
        return new PNBOWTEMTHE(id, temp);
    }

    public PNBOWTEMTHE(int? id, bool? temp) : base(id, temp)
    {
    }
    
    /// <summary>
    /// The part number begins with "BOW", but the signal object types below use the BFWTEMTHE
    /// names.
    /// </summary>
    protected override void OnInitModule()
    {
        PartNumber = "BOW_TEMTHE";
        Family = ElementFamilies.Module__Temperature;
        NetFamily = NetworkFamilies.SimpleDupline;
    }

    protected override void OnInitProperties()
    {
        this.CreateModuleProperties(
            ObjectTypes.ObjEnum.BOWTEMTHE,"StatusSmartDevice");
    }

    protected override void OnInitGroupAndSignals(bool? temp)
    {
        // The thermistor input, tagged SimpleFastIN, comes first, and the LED and night outputs
        // that follow both carry SimpleFastOUT.
        this.CreateModuleSignal(temp, ObjEnum.BFWTEMTHESwitchThermistor, "SimpleFastIN");
        this.CreateModuleSignal(temp, ObjEnum.BFWTEMTHEDigOutLedDef,"SimpleFastOUT");
        this.CreateModuleSignal(temp, ObjEnum.BFWTEMTHEDigOutNight, "SimpleFastOUT");
    }
}
