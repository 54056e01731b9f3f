/*
 * Builds the Modbus register map for an FnCalendar function. It creates a provider node, then adds
 * a status object with four read registers, a command action and two properties, and finally
 * registers the provider with the gateway. A static counter numbers every entry in creation order.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FnCal = FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;

namespace FENTATIA.Model.GatewayModbus.Map
{
	public static class MapFxCalendar
	{
		private static IGatewayModbus GatewayModbus => Model.GatewayModbus.GatewayModbus.Instance;

		/// <summary>
		/// Shared entry counter; GetRegisterStatus advances it, so it must run during BuildMap.
		/// </summary>
		private static int index;

		public static void BuildMap(FnBase fb)
		{
			if (fb is not FnCalendar fn) return;

			// Numbering: provider 0, status object 1, status registers 2 to 5, action 6,
			// TimerDisable 7, RtcLocalLevel 8.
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

			AddModbusObject(index++, provider, fn.RawFunction, fn.Action, Fun.RWPRO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxCalendarAction, isCommand: true);

			//Properties
			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerDisable, Fun.RWPRO, new SizeDynamic(fn.TimerDisable.Content), Note.Note.NoteEnum.None);
			// Uses the overload without a SizeDynamic argument.
			AddModbusObject(index++, provider, fn.RawFunction, fn.RtcLocalLevel, Fun.RWPRO, Note.Note.NoteEnum.None);

			GatewayModbus.AddModbusProvider(provider);
		}

		/// <summary>
		/// State and flags have a fixed Byte size and their own notes; next time and timer take
		/// their size from the option itself.
		/// </summary>
		private static IList<ModbusInfoObject> GetRegisterStatus(FnCal.CalendarStatus status)
		{
			return new List<ModbusInfoObject>
			{
				GetRegisterFromOpt(index++, status, status.State, "s", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxCalendarState),
				GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxCalendarFlag),
				GetRegisterFromOpt(index++, status, status.NextTime, "nt", Fun.RDO, new SizeDynamic(status.NextTime), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.TimerDisable, "td", Fun.RDO, new SizeDynamic(status.TimerDisable), Note.Note.NoteEnum.None)
			};
		}
	}
}
