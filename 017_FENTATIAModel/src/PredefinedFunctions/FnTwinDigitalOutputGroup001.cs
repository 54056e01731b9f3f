/*
 * Defines the twin digital output group function. OnSetupFunction builds a Core.Function with one
 * state signal and nine function items, each stored under its FItems name. The typed properties
 * read those items back from the same keyed collection. Each item gets a position from 0 to 8 in
 * FItems order, but these are written by hand and not taken from the enum. RawFunction,
 * SignalStatus and every accessor go through the single _function field, so they only work once
 * that field holds a Core.Function.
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
	public class FnTwinDigitalOutputGroup001 : FnBase
	{
		/// <summary>
		/// Each member's ToString() text is the key under which its item is stored and looked up.
		/// Renaming a member changes the key in OnSetupFunction and in the accessor at once.
		/// Reordering members leaves the hard-coded positions in OnSetupFunction unchanged.
		/// </summary>
		public enum FItems
		{
			OnOffDigital,
			PumpDigital,
			UpdatePriority,
			Disable,
			DisableSignalsOptions,
			RecalcNumOutputs,
			GroupOptions,
			OverridePrioritySignal,
			Outputs
		}

		private Core.Function _function;

		/// <summary>
		/// The setter casts with as. Assigning an IFunction that is not a Core.Function leaves
		/// _function null, and every property below then throws NullReferenceException.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnTwinDigitalOutputGroup001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__TwinDigitalOutputGroup001", ElementFamilies.Function__TwinDigitalOutputGroup, new FnTwinDigitalOutputGroup001SignalStateLabelGenerator());

			// Exactly one state signal is added here. SignalStatus later reads it at index 0.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup, 0));


			// The items its wizard links: the functions it runs, the signals that disable it, update the
			// priority or recalculate how many outputs run, its outputs, and the group options.
			_function.FunctionItems.Add(FItems.OnOffDigital.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.OnOffDigital.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__OnOffDigital, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.PumpDigital.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.PumpDigital.ToString(), ElementFamilies.FunctionItem__Signals__PumpDigital, SignalDirections.Input, 50, SignalModalities.Status_Fx));
			_function.FunctionItems.Add(FItems.UpdatePriority.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.UpdatePriority.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__UpdatePriority, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Disable.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.Disable.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__Disable, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.DisableSignalsOptions.ToString(), new FunctionItemTwinAnDigDisableSignalsOptions(_function, 4, FItems.DisableSignalsOptions.ToString()) { Family = ElementFamilies.FunctionItem__Disable_Signals_Options });
			// RecalcNumOutputs passes 1 where every other signal item in this method passes 50. It
			// also uses the In_Real_Analogue modality where the other input items use a digital or
			// status one.
			_function.FunctionItems.Add(FItems.RecalcNumOutputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.RecalcNumOutputs.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__RecalcNumOutputs, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue));
			// DisableSignalsOptions and GroupOptions are built with their own item types rather
			// than through GetFunctionItemBase_Signals. They are the only items here whose Family
			// is set by an object initializer, and their accessors cast to those types.
			_function.FunctionItems.Add(FItems.GroupOptions.ToString(), new FunctionItemTwinAnDigOutputGroupOption(_function, 6, FItems.GroupOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Digital_GroupOptions });
			_function.FunctionItems.Add(FItems.OverridePrioritySignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 7, FItems.OverridePrioritySignal.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__OverridePrioritySignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Outputs is the only item here with SignalDirections.Output. Every other signal item
			// is an input.
			_function.FunctionItems.Add(FItems.Outputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.Outputs.ToString(), ElementFamilies.FunctionItem__Signals_Output_Command, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
		}

		/// <summary>
		/// Each accessor casts with as, so if the item stored under that key is of another type,
		/// the property returns null instead of throwing.
		/// </summary>
		public FunctionItemSignal OnOffDigital { get => _function.FunctionItems[FItems.OnOffDigital.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal PumpDigital { get => _function.FunctionItems[FItems.PumpDigital.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal UpdatePriority { get => _function.FunctionItems[FItems.UpdatePriority.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Disable { get => _function.FunctionItems[FItems.Disable.ToString()] as FunctionItemSignal; }
		public FunctionItemTwinAnDigDisableSignalsOptions DisableSignalsOptions { get => _function.FunctionItems[FItems.DisableSignalsOptions.ToString()] as FunctionItemTwinAnDigDisableSignalsOptions; }
		public FunctionItemSignal RecalcNumOutputs { get => _function.FunctionItems[FItems.RecalcNumOutputs.ToString()] as FunctionItemSignal; }
		public FunctionItemTwinAnDigOutputGroupOption GroupOptions { get => _function.FunctionItems[FItems.GroupOptions.ToString()] as FunctionItemTwinAnDigOutputGroupOption; }
		public FunctionItemSignal OverridePrioritySignal { get => _function.FunctionItems[FItems.OverridePrioritySignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the first State signal, which is the one added in OnSetupFunction.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
