using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Classe Action del programma
    /// </summary>
    public class ProgramAction : FunctionOptionBase
    {
        #region Constant Declaration

        /// <summary>
        /// The command class reuses this key, so the action asset and ProgramActionCommand.Request
        /// have to keep the same name.
        /// </summary>
        public const string AssetRequest = "Request";     //Stato della action
        /// <summary>
        /// The written value is held as a string, with no range and no default set in Init.
        /// </summary>
        public const string AssetValue = "Value";        //Valore di scrittura della action

        #endregion Constant Declaration

        #region Properties

        /// <summary>
        /// Richiesta della action
        /// </summary>
        public AssetInt CommandAction { get { return GetManagedAsset(AssetRequest) as AssetInt; } }

        /// <summary>
        /// Valore di scrittura della action
        /// </summary>
        public AssetString CommandValue { get { return GetManagedAsset(AssetValue) as AssetString; } }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="id">identificativo</param>
        /// <param name="ownerId">identificativo del proprietario</param>
        /// <param name="isPersistent">true se persistente</param>
        /// <param name="systemName">stringa systema della parameter</param>
        /// <param name="localizationKey">tag per la localizzazione</param>
        public ProgramAction(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey)
       : base(id, ownerId, isPersistent, systemName)
        {
            //Setto la localizzazione.
            LocalizationKey = localizationKey;

            //Creo per ogni Asset che mi serve e poi aggungo gli Asset.
            var statusFlags = new AssetInt(AssetRequest, isPersistent);
            // The request is an int asset although the status class models actions with an enum.
            var value = new AssetString(AssetValue, isPersistent);
            // Both assets must be in place before Init, which reads CommandAction through its
            // getter.
            AddManagedAsset(statusFlags);
            AddManagedAsset(value);

            //Inizializzo i valori (di default verranno sovraccaricati da eventuali valori letti dalla EEPROM)
            Init();
        }
        /// <summary>
        /// This constructor creates no assets; CommandAction and CommandValue return null on
        /// instances made with it.
        /// </summary>
        public ProgramAction(int parameterId, int ownerId, bool isPersistent, string sysName)
            : base(parameterId, ownerId, isPersistent, sysName)
        { }


        #endregion Ctor

        #region Method Overridden

        /// <summary>
        /// Metodo per l'inizializzazione dei valori
        /// </summary>
        protected override void Init()
        {
            // The request may be 0 up to int.MaxValue and starts at 0; CommandValue gets no
            // default here.
            CommandAction.SetDefault(0, int.MaxValue, 0, "Eu.None");
        }


        /// <summary>
        /// Il metodo viene chiamato quando dobbiao effettuare un update dalla fonte dati
        /// </summary>
        /// <param name="info">oggetto di deserializzazione</param>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }

        /// <summary>
        /// Il metodo viene chiamato quando dobbiao effettuare una salvataagio sulla fonte dati
        /// </summary>
        /// <param name="info">oggetto di serializzazione</param>
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // The action is only ever written out: updates from serialized content change nothing,
            // so the request and value exist only on the outgoing side.
            return JsonConvert.SerializeObject(new ProgramActionJson (Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                ActionRequest = CommandAction.Value,
                ActionValue = CommandValue.Value
            });
        }
        #endregion
    }

    /// <summary>
    /// Wire form of a program action request, with the request code and an optional string value.
    /// </summary>
    public class ProgramActionJson : JSonParameter
    {
        public ProgramActionJson(string sysName, int ownerId, int uId)
           : base(sysName, ownerId, uId)
        { }

        /// <summary>
        /// The key "request" is the same one that ProgramActionCommandForSerialization uses.
        /// </summary>
        [JsonProperty(PropertyName = "request")]
        public int ActionRequest { get; set; }

        /// <summary>
        /// Null when CommandValue has no value set.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string ActionValue { get; set; }
    }
}
