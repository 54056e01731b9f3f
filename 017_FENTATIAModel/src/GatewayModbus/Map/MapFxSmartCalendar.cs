/*
 * Builds the Modbus provider for a smart-calendar function. Identity is taken from RawFunction,
 * followed by a status object with four read-only output registers, then the action and
 * timer-disable inputs. The provider is then registered with the gateway singleton. The static
 * index, reset to zero per BuildMap call, numbers the provider, objects and registers in creation
 * order.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.OptionModels.Functions;

using static FENTATIA.Model.GatewayModbus.RegEnum;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;

namespace FENTATIA.Model.GatewayModbus.Map
{
	public static class MapFxSmartCalendar
	{
		private static Int32 index;

		public static void BuildMap(Core.Functions.FnBase fb)
		{
			// Functions of other types return without registering anything.
			if (!(fb is Core.Functions.v2.FnSmartCalendar fx))
			{
				return;
			}

			index = 0;

			ModbusInfoProvider provider = new ModbusInfoProvider();
			provider.Index = index++;

			// The node type here is the generic Function value, not a calendar-specific one.
			provider.NodeType = NodeType.Function;
			provider.Element = fx.RawFunction;
			provider.Id = fx.RawFunction.UId;
			provider.ParId = fx.RawFunction.ParentMod.UId;
			provider.Name = fx.RawFunction.Name;
			provider.Path = fx.RawFunction.Path;

			RecoveryModbusObjectUserData(provider);

			// Traced numbering: provider 0, status object 1, its registers 2 to 5, Action 6,
			// TimerDisable 7.
			AddModbusObject(index++, provider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status));
			AddModbusObject(index++, provider, fx.RawFunction, fx.Action, Fun.IN, new SizeDynamic(DType.FINE_INFO_U8), Note.Note.NoteEnum.FxSmartCalendarAction);
			AddModbusObject(index++, provider, fx.RawFunction, fx.TimerDisable, Fun.IN, new SizeDynamic(fx.TimerDisable.Content));

			GatewayModbus.AddModbusProvider(provider);
		}

		private static IList<ModbusInfoObject> GetRegisterStatus(FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.SmartCalendarStatus status)
		{
			// Flags is a single byte here, and all four status registers are marked not editable.
			return new List<ModbusInfoObject> {
				GetRegisterFromOpt(index++, status, status.State,          "s",  Fun.OUT, new SizeDynamic(DType.FINE_INFO_U8),  Note.Note.NoteEnum.FxSmartCalendarState,  isEditable: false),
				GetRegisterFromOpt(index++, status, status.Flags,          "f",  Fun.OUT, new SizeDynamic(DType.FINE_INFO_U8),  Note.Note.NoteEnum.FxSmartCalendarFlag,   isEditable: false),
				GetRegisterFromOpt(index++, status, status.NextTime,       "nt", Fun.OUT, new SizeDynamic(status.NextTime),     isEditable: false),
				GetRegisterFromOpt(index++, status, status.TimerDisableLive,"td", Fun.OUT, new SizeDynamic(status.TimerDisableLive), isEditable: false),
			};
		}


		private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
	}
}
