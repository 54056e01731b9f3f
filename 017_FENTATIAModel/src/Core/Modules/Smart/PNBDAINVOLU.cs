/*
 * Models a SmartDupline decentral unit with a single input. It sets part number and families,
 * attaches SinSimple properties, and creates only a status signal and one switch signal.
 * Consumption is 0.5 and minimum bus voltage is 2.0.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNBDAINVOLU : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNBDAINVOLU GetInstance(int? id, bool? temp)
	{
		return new PNBDAINVOLU(id, temp);
	}

	public PNBDAINVOLU(int? id, bool? temp) : base(id, temp)
	{
	}
	
	protected override void OnInitModule()
	{
		PartNumber = "BDA_INVOL_U";
		Family = ElementFamilies.Module__DecentralUnits;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDAINVOLU, "StatusSmartDevice", "SinSimple");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		// Two signals in total, and neither passes a name argument.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDAINVOLUStatus);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDAINVOLUSwitchDef);
	}

	protected override double OnGetConsumption()
	{
		return 0.5;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 2.0;
	}
}
