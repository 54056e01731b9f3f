/*
 * Models a SmartDupline decentral unit with mixed inputs and outputs. It sets part number and
 * families and attaches SinSimple properties. It creates a status signal, four StdSwitchPush
 * inputs and four LED outputs. Consumption is 1.4 and minimum bus voltage is 4.5.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNBDBIOCP8AU : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNBDBIOCP8AU GetInstance(int? id, bool? temp)
	{
		return new PNBDBIOCP8AU(id, temp);
	}

	public PNBDBIOCP8AU(int? id, bool? temp) : base(id, temp)
	{
	}

	protected override void OnInitModule()
	{
		PartNumber = "BDB_IOCP8A_U";
		Family = ElementFamilies.Module__DecentralUnits;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDBIOCP8AU, "StatusSmartDevice", "SinSimple");
	}
	
	protected override void OnInitGroupAndSignals(bool? temp)
	{
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUStatus);
		// The inputs pass StdSwitchPush, while the four LED outputs below pass no name argument.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn1, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn2, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn3, "StdSwitchPush");
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUSwitchPushButtonIn4, "StdSwitchPush");
		// Unlike the light-switch modules, these LED outputs pass no StdGuideLed name.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut1);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut2);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut3);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8AUDigOutLedOut4);
	}

	/// <summary>
	/// 1.4 lies between the 1.1 of the four-input unit and the 1.7 of the eight-input unit.
	/// </summary>
	protected override double OnGetConsumption()
	{
		return 1.4;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 4.5;
	}
}
