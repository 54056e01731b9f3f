/*
 * Models one SmartDupline light-switch module. It sets the part number and families, then attaches
 * the property set with the StatusSmartDevice and LS4PushButton names. It creates one status
 * signal, four push-button inputs and four LED outputs through ModuleHelper, and returns fixed
 * consumption and minimum bus voltage figures. Each step overrides a Module hook, and the
 * constructor only passes id and temp up.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNB4XLS4U : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNB4XLS4U GetInstance(int? id, bool? temp)
	{
		return new PNB4XLS4U(id, temp);
	}

	public PNB4XLS4U(int? id, bool? temp) : base(id, temp)
	{
	}
	
	protected override void OnInitModule()
	{
		PartNumber = "B4X_LS4_U";
		Family = ElementFamilies.Module__LightSwitch;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B4XLS4U, "StatusSmartDevice", "LS4PushButton");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		// Only the status signal omits a name argument; the four inputs pass StdPush and the four
		// LED outputs pass StdGuideLed.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UStatus);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UPushButtonIn1, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UPushButtonIn2, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UPushButtonIn3, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UPushButtonIn4, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut1, "StdGuideLed");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut2, "StdGuideLed");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut3, "StdGuideLed");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XLS4UDigOutLedOut4, "StdGuideLed");
	}

	/// <summary>
	/// Same figures as PNB5XLS4U: 2.4 here and 4.5 for minimum bus voltage.
	/// </summary>
	protected override double OnGetConsumption()
	{
		return 2.4;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 4.5;
	}
}
