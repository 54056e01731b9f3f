/*
 * View model for the FnLight005 function in the add-function wizard. One constructor wraps an
 * existing function, and the other creates a new one with no source function and assigns the given
 * location to it. Both constructors subscribe the base OnFunctionPropertyChanged handler to the
 * raw function's PropertyChanged. DimmerModuleOption is computed again on every read from the
 * module of the first consumed output signal. It is null when there is no such signal, no module,
 * no dimmer option entry, or an entry of another type.
 */
using System;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Common;
using FENTATIA.Model;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    using NLog;

    public class FnViewModel : FnViewModelBase<FnLight005>
  {
        #region Static Fields
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        #endregion
        #region Constructors
        public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
      : base()
    {
      this.Modality = modality;
      // The wrapper is stored in the base field that CurrentFunction exposes; GetDimmerOptions
      // reads its outputs from there.
      this._currentFunction = new FnLight005(function);
      this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
      
    }

    public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
    {
      this.Modality = modality;
      this._currentFunction = new FnLight005(null);
      this._currentFunction.RawFunction.CurrentLocation = location;
      this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
    }
        #endregion

        #region Properties
        public OptionDimmerModule DimmerModuleOption
    {
      get
      {
        return this.GetDimmerOptions();
      }
    }
        #endregion
        #region Methods
        /// <summary>
        /// Any exception while walking outputs to their module is logged and turned into a null
        /// result, so the property getter does not throw for these steps.
        /// </summary>
        private OptionDimmerModule GetDimmerOptions()
    {
      OptionDimmerModule resOptionDimmer = null;

      try
      {
        if (this.CurrentFunction.Outputs.ConsumedSignalsCount() <= 0)
        {
          return null;
        }

        // Only the first consumed signal is examined; its module is taken to hold the dimmer
        // options.
        IModule csIModule = this.CurrentFunction.Outputs.ConsumedSignals()[0].GetConsumedSignalsModule();
        if (csIModule == null)
        {
          return null;
        }

        if (csIModule.Properties.ContainsKey(OptionFamilies.Module_Dimmer))
        {
          resOptionDimmer = csIModule.Properties[OptionFamilies.Module_Dimmer] as OptionDimmerModule;
        }
      }
      catch (Exception exc)
      {
        logger.Error(exc);
      }

      return resOptionDimmer;
    }
        #endregion
    }
}
