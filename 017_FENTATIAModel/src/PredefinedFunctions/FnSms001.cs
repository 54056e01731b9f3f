/*
 * Builds the SMS function model: one digital status signal, a GSM configuration item and two
 * signal lists, each keyed by its FItems name. The properties fetch each item back by that same
 * key.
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
	public class FnSms001 : FnBase
	{
		/// <summary>
		/// Each name's ToString is its key, and the declaration order matches the indices 0 to 2
		/// given in OnSetupFunction.
		/// </summary>
		public enum FItems
		{
			GsmConfiguration,
			SendSms,
			ReceiveSms
		}

		private Core.Function _function;

		/// <summary>
		/// Only a Core.Function is kept; any other IFunction leaves _function null.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnSms001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			// The label generator passed here supplies the texts for this function's status
			// values.
			_function = new Core.Function("FN__FnSms001", ElementFamilies.Function__Sms, new FnSms001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Sms, 0));

			// The items its wizard links, as the mail function has them: the recipients' configuration,
			// the status signals whose changes send a message, and the outputs a received one drives.
			_function.FunctionItems.Add(FItems.GsmConfiguration.ToString(), new FunctionItemGsmConfiguration(_function, 0, FItems.GsmConfiguration.ToString()) { Family = ElementFamilies.FunctionItem__Gsm_Configuration, MasterItem = null });
			// Accepts up to 500 inputs of the Status_Fx modality, while ReceiveSms below accepts
			// up to 500 digital outputs.
			_function.FunctionItems.Add(FItems.SendSms.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.SendSms.ToString(), ElementFamilies.FunctionItem__Signals_SendSms, SignalDirections.Input, 500, SignalModalities.Status_Fx));
			_function.FunctionItems.Add(FItems.ReceiveSms.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.ReceiveSms.ToString(), ElementFamilies.FunctionItem__Signals_ReceiveSms, SignalDirections.Output, 500, SignalModalities.Out_Real_Digital));
		}

		/// <summary>
		/// The as cast yields null when the stored item has another type.
		/// </summary>
		public FunctionItemGsmConfiguration GsmConfiguration { get => _function.FunctionItems[FItems.GsmConfiguration.ToString()] as FunctionItemGsmConfiguration; }
		public FunctionItemSignal SendSms { get => _function.FunctionItems[FItems.SendSms.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal ReceiveSms { get => _function.FunctionItems[FItems.ReceiveSms.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the status signal that OnSetupFunction adds first.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
