using System;
using System.Collections.Generic;

using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureZone001
{
    /// <summary>
    /// <para>
    /// Base functions ViewModel with function implementation <see cref="FnTemperatureZone001"/>
    /// </para>
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnTemperatureZone001>
    {

        #region Constructors

        /// <summary>
        /// <para>
        /// Base functions ViewModel based upon specified function implementation
        /// </para>
        /// </summary>
        /// <param name="function">a parent function</param>
        /// <param name="modality">a wizard modality</param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
        {
            // Modality is set before the function wrapper is built, so it is already in place when
            // property changes start to arrive.
            this.Modality = modality;
            this._currentFunction = new FnTemperatureZone001(function);
            // The view model is subscribed to the raw function's property changes, which keeps it
            // in step with model edits.
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;

            AvailableActions = new Dictionary<TemperatureActions, string>();
            // One entry is made per TemperatureActions value, keyed by the value and holding its
            // localized text. Enum.GetValues returns them in ascending order of value.
            foreach (TemperatureActions item in Enum.GetValues(typeof(TemperatureActions)))
            {
                AvailableActions.Add(item, item.Localize());
            }

        }


        /// <summary>
        /// <para>
        /// Base functions ViewModel based upon specified location
        /// </para>
        /// </summary>
        /// <param name="location">a location reference</param>
        /// <param name="modality">a wizard modality</param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
        {
            this.Modality = modality;
            // A new function is created with no parent and placed at the given location.
            // AvailableActions is filled below with one entry per TemperatureActions value.
            this._currentFunction = new FnTemperatureZone001(null);
            this._currentFunction.RawFunction.CurrentLocation = location;

            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;

            AvailableActions = new Dictionary<TemperatureActions, string>();
            foreach (TemperatureActions item in Enum.GetValues(typeof(TemperatureActions)))
            {
                AvailableActions.Add(item, item.Localize());
            }
        }

        #endregion

        #region Properties 

        private Dictionary<TemperatureActions, string> _availableActions;

        public Dictionary<TemperatureActions, string> AvailableActions
        {
            get { return this._availableActions; }
            set
            {
                // Assigning the same instance does nothing, so no redundant change notification is
                // raised.
                if (object.Equals(this._availableActions, value))
                {
                    return;
                }

                this._availableActions = value;
                this.OnPropertyChanged(nameof(this.AvailableActions));
            }
        }

        #endregion
    }
}
