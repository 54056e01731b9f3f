/*
 * Builds signal objects for functions and modules from short argument lists. Most public overloads
 * pack their modality and option families into a SignalSetupInfo, a list of items that each pair
 * one SignalModalities value with a list of OptionFamilies. They then forward it to the overload
 * of the same family that takes a SignalSetupInfo, where the concrete signal is constructed and
 * its visibility, relationship or parent link is set. Function diagnostic signals are always
 * created as inputs, while module signals take their direction from the caller. The internal
 * UpdateSignal turns a SignalSetupInfo into Option objects on an existing Signal, keyed by
 * modality.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using System.Collections.Generic;
using FENTATIA.Model.Options;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Common;
namespace FENTATIA.Model.Factories
{
	public static class FactorySignal
	{
		/// <summary>
		/// Wraps the single modality in a one-item SignalSetupInfo with no option families, then
		/// delegates to the overload below that builds the FunctionSignalDiagnostic.
		/// </summary>
		public static ISignalDiagnosable GetFunctionDiagnosticSignal(IFunction provider, DiagnosticFamily dFam, SignalModalities mode, SchedulerPriority priority, int prog, int progByType, string relationshipName, bool isVisible = true)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode));
			
			return FactorySignal.GetFunctionDiagnosticSignal(provider, dFam, optInfo, priority, prog, progByType, relationshipName, isVisible);
		}
		
		
		/// <summary>
		/// The same diagnostic signal at medium priority, under the argument names the light functions use.
		/// </summary>
		public static ISignalDiagnosable GetFunctionDiagnosticSignal(IFunction function, DiagnosticFamily diagnosticFamily, SignalModalities signalModality, int intNamePrefix, int referenceModalDiagnosticSignal, string diagnosticFeatureSystemName)
		{
			// Arguments map by position: intNamePrefix becomes prog,
			// referenceModalDiagnosticSignal becomes progByType and diagnosticFeatureSystemName
			// becomes relationshipName. isVisible keeps its default of true, so signals made here
			// are never hidden.
			return GetFunctionDiagnosticSignal(function, diagnosticFamily, signalModality, SchedulerPriority.MEDIUM_PRIORITY, intNamePrefix, referenceModalDiagnosticSignal, diagnosticFeatureSystemName);
		}

		public static ISignalDiagnosable GetFunctionDiagnosticSignal(IFunction provider, DiagnosticFamily dFam, SignalSetupInfo optInfo, SchedulerPriority priority, int prog, int progByType, string relationshipName, bool isVisible = true)
		{
			// The direction is fixed to SignalDirections.Input here, unlike the module overloads,
			// which take it from the caller.
			FunctionSignalDiagnostic sig = new FunctionSignalDiagnostic(provider, SignalDirections.Input, optInfo, dFam, priority, prog, progByType);
			
			// Visibility is only written when the signal must be hidden; otherwise whatever the
			// constructor set is left in place.
			if (!isVisible)
			{
				sig.Visibility = Visibilities.HiddenToTheUser;
			}
			
			// Assigned unconditionally, so a null relationshipName is stored as null.
			sig.Relationship = relationshipName;
			return sig;
		}

		/// <summary>
		/// progByType defaults to 1 here, whereas the non-diagnostic GetSignal overloads default it
		/// to 0.
		/// </summary>
		public static ISignalDiagnosable GetDiagnosticSignal(IModule provider, SignalDirections direction, SignalModalities mode, SchedulerPriority priority, int prog, int progByType = 1, bool isVisible = true)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode));

			return FactorySignal.GetDiagnosticSignal(provider, direction, optInfo, priority, prog, progByType, isVisible);
		}


		public static ISignalDiagnosable GetDiagnosticSignal(IModule provider, SignalDirections direction, SignalModalities mode, SchedulerPriority priority, DiagnosticInfo diagnostic, int prog = 1, int progByType = 1, bool isVisible = true)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode));

			// The SignalSetupInfo overload constructs a ModuleSignalDiagnostic, and the downcast
			// is needed to reach its Diagnostic property, which the ISignalDiagnosable return type
			// does not expose.
			var sig = FactorySignal.GetDiagnosticSignal(provider, direction, optInfo, priority, prog, progByType, isVisible) as ModuleSignalDiagnostic;
			sig.Diagnostic = diagnostic;

			return sig;
		}



		/// <summary>
		/// All module diagnostic overloads end here; the direction is passed through as given.
		/// </summary>
		public static ISignalDiagnosable GetDiagnosticSignal(IModule provider, SignalDirections direction, SignalSetupInfo optInfo, SchedulerPriority priority, int prog, int progByType, bool isVisible = true)
		{
			ModuleSignalDiagnostic sig = new ModuleSignalDiagnostic(provider, direction, optInfo, priority, prog, progByType);

			if (!isVisible)
			{
				sig.Visibility = Visibilities.HiddenToTheUser;
			}

			return sig;
		}

		/// <summary>
		/// modes and modesOptions are parallel arrays: item i gets modes[i] and every entry of
		/// modesOptions[i], in order. modesOptions needs at least modes.Length non-null lists, and
		/// any extra lists are ignored. An empty modes array yields a SignalSetupInfo with no
		/// items.
		/// </summary>
		public static ISignal GetSignal(IFunction provider, SignalDirections direction, SignalModalities[] modes, IList<OptionFamilies>[] modesOptions, int prog = 1, int progByType = 0, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo(); 
					
			for (int i = 0; i < modes.Length; i++)
			{
				SignalSetupInfo.SignalSetupInfoItem item = new SignalSetupInfo.SignalSetupInfoItem(modes[i]);
				// Options are copied one by one, so later changes to the caller's lists do not
				// reach the item. No Undefined filtering happens on this path.
				for (int j = 0; j < modesOptions[i].Count; j++)
				{
					item.Options.Add(modesOptions[i][j]);
				}

				optInfo.Infos.Add(item);
			}

			return GetSignal(provider, direction, optInfo, prog, progByType, isVisible, energyMeterMeasureTag);
		}

		/// <summary>
		/// Produces one item, for example mode M with options [A, B, C]. If A is Undefined, the
		/// item constructor drops it and the result is [B, C].
		/// </summary>
		public static ISignal GetSignal(IFunction provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt1, OptionFamilies opt2, OptionFamilies opt3, int prog = 1, int progByType = 0, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt1, opt2, opt3));
			
			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IFunction provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt1, OptionFamilies opt2, int prog = 1, int progByType = 0, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt1, opt2));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IFunction provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt, int prog = 1, int progByType = 0, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IFunction provider, SignalDirections direction, SignalModalities mode, int prog = 1, int progByType = 0, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, isVisible, energyMeterMeasureTag);
		}

		/// <summary>
		/// Shared end point for function signals. energyMeterMeasureTag is handed straight to the
		/// FunctionSignal constructor, and visibility is handled the same way as for the diagnostic
		/// signals.
		/// </summary>
		public static ISignal GetSignal(IFunction provider, SignalDirections direction, SignalSetupInfo optInfo, int prog, int progByType, bool isVisible, string energyMeterMeasureTag = null)
		{
			FunctionSignal sig = new FunctionSignal(provider, direction, optInfo, prog, progByType, energyMeterMeasureTag );

			if (!isVisible)
			{
				sig.Visibility = Visibilities.HiddenToTheUser;
			}

			return sig;
		}

		/// <summary>
		/// prog and progByType default to 0 here, not 1 as in GetSignal.
		/// </summary>
		public static ISignal GetSignalState(IFunction provider, SignalSetupInfo optInfo, int prog = 0, int progByType = 0, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			FunctionSignalState sig = new FunctionSignalState(provider, optInfo, prog, progByType, energyMeterMeasureTag);

			// Each delegate is bound to the StateLabel instance that provider holds at this
			// moment. If provider later swaps its StateLabel, this signal keeps calling the old
			// one.
			sig.GetLabelEvent = new GetLabelDelegate(provider.StateLabel.GetEventLabel);
			sig.GetLabelLevel = new GetLabelDelegate(provider.StateLabel.GetLevelLabel);
			sig.GetLabelLive = new GetLabelDelegate(provider.StateLabel.GetLiveLabel);
			// These three names are written after construction, so they replace any values set by
			// the FunctionSignalState constructor. SystemName ends up empty.
			sig.StateSystemName = "function_state";
			sig.Relationship = "fx_status";
			sig.SystemName = string.Empty;

			if (!isVisible)
			{
				sig.Visibility = Visibilities.HiddenToTheUser;
			}

			return sig;
		}

		/// <summary>
		/// Uses the constructor that takes a modality directly, with prog and progByType both 0,
		/// instead of building a SignalSetupInfo.
		/// </summary>
		public static ISignalState GetSignalState(IFunction provider, SignalModalities mode, double defValue = 0, FENTATIA.Common.MeasureUnits currentMeasureUnit = FENTATIA.Common.MeasureUnits.None)
		{
			// The object initializer runs after the constructor, so its values win. MinValue and
			// MaxValue are set to the full double range, so no bounds apply, and CurrentValue
			// starts at defValue (0 unless given).
			ISignalState sig = new FunctionSignalState(provider, mode, 0, 0)
			{
				CurrentValue = defValue,
				MinValue = double.MinValue,
				MaxValue = double.MaxValue,
				MeasureUnit = currentMeasureUnit,

				StateSystemName = "function_state",
				GetLabelEvent = new GetLabelDelegate(provider.StateLabel.GetEventLabel),
				GetLabelLevel = new GetLabelDelegate(provider.StateLabel.GetLevelLabel),
				GetLabelLive = new GetLabelDelegate(provider.StateLabel.GetLiveLabel),
				Relationship = "fx_status",
				SystemName = string.Empty,
			};

			return sig;
		}

		/// <summary>
		/// Module counterpart of the parallel-array overload above; the same length and non-null
		/// requirements on modesOptions apply. The result is forwarded together with bindedParent.
		/// </summary>
		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalModalities[] modes, IList<OptionFamilies>[] modesOptions, int prog, int progByType, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();

			for (int i = 0; i < modes.Length; i++)
			{
				SignalSetupInfo.SignalSetupInfoItem item = new SignalSetupInfo.SignalSetupInfoItem(modes[i]);
				for (int j = 0; j < modesOptions[i].Count; j++)
				{
					item.Options.Add(modesOptions[i][j]);
				}

				optInfo.Infos.Add(item);
			}

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, bindedParent, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt1, OptionFamilies opt2, OptionFamilies opt3, int prog = 1, int progByType = 0, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt1, opt2, opt3));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, bindedParent, isVisible, energyMeterMeasureTag);
		}

		/// <summary>
		/// With four or five option families, only opt1 is checked against Undefined. opt2 through
		/// opt5 are always appended, so the item holds up to five entries in argument order.
		/// </summary>
		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt1, OptionFamilies opt2, OptionFamilies opt3, OptionFamilies opt4, int prog = 1, int progByType = 0, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt1, opt2, opt3, opt4));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, bindedParent, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt1, OptionFamilies opt2, OptionFamilies opt3, OptionFamilies opt4, OptionFamilies opt5, int prog = 1, int progByType = 0, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt1, opt2, opt3, opt4, opt5));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, bindedParent, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt1, OptionFamilies opt2, int prog = 1, int progByType = 0, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt1, opt2));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, bindedParent, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalModalities mode, OptionFamilies opt, int prog = 1, int progByType = 0, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode, opt));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, bindedParent, isVisible, energyMeterMeasureTag);
		}

		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalModalities mode, int prog = 1, int progByType = 0, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null)
		{
			SignalSetupInfo optInfo = new SignalSetupInfo();
			optInfo.Infos.Add(new SignalSetupInfo.SignalSetupInfoItem(mode));

			return FactorySignal.GetSignal(provider, direction, optInfo, prog, progByType, bindedParent, isVisible, energyMeterMeasureTag);
		}

		/// <summary>
		/// Every module signal overload ends here. isDctDigitalVariableTag can only be set by
		/// calling this overload directly; the others leave it false.
		/// </summary>
		public static ISignal GetSignal(IModule provider, SignalDirections direction, SignalSetupInfo optInfo, int prog, int progByType, ISignal bindedParent = null, bool isVisible = true, string energyMeterMeasureTag = null, bool isDctDigitalVariableTag = false)
		{
			ModuleSignal sig = new ModuleSignal(provider, direction, optInfo, prog, progByType, energyMeterMeasureTag, isDctDigitalVariableTag);

			if (!isVisible)
			{
				sig.Visibility = Visibilities.HiddenToTheUser;
			}

			// Always assigned, so the default null stores no parent rather than leaving an earlier
			// link.
			sig.RelatedParentSignal = bindedParent;

			return sig;
		}
	
		/// <summary>
		/// Merges a SetupInfo into the signal's AvailableOptions, which maps each modality to a
		/// list of Option objects. Existing lists are appended to, never replaced or deduplicated.
		/// Two items with the same mode end up in one list, and calling this twice with the same
		/// info doubles each option. Each Option is built by FactoryOption.GetOption with the
		/// signal as its owner.
		/// </summary>
		internal static void UpdateSignal(Signal signal, SignalSetupInfo setupInfo)
		{
			foreach (var infoItem in setupInfo.Infos)
			{
                // Creates the list on first sight of a mode, so a mode with no option families
                // still gets an empty entry.
                if (!signal.AvailableOptions.ContainsKey(infoItem.SignalMode))
                {
			        signal.AvailableOptions.Add(infoItem.SignalMode, new List<Option>());
                }

				foreach (var opt in infoItem.Options)
				{
					signal.AvailableOptions[infoItem.SignalMode].Add(FactoryOption.GetOption(opt, signal));
				}
			}
		}

		/// <summary>
		/// Ordered list of setup items, one per modality a signal supports. Infos is a public
		/// settable list, so it can be replaced, and it is empty after the parameterless
		/// constructor.
		/// </summary>
		public class SignalSetupInfo
		{
			public SignalSetupInfo()
			{
				this.Infos = new List<SignalSetupInfoItem>();
			}

			/// <summary>
			/// Same result as the parameterless constructor followed by adding one item for mode
			/// with no options.
			/// </summary>
			public SignalSetupInfo(SignalModalities mode)
			{
				this.Infos = new List<SignalSetupInfoItem>();
				this.Infos.Add(new SignalSetupInfoItem(mode));
				
			}


			public IList<SignalSetupInfoItem> Infos { get; set; }

			/// <summary>
			/// Pairs one modality with the option families requested for it. Options always starts
			/// as an empty list, because every constructor chains to the parameterless one.
			/// </summary>
			public class SignalSetupInfoItem
			{
				public SignalSetupInfoItem()
				{
					this.Options = new List<OptionFamilies>();
				}

				/// <summary>
				/// Leaves Options empty; used wherever a signal has a modality but no options.
				/// </summary>
				public SignalSetupInfoItem(SignalModalities mode)
					: this()
				{
					this.SignalMode = mode;
				}
				
				public SignalSetupInfoItem(SignalModalities mode, OptionFamilies option)
					: this()
				{
					this.SignalMode = mode;
					// Only the first option is filtered against OptionFamilies.Undefined. The chained
					// constructors add option2..option5 unconditionally, so Undefined passed there is
					// stored as an option.
					if (option != OptionFamilies.Undefined)
					{
						this.Options.Add(option);
					}
				}


				/// <summary>
				/// Each wider constructor chains to the next narrower one and then appends its last
				/// option, so the options keep argument order. For example, (M, A, B, C) first
				/// becomes [A], then [A, B], then [A, B, C].
				/// </summary>
				public SignalSetupInfoItem(SignalModalities mode, OptionFamilies option1, OptionFamilies option2)
					: this(mode, option1)
				{
					this.Options.Add(option2);
				}

				public SignalSetupInfoItem(SignalModalities mode, OptionFamilies option1, OptionFamilies option2, OptionFamilies option3)
					: this(mode, option1, option2)
				{
					this.Options.Add(option3);
				}

				public SignalSetupInfoItem(SignalModalities mode, OptionFamilies option1, OptionFamilies option2, OptionFamilies option3, OptionFamilies option4)
					: this(mode, option1, option2, option3)
				{
					this.Options.Add(option4);
				}

				public SignalSetupInfoItem(SignalModalities mode, OptionFamilies option1, OptionFamilies option2, OptionFamilies option3, OptionFamilies option4, OptionFamilies option5)
					: this(mode, option1, option2, option3, option4)
				{
					this.Options.Add(option5);
				}


				public SignalModalities SignalMode { get; set; }
				public List<OptionFamilies> Options { get; set; }
			}
		}
	}
}
