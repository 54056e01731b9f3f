/*
 * Builds the system function model: one status signal, an options item, two Modbus timeout items
 * and two additional states for the Modbus master and slave. Item indices come from casting the
 * FItems values, so reordering that enum renumbers the items. The properties read each part back
 * by the key it was added under.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Localization;
using FENTATIA.Common;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
	public class FnSystemFunction001 : FnBase
	{
		/// <summary>
		/// The declaration order sets the indices: 0 for the options item, 1 and 2 for the master
		/// and slave timeouts.
		/// </summary>
		public enum FItems
		{
			FunctionItemSystemFunctionOptions,
			ModbusMasterTimeout,
			ModbusSlaveTimeout
		}

		private Core.Function _function;

		/// <summary>
		/// Only a Core.Function is kept; any other IFunction leaves _function null.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnSystemFunction001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			// Status texts come from FnBusDiagnosticSignalStateLabelGenerator.
			_function = new Core.Function("FN__SystemFunction001", ElementFamilies.Function__SystemFunction, new FnBusDiagnosticSignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_System_Function, 0));

			_function.FunctionItems.Add(FItems.FunctionItemSystemFunctionOptions.ToString(), new FunctionItemSystemFunctionOptions(_function, (int)FItems.FunctionItemSystemFunctionOptions, FItems.FunctionItemSystemFunctionOptions.ToString()));
			// Both timeouts share one builder and differ only in item, label and parameter system
			// name, "modbus_master_timeout" or "modbus_slave_timeout".
			_function.FunctionItems.Add(FItems.ModbusMasterTimeout.ToString(), GetFunctionItem_ModbusTimeout(_function, FItems.ModbusMasterTimeout, ModelLabels.ModbusMasterTimeout.Localize(), "modbus_master_timeout"));
			_function.FunctionItems.Add(FItems.ModbusSlaveTimeout.ToString(), GetFunctionItem_ModbusTimeout(_function, FItems.ModbusSlaveTimeout, ModelLabels.ModbusSlaveTimeout.Localize(), "modbus_slave_timeout"));
			// These keys are the ones read by ModbusMasterStatus and ModbusSlaveStatus.
			_function.AdditionalStates.Add("modbus_master", new FunctionAdditionalState(_function, "modbus_master", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ModbusMasterTCPIP.Localize()));
			_function.AdditionalStates.Add("modbus_slave", new FunctionAdditionalState(_function, "modbus_slave", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ModbusMap.Localize()));
		}

		public FunctionItemSystemFunctionOptions FunctionItemSystemFunctionOptions { get => _function.FunctionItems[FItems.FunctionItemSystemFunctionOptions.ToString()] as FunctionItemSystemFunctionOptions; }
		/// <summary>
		/// A Modbus frame timeout in seconds (default 40, the options page's default; the range 1..3600
		/// is chosen); it links no signal.
		/// </summary>
		private static FunctionItemSignalWithTwoIntRange GetFunctionItem_ModbusTimeout(Core.Function f, FItems item, string displayName, string systemName)
		{
			// The nested initializers set properties on the RangeOne and SignalsToFilter objects
			// that the constructor made instead of replacing them, so both must be non-null once
			// the constructor returns.
			var fi = new FunctionItemSignalWithTwoIntRange(f, (int)item, item.ToString(), displayName, 1, 3600, MeasureUnits.Seconds, 40)
			{
				RangeOne = { ParameterSystemName = systemName },
				SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 0 }
			};
			return fi;
		}

		/// <summary>
		/// The as cast yields null if the stored item has another type.
		/// </summary>
		public FunctionItemSignalWithTwoIntRange ModbusMasterTimeout { get => _function.FunctionItems[FItems.ModbusMasterTimeout.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public FunctionItemSignalWithTwoIntRange ModbusSlaveTimeout { get => _function.FunctionItems[FItems.ModbusSlaveTimeout.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public IAdditionalState ModbusMasterStatus { get => _function.AdditionalStates["modbus_master"]; }
		public IAdditionalState ModbusSlaveStatus { get => _function.AdditionalStates["modbus_slave"]; }

		/// <summary>
		/// Returns the status signal added first in OnSetupFunction.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
