/*
 * Models the B5X light-switch module with the same layout as PNB4XLS4U but with its own B5X object
 * types. It sets the part number and families and attaches LS4PushButton properties. It creates a
 * status signal, four StdPush inputs and four StdGuideLed outputs. Consumption is 2.4 and minimum
 * bus voltage is 4.5. Adding or removing a signal here does not change the B4X class, because each
 * class lists its signals separately.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNB5XLS4U : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNB5XLS4U GetInstance(int? id, bool? temp)
	{
		return new PNB5XLS4U(id, temp);
	}

	public PNB5XLS4U(int? id, bool? temp) : base(id, temp)
	{
	}
	
	protected override void OnInitModule()
	{
		PartNumber = "B5X_LS4_U";
		Family = ElementFamilies.Module__LightSwitch;
		NetFamily = NetworkFamilies.SmartDupline;
	}
	
	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B5XLS4U, "StatusSmartDevice", "LS4PushButton");
	}
	
	protected override void OnInitGroupAndSignals(bool? temp)
	{
		// Signal order matches PNB4XLS4U: status first, then inputs 1 to 4, then LEDs 1 to 4.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UStatus);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UPushButtonIn1, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UPushButtonIn2, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UPushButtonIn3, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UPushButtonIn4, "StdPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut1, "StdGuideLed");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut2, "StdGuideLed");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut3, "StdGuideLed");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XLS4UDigOutLedOut4, "StdGuideLed");
	}

	/// <summary>
	/// Fixed at 2.4, the same as the B4X light-switch variant.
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
