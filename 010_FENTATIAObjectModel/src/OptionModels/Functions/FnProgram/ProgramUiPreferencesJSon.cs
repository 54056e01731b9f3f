using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Classe di serializzazione ed deserializzazione dell'oggetto ProgramUiPreferences
    /// </summary>
    public class ProgramUiPreferencesJSon :JSonParameter
    {
        /// <summary>
        /// Wire form of ProgramUiPreferences; the keys here use the full camel-case names, not
        /// short ones.
        /// </summary>
        public ProgramUiPreferencesJSon(string sysName, int ownerId, int uId)
          : base(sysName, ownerId, uId)
        { }

        /// <summary>
        /// Identifica il programma coinvolto dallo stato delle segnalazioni
        /// </summary>
        [JsonProperty(PropertyName = "isInvolvedSignalStatus")]
        public bool IsInvolvedSignalStatus { get; set; }

        /// <summary>
        /// Identifica il programma coinvolto sulla visualizzazione della locazione corrente
        /// </summary>
        [JsonProperty(PropertyName = "isInvolvedCurrentLocation")]
        public bool IsInvolvedCurrentLocation { get; set; }

        /// <summary>
        /// Identifica il programma coinvolto sulla visualizzazione del calendario
        /// </summary>
        [JsonProperty(PropertyName = "isInvolvedLocalCalendar")]
        public bool IsInvolvedLocalCalendar { get; set; }

        /// <summary>
        /// Identifica il programma coinvolto sullo stato funzione
        /// </summary>
        [JsonProperty(PropertyName = "isInvolvedFunctionState")]
        public bool IsInvolvedFunctionState { get; set; }
    }
}
