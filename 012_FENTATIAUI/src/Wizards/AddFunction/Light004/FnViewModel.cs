/*
 * Wizard view model for the Light004 function. It wraps the function, forwards raw property
 * changes to the base handler, and also exposes the dimmer option of the module behind the
 * function's first consumed output signal.
 */
using System;

using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Localization.Keys;

using NLog;
using Dispatcher.Library;


namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
	public class FnViewModel : FnViewModelBase<FnLight004>
	{
		/// <summary>
		/// Used only to log exceptions raised while the dimmer option is looked up.
		/// </summary>
		private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();


		public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnLight004(function);
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnLight004(null);
			CurrentFunction.RawFunction.CurrentLocation = location;
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		/// <summary>
		/// The option is looked up again on every read, so it follows changes to the outputs
		/// without needing to be refreshed.
		/// </summary>
		public OptionDimmerModule DimmerModuleOption
		{
			get { return GetDimmerOptions(); }
		}

		/// <summary>
		/// Returns null when there are no consumed outputs, when no module is found, or when the
		/// module has no dimmer entry or holds an entry of another type. Any exception is logged
		/// and also gives null.
		/// </summary>
		private OptionDimmerModule GetDimmerOptions()
		{
			OptionDimmerModule dimmerModuleOption = null;

			try
			{
				if (CurrentFunction.Outputs.ConsumedSignalsCount() <= 0)
				{
					return null;
				}

				// Only the first consumed signal is used. With two consumed signals on different
				// modules, only the module of index 0 is checked.
				IModule module = CurrentFunction.Outputs.ConsumedSignals()[0].GetConsumedSignalsModule();
				if (null == module)
				{
					return null;
				}

				if (module.Properties.ContainsKey(OptionFamilies.Module_Dimmer))
				{
					// The as cast yields null rather than throwing when the stored property is not
					// an OptionDimmerModule.
					dimmerModuleOption = module.Properties[OptionFamilies.Module_Dimmer] as OptionDimmerModule;
				}
			}
			catch (Exception ex)
			{
				logger.Error(ex);
			}

			return dimmerModuleOption;
		}

	}
}
