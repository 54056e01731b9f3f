/*
 * Models a SmartDupline relay module. It sets part number and the ReleModule family, attaches
 * SinSimple properties, and creates a status signal and one relay output. Consumption is 0.6 and
 * minimum bus voltage is 5.5.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart;

internal class PNBDARE13AU : BaseSmart
{
	/// <summary>
	/// Returns a new object on every call and keeps no cache.
	/// </summary>
	public static PNBDARE13AU GetInstance(int? id, bool? temp)
	{
		return new PNBDARE13AU(id, temp);
	}

	public PNBDARE13AU(int? id, bool? temp) : base(id, temp)
	{
	}
	
	protected override void OnInitModule()
	{
		PartNumber = "BDA_RE13A_U";
		Family = ElementFamilies.Module__ReleModule;
		NetFamily = NetworkFamilies.SmartDupline;
	}

	protected override void OnInitProperties()
	{
		ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDARE13AU, "StatusSmartDevice", "SinSimple");
	}

	protected override void OnInitGroupAndSignals(bool? temp)
	{
		// The relay output is the module's only signal besides status; neither passes a name
		// argument.
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDARE13AUStatus);
		ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDARE13AUDigOutReleDef);
	}

	protected override double OnGetConsumption()
	{
		return 0.6;
	}

	protected override double OnGetMinBusVoltage()
	{
		return 5.5;
	}
}
