/*
 * Describes a Smart Dupline environmental sensor that uses the display template. Its hooks set
 * part number and family, build SHSUdisp properties and write its part number into DispPn. They
 * then create status, TemperatureRangeT_40_80 and HumidityDef signals. Consumption and minimum bus
 * voltage are fixed overrides.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Smart;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.SHSU;

namespace FENTATIA.Model.Core.Modules.Smart
{
	internal class PNSHSUTHD : BaseSmart
	{
		public static PNSHSUTHD GetInstance(int? id, bool? temp)
		{
			return new PNSHSUTHD(id, temp);
		}

		public PNSHSUTHD(int? id, bool? temp)
			: base(id, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "SHSUTHD";
			base.Family = ElementFamilies.Module__EnvironmentalSensor;
			base.NetFamily = NetworkFamilies.SmartDupline;
		}

		protected override void OnInitProperties()
		{
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHSUTHD, "StatusSmartDevice", "SHSUdisp", null, null);
			// If the global property is not a ShsuDisp, the cast gives null and DispPn stays
			// unset.
			ShsuDisp shsuDisp = base.GetGlobalProperty() as ShsuDisp;
			if (shsuDisp != null)
			{
				shsuDisp.DispPn.Value = "SHSUTHD";
			}
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTHDStatus, null, null, 1, null);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTHDTemperatureRangeT_40_80, null, null, 1, null);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTHDHumidityDef, null, null, 1, null);
		}

		protected override double OnGetConsumption()
		{
			// Same consumption and minimum bus voltage as SHSUTD, even though this variant adds a
			// humidity signal.
			return 6.0;
		}

		protected override double OnGetMinBusVoltage()
		{
			return 5.5;
		}
	}
}
