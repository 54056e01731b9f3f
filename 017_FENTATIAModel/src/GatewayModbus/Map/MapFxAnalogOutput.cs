/*
 * Builds the gateway's Modbus register map for an FnAnalogOutput10V function and hands the result
 * to the gateway. It creates one provider node, then adds a status object with eight read
 * registers, an action object with two registers and four property entries. A static counter
 * numbers every entry in the order it is created, and both helpers advance that same counter. The
 * helpers therefore only give correct numbers when BuildMap calls them right after it resets the
 * counter.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FnAOut = FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;
using FGener = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;

namespace FENTATIA.Model.GatewayModbus.Map
{
	public static class MapFxAnalogOutput
	{
		/// <summary>
		/// Expression-bodied, so the singleton Instance is read again on each access.
		/// </summary>
		private static IGatewayModbus GatewayModbus => Model.GatewayModbus.GatewayModbus.Instance;

		/// <summary>
		/// Running entry number shared by BuildMap and both helpers; it is not passed as a
		/// parameter, so each number depends on the exact order of the calls.
		/// </summary>
		private static int index;

		public static void BuildMap(FnBase fb)
		{
			// Any other function type returns without adding a provider.
			if (fb is not FnAnalogOutput10V fn) return;

			// Restarts numbering for this function. C# evaluates arguments left to right, so the
			// provider gets 0, the status object 1 and its registers 2 to 9. The action object
			// gets 10, val and arg get 11 and 12, and the four properties get 13 to 16.
			index = 0;
			// The four status value registers and the action argument all share this instance, so
			// they follow the configured resolution, input range and unit.
			var sizeDynamic = new SizeDynamic(fn.Settings.Resolution.Value, fn.Settings.InputMin.Value, fn.Settings.InputMax.Value, fn.Settings.LabelUnit.Value);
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
			// Called on the provider before any object is attached to it.
			RecoveryModbusObjectUserData(provider);
			#endregion

			//Status
			AddModbusObject(index++, provider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status, sizeDynamic));

			// Flagged as a command, unlike the status and property entries.
			AddModbusObject(index++, provider, fn.RawFunction, fn.Action, GetRegisterActionWithArgument(fn.Action, sizeDynamic), isCommand: true);

			//Properties
			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerDisable, Fun.RWPRO, new SizeDynamic(DType.Word), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerRefresh, Fun.RWPRO, new SizeDynamic(DType.Word), Note.Note.NoteEnum.None);
			AddModbusObject(index++, provider, fn.RawFunction, fn.TimerWaitForWrite, Fun.RWPRO, new SizeDynamic(DType.Word), Note.Note.NoteEnum.None);
			// Uses the overload that takes no SizeDynamic argument.
			AddModbusObject(index++, provider, fn.RawFunction, fn.RtcLocal, Fun.RWPRO, Note.Note.NoteEnum.None);

			// Registered only after every object has been added.
			GatewayModbus.AddModbusProvider(provider);
		}

		/// <summary>
		/// Only the state and flags registers carry specific notes and a fixed Byte size, and the
		/// timers use a fixed Word size. All eight use Fun.RDO.
		/// </summary>
		private static IList<ModbusInfoObject> GetRegisterStatus(FnAOut.AnalogOutput10VStatus status, SizeDynamic sizeDynamic)
		{
			return new List<ModbusInfoObject>
			{
				GetRegisterFromOpt(index++, status, status.State, "s", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxAnalogOutput10VState),
				GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.RDO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxAnalogOutput10VFlags),
				GetRegisterFromOpt(index++, status, status.ValueOutput, "vo", Fun.RDO, sizeDynamic, Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.ValueInput, "vi", Fun.RDO, sizeDynamic, Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.ValueForce, "vf", Fun.RDO, sizeDynamic, Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.ValueDisable, "vd", Fun.RDO, sizeDynamic, Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.TimerDisable, "td", Fun.RDO, new SizeDynamic(DType.Word), Note.Note.NoteEnum.None),
				GetRegisterFromOpt(index++, status, status.TimerRefresh, "tr", Fun.RDO, new SizeDynamic(DType.Word), Note.Note.NoteEnum.None)
			};
		}

		/// <summary>
		/// Only the val register has a fixed Byte size; arg uses the settings-based size passed in
		/// by BuildMap.
		/// </summary>
		private static IList<ModbusInfoObject> GetRegisterActionWithArgument(FGener.ActionArgument action, SizeDynamic sizeDynamic)
		{
			return new List<ModbusInfoObject>
			{
				GetRegisterFromOpt(index++, action, action.Action, "val", Fun.RWPRO, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxAnalogOutput10VAction),
				GetRegisterFromOpt(index++, action, action.Argument, "arg", Fun.RWPRO, sizeDynamic, Note.Note.NoteEnum.None)
			};
		}
	}
}
