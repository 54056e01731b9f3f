using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Classe contenitore delle informazioni del programma
    /// </summary>
    public class ProgramInfo : FunctionOptionBase
    {
        #region Constant Declaration

        /// <summary>
        /// Key that the icon asset is registered and looked up under; its JSON name is "ico".
        /// </summary>
        private const string AssetCustomIcon = "CustomIcon";                //Icona del programma

        #endregion Constant Declaration

        #region Properties

        /// <summary>
        /// Icona del programma
        /// </summary>
        public AssetString CustomIcon { get { return GetManagedAsset(AssetCustomIcon) as AssetString; } }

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
        public ProgramInfo(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey)
            : base(id, ownerId, isPersistent, systemName)
        {
            //Setto la localizzazione.
            LocalizationKey = localizationKey;

            //Creo per ogni Asset che mi serve e poi aggungo gli Asset.
            var customIcon = new AssetString(AssetCustomIcon, isPersistent);
            // The asset must be added before Init, which reaches it through the CustomIcon getter.
            AddManagedAsset(customIcon);

            //Inizializzo i valori (di default verranno sovraccaricati da eventuali valori letti dalla EEPROM)
            Init();
        }
        /// <summary>
        /// This constructor adds no asset and does not call Init, so CustomIcon returns null on
        /// instances built with it.
        /// </summary>
        public ProgramInfo(int parameterId, int ownerId, bool isPersistent, string sysName)
            : base(parameterId, ownerId, isPersistent, sysName)
        { }

        #endregion Ctor

        #region Method Overridden

        /// <summary>
        /// Metodo per l'inizializzazione dei valori
        /// </summary>
        protected override void Init()
        {
            // A program with no stored icon falls back to "program".
            CustomIcon.SetDefault("program");
        }

        /// <summary>
        /// Il metodo viene chiamato quando dobbiao effettuare un update dalla fonte dati
        /// </summary>
        /// <param name="info">oggetto di deserializzazione</param>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            //Effettuo una deserializzazione del Json i quanto acquisito
            var valueFromJson = JsonConvert.DeserializeObject<ProgramInfoJson>(info.SerializedContent);
            // A missing "ico" key deserializes to null and is passed on to UpdateData as it is.
            CustomIcon.UpdateData(valueFromJson.CustomIcon);
        }

        /// <summary>
        /// Il metodo viene chiamato quando dobbiao effettuare una salvataagio sulla fonte dati
        /// </summary>
        /// <param name="info">oggetto di serializzazione</param>
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // Writes the system name, owner and parameter id together with the icon, so a reader
            // can match the payload to its option.
            return JsonConvert.SerializeObject(new ProgramInfoJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                    CustomIcon = CustomIcon.Value
            });
        }

        #endregion
    }
}
