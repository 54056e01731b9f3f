/*
 * Defines a predefined function with one state signal and one settings item. OnSetupFunction
 * builds both, and typed accessors read them back from the function's collections using the same
 * keys.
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
	public class FnRemoteModbusVariable001 : FnBase
	{
		public enum FItems
		{
			Property
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnRemoteModbusVariable001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			// Reuses the FnMathAnalogue001SignalStateLabelGenerator type for state labels. The
			// state signal added next is the only one, and SignalStatus reads it at index 0.
			_function = new Core.Function("FN__RemoteModbusVariable001", ElementFamilies.Function__RemoteModbusVariable, new FnMathAnalogue001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_RemoteModbusVariable, 0));

			// The property its wizard edits: the Modbus TCP/IP connection the variable is read through.
			_function.FunctionItems.Add(FItems.Property.ToString(), new FunctionItemRemoteModbusVariableOption(_function, 0, FItems.Property.ToString()) { Family = ElementFamilies.FunctionItem__Settings });
		}

		/// <summary>
		/// Looks the item up by the FItems member name and casts with as, so it returns null if the
		/// stored item is not a FunctionItemRemoteModbusVariableOption.
		/// </summary>
		public FunctionItemRemoteModbusVariableOption Property { get => _function.FunctionItems[FItems.Property.ToString()] as FunctionItemRemoteModbusVariableOption; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
