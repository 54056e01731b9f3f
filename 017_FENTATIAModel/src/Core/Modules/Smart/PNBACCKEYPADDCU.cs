/*
 * Models one SmartDupline keypad module. It sets the part number and KeyPad family and attaches
 * SinSimple properties. It creates six signals: status, bell and lock switches, two LED outputs
 * and a buzzer output. It returns 4.5 for consumption and 1.2 for minimum bus voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNBACCKEYPADDCU : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNBACCKEYPADDCU GetInstance(int? id, bool? temp)
	{
		return new PNBACCKEYPADDCU(id, temp);
	}

	public PNBACCKEYPADDCU(int? id, bool? temp) : base(id, temp)
	{
	}
	
	protected override void OnInitModule()
	{
		PartNumber = "BACC_KEYPAD_DC_U";
		Family = ElementFamilies.Module__KeyPad;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BACCKEYPADDCU, "StatusSmartDevice", "SinSimple");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		// All six signals, status included, are created without the name argument that the switch
		// and light modules pass.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCUStatus);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCUSwitchBell);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCUSwitchLock);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCUDigOutLedOut1);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCUDigOutLedOut2);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCUDigOutBuzzer);
	}

	protected override double OnGetConsumption()
	{
		return 4.5;
	}

	/// <summary>
	/// At 1.2, this is the lowest minimum bus voltage in the Smart modules. It is also the only one
	/// below the module's own consumption value.
	/// </summary>
	protected override double OnGetMinBusVoltage()
	{
		return 1.2;
	}
}
