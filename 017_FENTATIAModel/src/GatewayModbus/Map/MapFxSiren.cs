/*
 * Builds and registers one Modbus provider for a siren function. BuildMap fills the provider's
 * identity from the function's RawFunction. It then adds a status object whose six output
 * registers come from GetRegisterStatus, followed by the action, three siren timers, reset timer
 * and force-off inputs. Finally it hands the provider to the gateway singleton. Each entry takes
 * the next value of the static index, which BuildMap resets to zero, so GetRegisterStatus depends
 * on running inside BuildMap.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.OptionModels.Functions;

using static FENTATIA.Model.GatewayModbus.RegEnum;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;

namespace FENTATIA.Model.GatewayModbus.Map
{
	public static class MapFxSiren
	{
		/// <summary>
		/// Running number shared by BuildMap and GetRegisterStatus, restarted at 0 on each BuildMap
		/// call.
		/// </summary>
		private static Int32 index;

		public static void BuildMap(Core.Functions.FnBase fb)
		{
			// Any other function type is ignored and no provider is added.
			if (!(fb is Core.Functions.v2.FnSiren fx))
			{
				return;
			}

			index = 0;

			ModbusInfoProvider provider = new ModbusInfoProvider();
			provider.Index = index++;

			provider.NodeType = NodeType.FxSiren;
			provider.Element = fx.RawFunction;
			provider.Id = fx.RawFunction.UId;
			provider.ParId = fx.RawFunction.ParentMod.UId;
			provider.Name = fx.RawFunction.Name;
			provider.Path = fx.RawFunction.Path;

			// Runs once Id, ParId, Name and Path are set, before any object is attached.
			RecoveryModbusObjectUserData(provider);

			// Arguments evaluate left to right, so the status object takes index 1 before
			// GetRegisterStatus numbers its registers 2 to 7. The inputs then follow as 8 for
			// Action through 13 for ForceOff.
			AddModbusObject(index++, provider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status));
			AddModbusObject(index++, provider, fx.RawFunction, fx.Action, Fun.IN, new SizeDynamic(DType.FINE_INFO_U8), Note.Note.NoteEnum.FxSirenAction);
			AddModbusObject(index++, provider, fx.RawFunction, fx.SirenTimerP1, Fun.IN, new SizeDynamic(fx.SirenTimerP1.Content));
			AddModbusObject(index++, provider, fx.RawFunction, fx.SirenTimerP2, Fun.IN, new SizeDynamic(fx.SirenTimerP2.Content));
			AddModbusObject(index++, provider, fx.RawFunction, fx.SirenTimerP3, Fun.IN, new SizeDynamic(fx.SirenTimerP3.Content));
			AddModbusObject(index++, provider, fx.RawFunction, fx.ResetTimer, Fun.IN, new SizeDynamic(fx.ResetTimer.Content));
			// ForceOff is the only input here registered as not editable.
			AddModbusObject(index++, provider, fx.RawFunction, fx.ForceOff, Fun.IN, new SizeDynamic(fx.ForceOff.Content), isEditable: false);

			GatewayModbus.AddModbusProvider(provider);
		}

		private static IList<ModbusInfoObject> GetRegisterStatus(FENTATIA.ObjectModel.OptionModels.Functions.FnSiren.SirenStatus status)
		{
			// State and Flags use fixed sizes (one byte and four bytes) and are read-only, while
			// the three timer-running registers are sized from their own options.
			return new List<ModbusInfoObject> {
				GetRegisterFromOpt(index++, status, status.State, "s", Fun.OUT, new SizeDynamic(DType.FINE_INFO_U8), Note.Note.NoteEnum.FxSirenState, isEditable: false),
				GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.OUT, new SizeDynamic(DType.FINE_INFO_U32), Note.Note.NoteEnum.FxSirenFlag, isEditable: false),
				GetRegisterFromOpt(index++, status, status.ResetTimerRunning, "tr", Fun.OUT, new SizeDynamic(status.ResetTimerRunning)),
				GetRegisterFromOpt(index++, status, status.SirenTimer1Running, "ts1", Fun.OUT, new SizeDynamic(status.SirenTimer1Running)),
				GetRegisterFromOpt(index++, status, status.SirenTimer2Running, "ts2", Fun.OUT, new SizeDynamic(status.SirenTimer2Running)),
				GetRegisterFromOpt(index++, status, status.SirenTimer3Running, "ts3", Fun.OUT, new SizeDynamic(status.SirenTimer3Running)),
			};
		}


		private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
	}
}
