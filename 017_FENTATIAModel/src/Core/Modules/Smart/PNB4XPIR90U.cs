/*
 * Models one SmartDupline motion-detector module. It sets the part number and families and
 * attaches properties under StatusSmartDevice and PirWhiteBlue. It creates a status signal,
 * presence, movement and alarm signals, each with its own Std name, and one LED output. It returns
 * 5.5 for both consumption and minimum bus voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNB4XPIR90U : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNB4XPIR90U GetInstance(int? id, bool? temp)
	{
		return new PNB4XPIR90U(id, temp);
	}

	public PNB4XPIR90U(int? id, bool? temp) : base(id, temp)
	{
	}

	protected override void OnInitModule()
	{
		PartNumber = "B4X_PIR90_U";
		Family = ElementFamilies.Module__MotionDetector;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.B4XPIR90U, "StatusSmartDevice",
			"PirWhiteBlue");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90UStatus);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90UPirPresenceDef, "StdPirPresence");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90UPirMovementDef, "StdPirMovement");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90UPirAlarmDef, "StdPirAlarm");
		// Like the status signal, the LED output is created without a name argument.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.B4XPIR90UDigOutLedDef);
	}

	/// <summary>
	/// Both this value and the minimum bus voltage are 5.5, the same as in PNB5XPIR90U.
	/// </summary>
	protected override double OnGetConsumption()
	{
		return 5.5;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 5.5;
	}
}
