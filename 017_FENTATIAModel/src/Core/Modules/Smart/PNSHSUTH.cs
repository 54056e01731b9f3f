/*
 * Describes a Smart Dupline environmental sensor that creates status, TemperatureRangeT_40_80 and
 * HumidityDef signals. It overrides consumption and minimum bus voltage with fixed values.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Smart;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.SHSU;

namespace FENTATIA.Model.Core.Modules.Smart
{
	internal class PNSHSUTH : BaseSmart
	{
		public static PNSHSUTH GetInstance(int? id, bool? temp)
		{
			return new PNSHSUTH(id, temp);
		}

		public PNSHSUTH(int? id, bool? temp)
			: base(id, temp)
		{
		}

		protected override void OnInitModule()
		{
			base.PartNumber = "SHSUTH";
			base.Family = ElementFamilies.Module__EnvironmentalSensor;
			base.NetFamily = NetworkFamilies.SmartDupline;
		}

		protected override void OnInitProperties()
		{
			// Unlike SHSUTD and SHSUTHD, its properties come from the SinSimple template, and no
			// DispPn is written afterwards.
			ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHSUTH, "StatusSmartDevice", "SinSimple", null, null);
		}

		protected override void OnInitGroupAndSignals(bool? temp)
		{
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTHStatus, null, null, 1, null);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTHTemperatureRangeT_40_80, null, null, 1, null);
			ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHSUTHHumidityDef, null, null, 1, null);
		}

		protected override double OnGetConsumption()
		{
			// Returns 5.0, which is one less than the 6.0 of the two SHSUdisp variants.
			return 5.0;
		}

		protected override double OnGetMinBusVoltage()
		{
			return 5.5;
		}
	}
}
