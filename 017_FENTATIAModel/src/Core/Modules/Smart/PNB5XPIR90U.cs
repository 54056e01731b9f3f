/*
 * Models the B5X motion-detector module, which mirrors PNB4XPIR90U with B5X object types. It sets
 * the part number and families and attaches PirWhiteBlue properties. It creates a status signal,
 * the presence, movement and alarm signals, and one LED output. It returns 5.5 for both
 * consumption and minimum bus voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNB5XPIR90U : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNB5XPIR90U GetInstance(int? id, bool? temp)
	{
		return new PNB5XPIR90U(id, temp);
	}

	public PNB5XPIR90U(int? id, bool? temp) : base(id, temp)
	{
	}
	
	protected override void OnInitModule()
	{
		PartNumber = "B5X_PIR90_U";
		Family = ElementFamilies.Module__MotionDetector;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B5XPIR90U, "StatusSmartDevice",
			"PirWhiteBlue");
	}
	
	protected override void OnInitGroupAndSignals(bool? temp)
	{
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90UStatus);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90UPirPresenceDef, "StdPirPresence");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90UPirMovementDef, "StdPirMovement");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90UPirAlarmDef, "StdPirAlarm");
		// The LED output is created without a name argument, as in the B4X variant.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B5XPIR90UDigOutLedDef);
	}

	protected override double OnGetConsumption()
	{
		return 5.5;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 5.5;
	}
}
