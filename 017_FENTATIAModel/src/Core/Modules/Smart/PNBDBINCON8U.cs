/*
 * Models an eight-input SmartDupline decentral unit. It sets part number and families and attaches
 * SinSimple properties. It creates a status signal and eight switch or push-button inputs named
 * StdSwitchPush, numbered 1 to 8. Consumption is 1.7 and minimum bus voltage is 4.5. Apart from
 * the part number and object types, it differs from PNBDBINCON4U only in its input count and
 * consumption figure.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNBDBINCON8U : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNBDBINCON8U GetInstance(int? id, bool? temp)
	{
		return new PNBDBINCON8U(id, temp);
	}

	public PNBDBINCON8U(int? id, bool? temp) : base(id, temp)
	{
	}

	protected override void OnInitModule()
	{
		PartNumber = "BDB_INCON8_U";
		Family = ElementFamilies.Module__DecentralUnits;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDBINCON8U, "StatusSmartDevice", "SinSimple");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8UStatus);
		// Inputs are created in ascending order from In1 to In8, each with the StdSwitchPush name.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn1, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn2, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn3, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn4, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn5, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn6, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn7, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8USwitchPushButtonIn8, "StdSwitchPush");
	}

	/// <summary>
	/// Four more inputs than PNBDBINCON4U raise this from 1.1 to 1.7, while minimum bus voltage
	/// stays at 4.5.
	/// </summary>
	protected override double OnGetConsumption()
	{
		return 1.7;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 4.5;
	}
}
