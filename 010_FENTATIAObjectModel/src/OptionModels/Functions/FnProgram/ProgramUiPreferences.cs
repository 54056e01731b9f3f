using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Classe di preferenza di visualizzazione di un programma
    /// </summary>
    public class ProgramUiPreferences : FunctionOptionBase
    {
        #region Constant Declaration

        /// <summary>
        /// Asset keys follow the property names through nameof, so renaming a property changes its
        /// storage key.
        /// </summary>
        private const string AssetIsInvolvedSignalStatus = nameof(IsInvolvedSignalStatus);          //Identifica il programma coinvolto dallo stato delle segnalazioni
        private const string AssetIsInvolvedCurrentLocation = nameof(IsInvolvedCurrentLocation);    //Identifica il programma coinvolto sulla visualizzazione della locazione corrente
        private const string AssetIsInvolvedLocalCalendar = nameof(IsInvolvedLocalCalendar);        //Identifica il programma coinvolto sulla visualizzazione del calendario
        private const string AssetIsInvolvedFunctionState = nameof(IsInvolvedFunctionState);        //Identifica il programma coinvolto sulla visualizzazione dello stato func
        /// <summary>
        /// This constant is never read; the constructor passes true directly.
        /// </summary>
        private const bool IsPersistent = true;
        #endregion Constant Declaration

        #region Properties

        /// <summary>
        /// Identifica il programma coinvolto dallo stato delle segnalazioni
        /// </summary>
        public AssetBool IsInvolvedSignalStatus { get { return GetManagedAsset(AssetIsInvolvedSignalStatus) as AssetBool; } }

        /// <summary>
        /// Identifica il programma coinvolto sulla visualizzazione della locazione corrente
        /// </summary>
        public AssetBool IsInvolvedCurrentLocation { get { return GetManagedAsset(AssetIsInvolvedCurrentLocation) as AssetBool; } }

        /// <summary>
        /// Identifica il programma coinvolto sulla visualizzazione del calendario
        /// </summary>
        public AssetBool IsInvolvedLocalCalendar { get { return GetManagedAsset(AssetIsInvolvedLocalCalendar) as AssetBool; } }

        /// <summary>
        /// Identifica il programma coinvolto sulla visualizzazione dello stato func
        /// </summary>
        public AssetBool IsInvolvedFunctionState { get { return GetManagedAsset(AssetIsInvolvedFunctionState) as AssetBool; } }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="id">identificativo</param>
        /// <param name="ownerId">identificativo del proprietario</param>
        /// <param name="systemName">stringa systema della parameter</param>
        public ProgramUiPreferences(int id, int ownerId, string systemName)
            : base(id, ownerId, true, systemName)
        {
            // Each flag asset is always persistent, whatever the caller wants, and there is no
            // constructor that takes a persistence argument.
            var isInvolvedSignalStatusAsset = new AssetBool(AssetIsInvolvedSignalStatus, true);
            // Assets have to be registered before Init, which reaches them through the getters.
            AddManagedAsset(isInvolvedSignalStatusAsset);

            // Current-location flag, registered and persisted the same way as the others.
            var isInvolvedCurrentLocationAsset = new AssetBool(AssetIsInvolvedCurrentLocation, true);
            AddManagedAsset(isInvolvedCurrentLocationAsset);

            // Calendar flag, registered and persisted the same way as the others.
            var isInvolvedLocalCalendarAsset = new AssetBool(AssetIsInvolvedLocalCalendar, true);
            AddManagedAsset(isInvolvedLocalCalendarAsset);

            // Function-state flag, the last one registered before Init.
            var isInvolvedFunctionStateAsset = new AssetBool(AssetIsInvolvedFunctionState, true);
            AddManagedAsset(isInvolvedFunctionStateAsset);

            //Inizializzo i valori (di default verranno sovraccaricati da eventuali valori letti dalla EEPROM)
            Init();
        }

        #endregion Ctor

        #region Method Overridden

        /// <summary>
        /// Metodo per l'inizializzazione dei valori
        /// </summary>
        protected override void Init()
        {
            // All four preferences start off, so a program takes part in none of these views until
            // a stored or received value turns it on.
            IsInvolvedSignalStatus.SetDefault(false);
            IsInvolvedCurrentLocation.SetDefault(false);
            IsInvolvedLocalCalendar.SetDefault(false);
            IsInvolvedFunctionState.SetDefault(false);
        }

        /// <summary>
        /// Il metodo viene chiamato quando dobbiao effettuare un update dalla fonte dati
        /// </summary>
        /// <param name="info">oggetto di deserializzazione</param>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            //Effetto una deserializzazione del Json di quanto ho acquisito
            var sep = JsonConvert.DeserializeObject<ProgramUiPreferencesJSon>(info.SerializedContent);

            // Values are set directly instead of through UpdateData as other options do; a key
            // missing from the JSON gives false.
            IsInvolvedSignalStatus.Value = sep.IsInvolvedSignalStatus;
            IsInvolvedCurrentLocation.Value = sep.IsInvolvedCurrentLocation;
            IsInvolvedLocalCalendar.Value = sep.IsInvolvedLocalCalendar;
            IsInvolvedFunctionState.Value = sep.IsInvolvedFunctionState;
        }

        /// <summary>
        /// Il metodo viene chiamato quando dobbiamo salvare
        /// </summary>
        /// <param name="info">oggetto di serializzazione</param>
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // Writes all four flags with the shared identifiers, so every save carries a full copy
            // of the preferences.
            return JsonConvert.SerializeObject(new ProgramUiPreferencesJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                IsInvolvedSignalStatus = IsInvolvedSignalStatus.Value,
                IsInvolvedCurrentLocation = IsInvolvedCurrentLocation.Value,
                IsInvolvedLocalCalendar = IsInvolvedLocalCalendar.Value,
                IsInvolvedFunctionState = IsInvolvedFunctionState.Value
            });
        }

        #endregion
    }

}
