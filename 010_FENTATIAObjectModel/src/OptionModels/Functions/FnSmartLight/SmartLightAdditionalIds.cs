/*
 * Keeps ten integer ids for a smart-light preset as persistent managed assets, each limited to 0
 * through int.MaxValue and seeded with a default from the constructor. The constructor stores the
 * defaults in fields, registers one AssetInt per name constant and then calls Init, which applies
 * the defaults; every property fetches its asset back through the same constant. Values cross the
 * serialization boundary as SmartLightAdditionalIdsJSon: OnGetSerializedObject writes the asset
 * values with the option's system name, owner id and parameter id, and
 * OnUpdateFromSerializedObject copies the fields that type declares back into the assets.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight {
  /// <summary>
  /// Option for the Additional parameter-id's the preset needs for synchronization other presets.
  /// </summary>
  public class SmartLightAdditionalIds : FunctionOptionBase {
    // Instance constants
    const string AssetZoneMaster = "ZoneMaster";
    /// <summary>
    /// Each constant names an asset when it is created and is also the key the matching property
    /// passes to GetManagedAsset, so a property finds its asset only while both places use the same
    /// constant.
    /// </summary>
    const string AssetZoneSlave1 = "ZoneSlave1";
    const string AssetZoneSlave2 = "ZoneSlave2";
    const string AssetGroupAdjustment = "GroupAdjustment";
    const string AssetOutput1 = "Output1";
    const string AssetOutput2 = "Output2";
    const string AssetOutput3 = "Output3";
    const string AssetOutput4 = "Output4";
    const string AssetOutput5 = "Output5";
    const string AssetStressLight1 = "StressLight1";

    /// <summary>
    /// Passed to the base constructor and to every asset, so unlike options that take an
    /// isPersistent parameter this one is always persistent.
    /// </summary>
    const bool IsPersistent = true;  // Persistent when changed

    // Constructor parameters
    int _defZoneMaster;
    /// <summary>
    /// Constructor defaults kept for Init, which reads these fields rather than the parameters;
    /// they are assigned before Init runs at the end of the constructor.
    /// </summary>
    int _defZoneSlave1;
    int _defZoneSlave2;
    int _defGroupAdjustment;
    int _defOutput1;
    int _defOutput2;
    int _defOutput3;
    int _defOutput4;
    int _defOutput5;
    int _defStressLight1;


    /// <summary>
    /// Option for the Additional parameter-id's the preset needs for synchronization other presets.
    /// </summary>
    /// <param name="id">Used internally to create the identifier for this parameter</param>
    /// <param name="ownerId">Used internally to create an unique identifier</param>
    /// <param name="systemName">The ObjectModel this parameter is part of</param>
    public SmartLightAdditionalIds(int id, int ownerId, string systemName,
      int defZoneMaster, int defZoneSlave1, int defZoneSlave2, int defGroupAdjustment, 
      int defOutput1, int defOutput2, int defOutput3, int defOutput4, int defOutput5, 
      int defStressLight1)
      : base(id, ownerId, IsPersistent, systemName) {

      _defZoneMaster = defZoneMaster;
      _defZoneSlave1 = defZoneSlave1;
      _defZoneSlave2 = defZoneSlave2;
      _defGroupAdjustment = defGroupAdjustment;
      _defOutput1 = defOutput1;
      _defOutput2 = defOutput2;
      _defOutput3 = defOutput3;
      _defOutput4 = defOutput4;
      _defOutput5 = defOutput5;
      _defStressLight1 = defStressLight1;

      // Create managed assets
      var assetZoneMaster = new AssetInt(AssetZoneMaster, IsPersistent, false);
      var assetZoneSlave1 = new AssetInt(AssetZoneSlave1, IsPersistent, false);
      var assetZoneSlave2 = new AssetInt(AssetZoneSlave2, IsPersistent, false);
      var assetGroupAdjustment = new AssetInt(AssetGroupAdjustment, IsPersistent, false);
      var assetOutput1 = new AssetInt(AssetOutput1, IsPersistent, false);
      var assetOutput2 = new AssetInt(AssetOutput2, IsPersistent, false);
      var assetOutput3 = new AssetInt(AssetOutput3, IsPersistent, false);
      var assetOutput4 = new AssetInt(AssetOutput4, IsPersistent, false);
      var assetOutput5 = new AssetInt(AssetOutput5, IsPersistent, false);
      var assetStressLight1 = new AssetInt(AssetStressLight1, IsPersistent, false);

      // Registration makes each asset reachable by name; the local variables are not used after
      // this, so the properties are the only way back to the assets.
      AddManagedAsset(assetZoneMaster);
      AddManagedAsset(assetZoneSlave1);
      AddManagedAsset(assetZoneSlave2);
      AddManagedAsset(assetGroupAdjustment);
      AddManagedAsset(assetOutput1);
      AddManagedAsset(assetOutput2);
      AddManagedAsset(assetOutput3);
      AddManagedAsset(assetOutput4);
      AddManagedAsset(assetOutput5);
      AddManagedAsset(assetStressLight1);

      // Init must come after every AddManagedAsset call, because it reaches the assets through the
      // properties, which look them up by name.
      Init();
    }

    /// <inheritdoc />
    protected override void Init() {
      // Connect managed assets with its constructor parameters
      ZoneMaster.SetDefault(0, 0x7fffffff, _defZoneMaster, Localization.Eu.None);
      // Each id gets the range 0 to 0x7fffffff, which is int.MaxValue, no unit, and its stored
      // default; for example a defZoneMaster of 12 gives ZoneMaster a default of 12 within [0,
      // 2147483647].
      ZoneSlave1.SetDefault(0, 0x7fffffff, _defZoneSlave1, Localization.Eu.None);
      ZoneSlave2.SetDefault(0, 0x7fffffff, _defZoneSlave2, Localization.Eu.None);
      GroupAdjustment.SetDefault(0, 0x7fffffff, _defGroupAdjustment, Localization.Eu.None);
      Output1.SetDefault(0, 0x7fffffff, _defOutput1, Localization.Eu.None);
      Output2.SetDefault(0, 0x7fffffff, _defOutput2, Localization.Eu.None);
      Output3.SetDefault(0, 0x7fffffff, _defOutput3, Localization.Eu.None);
      Output4.SetDefault(0, 0x7fffffff, _defOutput4, Localization.Eu.None);
      Output5.SetDefault(0, 0x7fffffff, _defOutput5, Localization.Eu.None);
      StressLight1.SetDefault(0, 0x7fffffff, _defStressLight1, Localization.Eu.None);
    }

    /// <summary>
    /// The as cast yields null rather than throwing if the asset found under this name is not an
    /// AssetInt.
    /// </summary>
    public AssetInt ZoneMaster { get { return GetManagedAsset(AssetZoneMaster) as AssetInt; } }


    public AssetInt ZoneSlave1 { get { return GetManagedAsset(AssetZoneSlave1) as AssetInt; } }


    public AssetInt ZoneSlave2 { get { return GetManagedAsset(AssetZoneSlave2) as AssetInt; } }

    public AssetInt GroupAdjustment { get { return GetManagedAsset(AssetGroupAdjustment) as AssetInt; } }


    public AssetInt Output1 { get { return GetManagedAsset(AssetOutput1) as AssetInt; } }


    public AssetInt Output2 { get { return GetManagedAsset(AssetOutput2) as AssetInt; } }


    public AssetInt Output3 { get { return GetManagedAsset(AssetOutput3) as AssetInt; } }


    public AssetInt Output4 { get { return GetManagedAsset(AssetOutput4) as AssetInt; } }


    public AssetInt Output5 { get { return GetManagedAsset(AssetOutput5) as AssetInt; } }

    public AssetInt StressLight1 { get { return GetManagedAsset(AssetStressLight1) as AssetInt; } }


    /// <inheritdoc />
    /// <remarks>
    /// This method will be called if the reader has modified the object since last read.
    /// Here you can connect the deserialized data to the option properties and vice versa.
    /// </remarks>
    protected override void OnUpdateFromSerializedObject(DeserializationInfo info) {
      // Newtonsoft fills only the keys present in the content; an id whose key is missing stays at
      // the int default 0 and is then written into its asset below.
      var serializedCopy = JsonConvert.DeserializeObject<SmartLightAdditionalIdsJSon>(info.SerializedContent);

      ZoneMaster.Value = serializedCopy.ZoneMaster;
      ZoneSlave1.Value = serializedCopy.ZoneSlave1;
      ZoneSlave2.Value = serializedCopy.ZoneSlave2;
      GroupAdjustment.Value = serializedCopy.GroupAdjustment;
      Output1.Value = serializedCopy.Output1;
      Output2.Value = serializedCopy.Output2;
      Output3.Value = serializedCopy.Output3;
      Output4.Value = serializedCopy.Output4;
      Output5.Value = serializedCopy.Output5;
    }

    /// <inheritdoc />
    /// <remarks>
    /// This method will be called if the writer is called to write all parameters to the context 
    /// Here you can connect the current state of the properties to the serialized data
    /// </remarks>
    protected override string OnGetSerializedObject(SerializationInfo info) {
      // Serializes a new JSON object carrying the identity from the base option
      // (Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) plus the current asset
      // values under the keys declared on SmartLightAdditionalIdsJSon.
      return JsonConvert.SerializeObject(new SmartLightAdditionalIdsJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) {
        ZoneMaster = ZoneMaster.Value,
        ZoneSlave1 = ZoneSlave1.Value,
        ZoneSlave2 = ZoneSlave2.Value,
        GroupAdjustment = GroupAdjustment.Value,
        Output1 = Output1.Value,
        Output2 = Output2.Value,
        Output3 = Output3.Value,
        Output4 = Output4.Value,
        Output5 = Output5.Value
      });
    }
  }

  /// <summary>
  /// JSON shape used for both writing and reading, so renaming a key in a JsonProperty attribute
  /// changes what is written and what is read back at once; the identity arguments go to the
  /// JSonParameter base constructor.
  /// </summary>
  public class SmartLightAdditionalIdsJSon : JSonParameter {
    /// <inheritdoc />
    public SmartLightAdditionalIdsJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId) { }

    [JsonProperty("zoneMaster")]
    public int ZoneMaster { get; set; }

    [JsonProperty("zoneSlave1")]
    public int ZoneSlave1 { get; set; }

    [JsonProperty("zoneSlave2")]
    public int ZoneSlave2 { get; set; }

    [JsonProperty("groupAdjustment")]
    public int GroupAdjustment { get; set; }

    [JsonProperty("output1")]
    public int Output1 { get; set; }

    [JsonProperty("output2")]
    public int Output2 { get; set; }

    [JsonProperty("output3")]
    public int Output3 { get; set; }

    [JsonProperty("output4")]
    public int Output4 { get; set; }

    [JsonProperty("output5")]
    public int Output5 { get; set; }
  }
}
