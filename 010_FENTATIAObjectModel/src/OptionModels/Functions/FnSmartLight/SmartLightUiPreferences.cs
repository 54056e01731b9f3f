/*
 * Holds fifteen boolean flags for smart light UI preferences as managed assets, and moves them to
 * and from JSON through SmartLightUiPreferencesJSon. The constructor registers each flag under its
 * key constant and then calls Init to set defaults, and each property looks its asset up by the
 * same key. OnGetSerializedObject copies the fifteen values into the JSON class and
 * OnUpdateFromSerializedObject copies them back. Adding a flag therefore means touching the key
 * constant, the constructor, a property, both methods and the JSON class. SmartLightDefine gathers
 * integer limits and reserved level codes.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    public class SmartLightUiPreferences : FunctionOptionBase
    {
        /// <summary>
        /// Asset keys shared by registration in the constructor and lookup in the properties. These
        /// strings are asset names, not JSON keys; the JSON keys come from the JsonProperty
        /// attributes on the JSON class.
        /// </summary>
        private const string AssetIsInvolvedColour = "IsInvolvedColour";
        private const string AssetIsInvolvedEnergySaveTimer = "IsInvolvedEnergySaveTimer";
        private const string AssetIsInvolvedRoomPresence = "IsInvolvedRoomPresence";
        private const string AssetIsInvolvedLuxDayNight = "IsInvolvedLuxDayNight";
        private const string AssetIsInvolvedSequenceA = "IsInvolvedSequenceA";
        private const string AssetIsInvolvedSequenceB = "IsInvolvedSequenceB";
        private const string AssetIsInvolvedSignalStatus = "IsInvolvedSignalStatus";
        private const string AssetIsInvolvedCurrentLocation = "IsInvolvedCurrentLocation";
        private const string AssetIsInvolvedRtc = "IsInvolvedRtc";
        private const string AssetIsInvolvedCorridorLight = "IsInvolvedCorridorLight";
        private const string AssetIsInvolvedMasterGlassSwitchInterface = "IsInvolvedMasterGlassSwitchInterface";
        private const string AssetIsInvolvedFunctions = "IsInvolvedFunctions";
        private const string AssetIsInvolvedDisableAutomation = "IsInvolvedDisableAutomation";
        private const string AssetIsInvolvedRecoverySignal = "IsInvolvedRecoverySignal";
        /// <summary>
        /// Its string begins with Asset, unlike the other keys. Only this constant is used for both
        /// registration and lookup, so the two uses stay in step.
        /// </summary>
        private const string AssetIsInvolvedGroupAdjustment = "AssetIsInvolvedGroupAdjustment";

        private const bool IsPersistent = true;

        /// <summary>
        /// Registers each flag as a persistent AssetBool before Init runs, since Init reaches the
        /// assets through the properties and those can only find assets already added.
        /// </summary>
        public SmartLightUiPreferences(int id, int ownerId, string systemName)
            : base(id, ownerId, true, systemName)
        {
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedColour, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedEnergySaveTimer, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedRoomPresence, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedLuxDayNight, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedSequenceA, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedSequenceB, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedSignalStatus, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedCurrentLocation, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedRtc, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedCorridorLight, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedMasterGlassSwitchInterface, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedFunctions, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedDisableAutomation, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedRecoverySignal, true, true));
            this.AddManagedAsset(new AssetBool(SmartLightUiPreferences.AssetIsInvolvedGroupAdjustment, true, true));

            this.Init();
        }

        /// <summary>
        /// Sets a false default with unit Eu.None for each flag listed here.
        /// </summary>
        protected override void Init()
        {
            this.IsInvolvedColour.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedEnergySaveTimer.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedRoomPresence.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedLuxDayNight.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedSequenceA.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedSequenceB.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedSignalStatus.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedCurrentLocation.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedRtc.SetDefault(false, "Eu.None", 0, true);
            this.IsInvolvedGroupAdjustment.SetDefault(false, "Eu.None", 0, true);
        }

        /// <summary>
        /// Like every property in this class, this resolves the asset by key on each read, and the
        /// as cast yields null if the key holds an asset of another type.
        /// </summary>
        public AssetBool IsInvolvedColour
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedColour) as AssetBool;
            }
        }

        public AssetBool IsInvolvedEnergySaveTimer
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedEnergySaveTimer) as AssetBool;
            }
        }

        public AssetBool IsInvolvedRoomPresence
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedRoomPresence) as AssetBool;
            }
        }

        public AssetBool IsInvolvedLuxDayNight
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedLuxDayNight) as AssetBool;
            }
        }

        public AssetBool IsInvolvedSequenceA
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedSequenceA) as AssetBool;
            }
        }

        public AssetBool IsInvolvedSequenceB
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedSequenceB) as AssetBool;
            }
        }

        public AssetBool IsInvolvedSignalStatus
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedSignalStatus) as AssetBool;
            }
        }

        public AssetBool IsInvolvedCurrentLocation
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedCurrentLocation) as AssetBool;
            }
        }

        public AssetBool IsInvolvedRtc
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedRtc) as AssetBool;
            }
        }

        public AssetBool IsInvolvedCorridorLight
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedCorridorLight) as AssetBool;
            }
        }

        public AssetBool IsInvolvedMasterGlassSwitchInterface
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedMasterGlassSwitchInterface) as AssetBool;
            }
        }

        public AssetBool IsInvolvedFunctions
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedFunctions) as AssetBool;
            }
        }

        public AssetBool IsInvolvedDisableAutomation
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedDisableAutomation) as AssetBool;
            }
        }

        public AssetBool IsInvolvedRecoverySignal
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedRecoverySignal) as AssetBool;
            }
        }

        public AssetBool IsInvolvedGroupAdjustment
        {
            get
            {
                return this.GetManagedAsset(AssetIsInvolvedGroupAdjustment) as AssetBool;
            }
        }

        /// <summary>
        /// Copies each boolean from the JSON into its asset. A key missing from the payload leaves
        /// its JSON property false, because bool defaults to false and the JSON class constructor
        /// assigns no flags.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {

            var json = JsonConvert.DeserializeObject<SmartLightUiPreferencesJSon>(info.SerializedContent);


            this.IsInvolvedColour.Value = json.IsInvolvedColour;
            this.IsInvolvedEnergySaveTimer.Value = json.IsInvolvedEnergySaveTimer;
            this.IsInvolvedLuxDayNight.Value = json.IsInvolvedLuxDayNight;
            this.IsInvolvedRoomPresence.Value = json.IsInvolvedRoomPresence;
            // Sequence A and B come from the properties whose names and keys carry an Action
            // suffix.
            this.IsInvolvedSequenceA.Value = json.IsInvolvedSequenceAAction;
            this.IsInvolvedSequenceB.Value = json.IsInvolvedSequenceBAction;
            this.IsInvolvedSignalStatus.Value = json.IsInvolvedSignalStatus;
            this.IsInvolvedCurrentLocation.Value = json.IsInvolvedCurrentLocation;
            this.IsInvolvedRtc.Value = json.IsInvolvedRtc;
            this.IsInvolvedCorridorLight.Value = json.IsInvolvedCorridorLight;
            this.IsInvolvedMasterGlassSwitchInterface.Value = json.IsInvolvedMasterGlassSwitchInterface;
            this.IsInvolvedFunctions.Value = json.IsInvolvedFunctions;
            this.IsInvolvedDisableAutomation.Value = json.IsInvolvedDisableAutomation;
            this.IsInvolvedRecoverySignal.Value = json.IsInvolvedRecoverySignal;
            this.IsInvolvedGroupAdjustment.Value = json.IsInvolvedGroupAdjustment;


        }

        /// <summary>
        /// Serializes system name, owner id, parameter id and the fifteen flags. This list and
        /// OnUpdateFromSerializedObject must cover the same fields for a save and reload to restore
        /// every flag.
        /// </summary>
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            return JsonConvert.SerializeObject(new SmartLightUiPreferencesJSon(this.Identifier.SystemName, this.Identifier.OwnerId, this.ParameterId.Value)
            {
                IsInvolvedColour = this.IsInvolvedColour.Value,
                IsInvolvedEnergySaveTimer = this.IsInvolvedEnergySaveTimer.Value,
                IsInvolvedLuxDayNight = this.IsInvolvedLuxDayNight.Value,
                IsInvolvedRoomPresence = this.IsInvolvedRoomPresence.Value,
                IsInvolvedSequenceAAction = this.IsInvolvedSequenceA.Value,
                IsInvolvedSequenceBAction = this.IsInvolvedSequenceB.Value,
                IsInvolvedSignalStatus = this.IsInvolvedSignalStatus.Value,
                IsInvolvedCurrentLocation = this.IsInvolvedCurrentLocation.Value,
                IsInvolvedRtc = this.IsInvolvedRtc.Value,
                IsInvolvedCorridorLight = this.IsInvolvedCorridorLight.Value,
                IsInvolvedMasterGlassSwitchInterface = this.IsInvolvedMasterGlassSwitchInterface.Value,
                IsInvolvedFunctions = this.IsInvolvedFunctions.Value,
                IsInvolvedDisableAutomation = this.IsInvolvedDisableAutomation.Value,
                IsInvolvedRecoverySignal = this.IsInvolvedRecoverySignal.Value,
                IsInvolvedGroupAdjustment = this.IsInvolvedGroupAdjustment.Value
            });
        }
    }

    /// <summary>
    /// JSON shape of the preferences: camel-case keys set by JsonProperty, with system name, owner
    /// and unique id passed on to JSonParameter.
    /// </summary>
    public class SmartLightUiPreferencesJSon : JSonParameter
    {
        /// <summary>
        /// Only forwards the identity values. Each flag stays false until Json.NET or the object
        /// initializer in OnGetSerializedObject assigns it.
        /// </summary>
        public SmartLightUiPreferencesJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("isInvolvedColour")]
        public bool IsInvolvedColour { get; set; }
        [JsonProperty("isInvolvedEnergySaveTimer")]
        public bool IsInvolvedEnergySaveTimer { get; set; }
        [JsonProperty("isInvolvedRoomPresence")]
        public bool IsInvolvedRoomPresence { get; set; }
        [JsonProperty("isInvolvedLuxDayNight")]
        public bool IsInvolvedLuxDayNight { get; set; }
        /// <summary>
        /// This key ends in Action while the matching asset name does not, so for both sequence
        /// flags the payload key and the asset key differ.
        /// </summary>
        [JsonProperty("isInvolvedSequenceAAction")]
        public bool IsInvolvedSequenceAAction { get; set; }
        [JsonProperty("isInvolvedSequenceBAction")]
        public bool IsInvolvedSequenceBAction { get; set; }
        [JsonProperty("isInvolvedSignalStatus")]
        public bool IsInvolvedSignalStatus { get; set; }
        [JsonProperty("isInvolvedCurrentLocation")]
        public bool IsInvolvedCurrentLocation { get; set; }
        [JsonProperty("isInvolvedRtc")]
        public bool IsInvolvedRtc { get; set; }
        [JsonProperty("isInvolvedCorridorLight")]
        public bool IsInvolvedCorridorLight { get; set; }
        [JsonProperty("isInvolvedMasterGlassSwitchInterface")]
        public bool IsInvolvedMasterGlassSwitchInterface { get; set; }
        [JsonProperty("isInvolvedFunctions")]
        public bool IsInvolvedFunctions { get; set; }
        [JsonProperty("isInvolvedDisableAutomation")]
        public bool IsInvolvedDisableAutomation { get; set; }
        [JsonProperty("isInvolvedRecoverySignal")]
        public bool IsInvolvedRecoverySignal { get; set; }
        [JsonProperty("isInvolvedGroupAdjustment")]
        public bool IsInvolvedGroupAdjustment { get; set; }
    }

    /// <summary>
    /// Constant limits and reserved level codes; the class holds no state or behaviour beyond these
    /// values.
    /// </summary>
    public class SmartLightDefine
    {
        /// <summary>
        /// LevelMax equals the last reserved code below, 5018. So the span from LevelMin to
        /// LevelMax, -1 to 5018, includes all eighteen codes from 5001 through 5018.
        /// </summary>
        public const int LevelMax = 5018;
        public const int LevelMin = -1;

        /// <summary>
        /// Both Tc ranges top out at 65534, but TcPhyMin is -1 while TcMin is 1, so the physical
        /// range admits two more values at the bottom: -1 and 0.
        /// </summary>
        public const int TcPhyMax = 65534;
        public const int TcPhyMin = -1;
        public const int TcMax = 65534;
        public const int TcMin = 1;

        /// <summary>
        /// Reserved level codes come in six triples from 5001 to 5018. By name, each triple gives
        /// an entry, an exit and a combined form in that order; for example, 5001, 5002 and 5003
        /// for sequence A.
        /// </summary>
        public const int Level5001_SequenceAStart = 5001;
        public const int Level5002_SequenceAStop = 5002;
        public const int Level5003_SequenceAStartStop = 5003;

        public const int Level5004_SequenceBStart = 5004;
        public const int Level5005_SequenceBStop = 5005;
        public const int Level5006_SequenceBStartStop = 5006;

        public const int Level5007_Disable = 5007;
        public const int Level5008_ExitDisable = 5008;
        public const int Level5009_DisableExit = 5009;

        /// <summary>
        /// Values here continue at 5010 through 5018, and the assigned value is what counts. For
        /// example, Level50010_Force100Activate holds 5010.
        /// </summary>
        public const int Level50010_Force100Activate = 5010;
        public const int Level50011_Force100Exit = 5011;
        public const int Level50012_Force100ActivateExit = 5012;

        public const int Level50013_Force0Activate = 5013;
        public const int Level50014_Force0Exit = 5014;
        public const int Level50015_Force0ActivateExit = 5015;

        /// <summary>
        /// The last triple ends at 5018, the same number as LevelMax.
        /// </summary>
        public const int Level50016_CalActivate = 5016;
        public const int Level50017_CalExit = 5017;
        public const int Level50018_CalActivateExit = 5018;
    }
}
