/*
 * Models a four-input SmartDupline decentral unit. It sets part number and families and attaches
 * SinSimple properties. It creates a status signal and four switch or push-button inputs, each
 * named StdSwitchPush. Consumption is 1.1 and minimum bus voltage is 4.5. PNBDBINCON8U follows the
 * same pattern with eight inputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNBDBINCON4U : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNBDBINCON4U GetInstance(int? id, bool? temp)
	{
		return new PNBDBINCON4U(id, temp);
	}

	public PNBDBINCON4U(int? id, bool? temp) : base(id, temp)
	{
	}

	protected override void OnInitModule()
	{
		PartNumber = "BDB_INCON4_U";
		Family = ElementFamilies.Module__DecentralUnits;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDBINCON4U, "StatusSmartDevice", "SinSimple");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4UStatus);
		// Each input gets its own numbered object type but shares the StdSwitchPush name.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn1, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn2, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn3, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4USwitchPushButtonIn4, "StdSwitchPush");
	}

	protected override double OnGetConsumption()
	{
		// 1.1, compared with 1.7 for the eight-input PNBDBINCON8U.
		return 1.1;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 4.5;
	}
}
