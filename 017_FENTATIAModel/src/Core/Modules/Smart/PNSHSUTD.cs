/*
 * Describes a Smart Dupline environmental sensor. Its hooks set part number and family, build
 * display-template properties and write the part number into their DispPn field. They also create
 * a status signal and a TemperatureRangeT_40_80 signal. It overrides consumption and minimum bus
 * voltage with fixed values.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Smart;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.SHSU;

namespace FENTATIA.Model.Core.Modules.Smart
{
	internal class PNSHSUTD : BaseSmart
	{
		public static PNSHSUTD GetInstance(int? id, bool? temp)
		{
			return new PNSHSUTD(id, temp);
		}

		public PNSHSUTD(int? id, bool? temp)
			: base(id, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "SHSUTD";
			base.Family = ElementFamilies.Module__EnvironmentalSensor;
			base.NetFamily = NetworkFamilies.SmartDupline;
		}

		protected override void OnInitProperties()
		{
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHSUTD, "StatusSmartDevice", "SHSUdisp", null, null);
			// If the global property is not a ShsuDisp, the cast gives null and DispPn stays
			// unset.
			ShsuDisp shsuDisp = base.GetGlobalProperty() as ShsuDisp;
			if (shsuDisp != null)
			{
				shsuDisp.DispPn.Value = "SHSUTD";
			}
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTDStatus, null, null, 1, null);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTDTemperatureRangeT_40_80, null, null, 1, null);
		}

		protected override double OnGetConsumption()
		{
			// Fixed at 6.0, the same as SHSUTHD.
			return 6.0;
		}

		protected override double OnGetMinBusVoltage()
		{
			return 5.5;
		}
	}
}
