/*
 * Builds the Modbus register map for an FnAstronomicalClock function. It creates a provider node,
 * then adds a status object with seven read registers, a command action, a compass object with
 * four writable registers and one timer property. At the end it registers the provider with the
 * gateway. A static counter, reset per call and advanced inside the helpers, numbers the entries
 * in creation order.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FnAClock = FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;

namespace FENTATIA.Model.GatewayModbus.Map
{
	public static class MapFxAstronomicalClock
	{
		private static IGatewayModbus GatewayModbus => Model.GatewayModbus.GatewayModbus.Instance;

		/// <summary>
		/// Entry counter shared with GetRegisterStatus and GetRegisterCompass, which increment it
		/// as they build their lists.
		/// </summary>
		private static int index;

		public static void BuildMap(FnBase fb)
		{
			if (fb is not FnAstronomicalClock fn) return;

			// With left-to-right argument evaluation the provider is 0, the status object 1 and
			// its registers 2 to 8. The action is 9, the compass object 10, its registers 11 to
			// 14, and TimerDisable 15.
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

			// The action has a fixed Byte size, its own note and the command flag.
			AddModbusObject(index++, provider, fn.RawFunction, fn.Action, Fun.RWPRO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxAstronomicalClockAction, isCommand: true);

			AddModbusObject(index++, provider, fn.RawFunction, fn.Compass, GetRegisterCompass(fn.Compass));

			//Properties
			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerDisable, Fun.RWPRO, new SizeDynamic(fn.TimerDisable.Content), Note.Note.NoteEnum.None);

			// Registered only after all objects are added.
			GatewayModbus.AddModbusProvider(provider);
		}

		/// <summary>
		/// State and flags are fixed Byte; every other register takes its size from the option it
		/// exposes.
		/// </summary>
		private static IList<ModbusInfoObject> GetRegisterStatus(FnAClock.AstronomicalClockStatus status)
		{
			return new List<ModbusInfoObject>
			{
				GetRegisterFromOpt(index++, status, status.State, "s", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxAstronomicalClockState),
				GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxAstronomicalClockFlag),
				GetRegisterFromOpt(index++, status, status.SunRiseTime, "tr", Fun.RDO, new SizeDynamic(status.SunRiseTime), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.SunSetTime, "ts", Fun.RDO, new SizeDynamic(status.SunSetTime), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.SunRiseEvent, "er", Fun.RDO, new SizeDynamic(status.SunRiseEvent), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.SunSetEvent, "es", Fun.RDO, new SizeDynamic(status.SunSetEvent), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.TimerDisable, "td", Fun.RDO, new SizeDynamic(status.TimerDisable), Note.Note.NoteEnum.None)
			};
		}

		/// <summary>
		/// All four compass registers use Fun.RWPRO instead of the Fun.RDO used for status, and
		/// each takes its size from its own option.
		/// </summary>
		private static IList<ModbusInfoObject> GetRegisterCompass(FnAClock.AstronomicalClockCompass compass)
		{
			return new List<ModbusInfoObject>
			{
				GetRegisterFromOpt(index++, compass, compass.OffsetSunrise, "or", Fun.RWPRO, new SizeDynamic(compass.OffsetSunrise), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, compass, compass.OffsetSunset, "os", Fun.RWPRO, new SizeDynamic(compass.OffsetSunset), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, compass, compass.AngleSunrise, "ar", Fun.RWPRO, new SizeDynamic(compass.AngleSunrise), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, compass, compass.AngleSunset, "as", Fun.RWPRO, new SizeDynamic(compass.AngleSunset), Note.Note.NoteEnum.None)
			};
		}
	}
}
