/*
 * Builds a predefined twin analogue output group function. Setup creates one Core.Function with a
 * single state signal and six items keyed by the FItems names, and typed properties read those
 * items back by the same keys. Setup must have run, or RawFunction must have been assigned, before
 * any property is read.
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
	public class FnTwinAnalogueOutputGroup001 : FnBase
	{
		/// <summary>
		/// Each member's ordinal equals the item index given in setup (PumpAnalogue 0 through
		/// Outputs 5), and its name is the item key.
		/// </summary>
		public enum FItems
		{
			PumpAnalogue,
			OnOffAnalogue,
			GroupOptions,
			Disable,
			UpdatePriority,
			Outputs
		}

		private Core.Function _function;

		/// <summary>
		/// The setter uses an as cast, so assigning a value that is not a Core.Function leaves
		/// _function null and every property then fails.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnTwinAnalogueOutputGroup001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__TwinAnalogueOutputGroup001", ElementFamilies.Function__TwinAnalogueOutputGroup, new FnTwinAnalogueOutputGroup001SignalStateLabelGenerator());

			// SignalStatus returns position 0 of this list, which is this signal.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup, 0));


			// The items its wizard links: the functions it runs, the signals that disable it, update the
			// priority or recalculate how many outputs run, its outputs, and the group options.
			_function.FunctionItems.Add(FItems.PumpAnalogue.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.PumpAnalogue.ToString(), ElementFamilies.FunctionItem__Signals__PumpAnalogue, SignalDirections.Input, 50, SignalModalities.Status_Fx));
			// The on/off item is the only one created with 1 instead of 50, and the only analogue
			// input among the items.
			_function.FunctionItems.Add(FItems.OnOffAnalogue.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.OnOffAnalogue.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__OnOffAnalogue, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue));
			// Built directly as a dedicated option type, which is what the GroupOptions property
			// casts to.
			_function.FunctionItems.Add(FItems.GroupOptions.ToString(), new FunctionItemTwinAnDigOutputGroupOption(_function, 2, FItems.GroupOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Digital_GroupOptions });
			_function.FunctionItems.Add(FItems.Disable.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.Disable.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__Disable, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.UpdatePriority.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.UpdatePriority.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__UpdatePriority, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The outputs are analogue output commands and the only Output-direction item.
			_function.FunctionItems.Add(FItems.Outputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.Outputs.ToString(), ElementFamilies.FunctionItem__Signals_AnalogueOutput_Command, SignalDirections.Output, 50, SignalModalities.Out_Real_Analogue));
		}

		/// <summary>
		/// Each accessor looks up its item by FItems key and casts with as, yielding null if the
		/// stored item is of another type.
		/// </summary>
		public FunctionItemSignal PumpAnalogue { get => _function.FunctionItems[FItems.PumpAnalogue.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OnOffAnalogue { get => _function.FunctionItems[FItems.OnOffAnalogue.ToString()] as FunctionItemSignal; }
		public FunctionItemTwinAnDigOutputGroupOption GroupOptions { get => _function.FunctionItems[FItems.GroupOptions.ToString()] as FunctionItemTwinAnDigOutputGroupOption; }
		public FunctionItemSignal Disable { get => _function.FunctionItems[FItems.Disable.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal UpdatePriority { get => _function.FunctionItems[FItems.UpdatePriority.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the single State signal added in setup.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
