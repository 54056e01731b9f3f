namespace FENTATIA.UI.Wizards.AddFunction.DigitalThermostat010
{
    /// <para>Oggetto: FnViewModel</para>
    /// <summary>
    /// <para>Classe di gestione del viewmodel per la wizard relativo all'aggiunta di funzione di tipo termostato digitale.</para>
    /// </summary>
    public class FnViewModel : FnViewModelBase<FENTATIA.Model.PredefinedFunctions.FnDigitalThermostat010>
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Costrutture del viewmodel della wizard incrementale
        /// </summary>
        /// <param name="function">Oggetto funzione che sarà la base del viewmodel</param>
        /// <param name="modality">Modalità di apertura della procedura.</param>
        public FnViewModel(FENTATIA.Model.Interfaces.IFunction function, Model.Common.Modalities modality = Model.Common.Modalities.Add)
        {
            // Modality is stored before the wrapped function is built, so it is already set when
            // the property change handler is hooked.
            this.Modality = modality;
            this._currentFunction = new FENTATIA.Model.PredefinedFunctions.FnDigitalThermostat010(function);
            this.CurrentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Costruttore del viewmodel di un oggetto funzione per wizard incrementale
        /// </summary>
        /// <param name="location">Location della quale la funzione fa parte</param>
        /// <param name="modality">Modalità colllegata all'oggetto funzione</param>
        public FnViewModel(FENTATIA.Model.Interfaces.ILocation location, Model.Common.Modalities modality = Model.Common.Modalities.Add)
        {
            this.Modality = modality;
            // A null function is passed, so the wrapper creates the function itself; the location
            // is then set on that new raw function.
            this._currentFunction = new FENTATIA.Model.PredefinedFunctions.FnDigitalThermostat010(null);
            this.CurrentFunction.RawFunction.CurrentLocation = location;
            // The handler is hooked after the location is set, so that assignment does not raise
            // OnFunctionPropertyChanged.
            this.CurrentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;

        }
        #endregion

    }
}
