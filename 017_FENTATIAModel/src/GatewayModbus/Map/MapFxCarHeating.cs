/*
 * Builds the Modbus register map for an FnCarHeating function. It creates a provider node, then
 * adds a status object with eight read registers and a command action. Nine writable properties
 * follow: temperatures, advance times, a fail-state value, three timers and a local clock setting.
 * Finally it registers the provider with the gateway. A static counter numbers every entry in
 * creation order, and the status helper advances that same counter.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FnCarH = FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating;

namespace FENTATIA.Model.GatewayModbus.Map
{
	public static class MapFxCarHeating
	{
		private static IGatewayModbus GatewayModbus => Model.GatewayModbus.GatewayModbus.Instance;

		/// <summary>
		/// Entry counter shared with GetRegisterStatus; because it is not passed along, each number
		/// depends on the call order.
		/// </summary>
		private static int index;

		public static void BuildMap(FnBase fb)
		{
			if (fb is not FnCarHeating fn) return;

			// Numbering: provider 0, status object 1, its registers 2 to 9, action 10.
			// Temperature1 through TemperatureFailState get 11 to 15, the three timers 16 to 18,
			// and RtcLocal 19.
			index = 0;
			#region PROVIDER
			var provider = new ModbusInfoProvider
			{
				Index = index++,
				NodeType = NodeType.Module,
				Element = fn.RawFunction,

				Id = fn.RawFunction.UId,
				ParId = fn.RawFunction.ParentMod.UId,
				Name = fn.RawFunction.Name,
				Path = fn.RawFunction.Path
			};
			RecoveryModbusObjectUserData(provider);
			#endregion

			//Status
			AddModbusObject(index++, provider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));

			AddModbusObject(index++, provider, fn.RawFunction, fn.Action, Fun.RWPRO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxCarHeatingAction, isCommand: true);

			// Each property's size comes from its own Content rather than a fixed type.
			AddModbusObject(index++, provider, fn.RawFunction, fn.Temperature1, Fun.RWPRO, new SizeDynamic(fn.Temperature1.Content), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.Temperature2, Fun.RWPRO, new SizeDynamic(fn.Temperature2.Content), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.AdvanceTime1, Fun.RWPRO, new SizeDynamic(fn.AdvanceTime1.Content), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.AdvanceTime2, Fun.RWPRO, new SizeDynamic(fn.AdvanceTime2.Content), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.TemperatureFailState, Fun.RWPRO, new SizeDynamic(fn.TemperatureFailState.Content), Note.Note.NoteEnum.None);

			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerComparator, Fun.RWPRO, new SizeDynamic(fn.TimerComparator.Content), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerManual, Fun.RWPRO, new SizeDynamic(fn.TimerManual.Content), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerDisable, Fun.RWPRO, new SizeDynamic(fn.TimerDisable.Content), Note.Note.NoteEnum.None);

			// Uses the overload that takes no SizeDynamic.
			AddModbusObject(index++, provider, fn.RawFunction, fn.RtcLocal, Fun.RWPRO, Note.Note.NoteEnum.None);

			// Registered after every object is added.
			GatewayModbus.AddModbusProvider(provider);
		}

		/// <summary>
		/// State and flags are fixed Byte with specific notes; the other six registers take their
		/// size from the option they expose, and all eight use Fun.RDO.
		/// </summary>
		private static IList<ModbusInfoObject> GetRegisterStatus(FnCarH.CarHeatingStatus status)
		{
			return new List<ModbusInfoObject>
			{
				GetRegisterFromOpt(index++, status, status.State, "s", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxCarHeatingState),
				GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxCarHeatingFlag),
				GetRegisterFromOpt(index++, status, status.Temperature, "t", Fun.RDO, new SizeDynamic(status.Temperature), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.NextReadyTime, "nt", Fun.RDO, new SizeDynamic(status.NextReadyTime), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.AdvanceTimeAlgorithm, "at", Fun.RDO, new SizeDynamic(status.AdvanceTimeAlgorithm), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.TimerComparator, "tc", Fun.RDO, new SizeDynamic(status.TimerComparator), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.TimerManual, "tm", Fun.RDO, new SizeDynamic(status.TimerManual), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.TimerDisable, "td", Fun.RDO, new SizeDynamic(status.TimerDisable), Note.Note.NoteEnum.None)
			};
		}
	}
}
