using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight {
  /// <summary>
  /// Table of Tuneable-white values
  /// </summary>
  public class SmartLightTableTc : FunctionOptionBase {
    /// <summary>
    /// enables a step function.
    /// </summary>
    const string AssetEnable = "Enable";

    /// <summary>
    /// Parameter for the time that should elapse until the target is reached when calling this tuneable-white step function.
    /// </summary>
    const string AssetTime = "Time";

    /// <summary>
    /// If the tuneable white function is called this parameter specifies which color temperature is set.
    /// </summary>
    const string AssetTc = "Tc";

    /// <summary>
    /// One entry of the tunable-white table: whether it is enabled, how long the transition takes,
    /// and the target colour temperature in mirek.
    /// </summary>
    public SmartLightTableTc(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey)
      : base(id, ownerId, isPersistent, systemName) {

      LocalizationKey = localizationKey;

      // The Enable asset is registered under the name "Enable", and the property below looks it up
      // by that name.
      var assetAutomation = new AssetBool(AssetEnable, isPersistent, true);
      var assetTime = new AssetInt(AssetTime, isPersistent, true);
      var assetTc = new AssetInt(AssetTc, isPersistent, true);

      AddManagedAsset(assetAutomation);
      AddManagedAsset(assetTime);
      AddManagedAsset(assetTc);

      Init();
    }

    /// <inheritdoc />
    protected override void Init() {
      Enable.SetDefault(false, Localization.Eu.None);
      // Time is in seconds, capped at 0xFFFE (65534 s, about 18.2 hours).
      Time.SetDefault(0, 0xFFFE, 0, Localization.Eu.Sec);
      // The default Tc of 1 mirek is the smallest value allowed. Zero is excluded by the lower
      // bound.
      Tc.SetDefault(1, 0xFFFE, 1, Localization.Eu.Mirek);
    }

    /// <summary>
    /// This parameter enables a step function.
    /// </summary>
    public AssetBool Enable { get { return GetManagedAsset(AssetEnable) as AssetBool; } }

    /// <summary>
    /// Parameter for the time that should elapse until the target is reached when calling this tuneable-white step function.
    /// </summary>
    public AssetInt Time { get { return GetManagedAsset(AssetTime) as AssetInt; } }

    /// <summary>
    /// If the tuneable white function is called this parameter specifies which color temperature is set.
    /// </summary>
    public AssetInt Tc { get { return GetManagedAsset(AssetTc) as AssetInt; } }

    /// <inheritdoc />
    /// <remarks>
    /// This method will be called if the reader has modified the object since last read.
    /// Here you can connect the deserialized data to the option properties and vice versa.
    /// </remarks>
    protected override void OnUpdateFromSerializedObject(DeserializationInfo info) {
      var serializedCopy = JsonConvert.DeserializeObject<SmartLightTableTcJSon>(info.SerializedContent);
      Enable.Value = serializedCopy.Enable;
      Time.Value = serializedCopy.Time;
      Tc.Value = serializedCopy.Tc;
    }

    /// <inheritdoc />
    /// <remarks>
    /// This method will be called if the writer is called to write all parameters to the context 
    /// Here you can connect the current state of the properties to the serialized data
    /// </remarks>
    protected override string OnGetSerializedObject(SerializationInfo info) {
      // Owner and parameter ids travel with the values, so each table entry serializes on its own.
      return JsonConvert.SerializeObject(new SmartLightTableTcJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) {
        Enable = Enable.Value,
        Time = Time.Value,
        Tc = Tc.Value
      });
    }
  }

  /// <summary>
  /// Transfer shape written by SmartLightInfo. WorkMode is a string because the writer stores the
  /// enum name.
  /// </summary>
  public class SmartLightInfoJSon : JSonParameter {

    /// <inheritdoc />
    public SmartLightInfoJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId) { }

    [JsonProperty("workMode")]
    public string WorkMode { get; set; }
    [JsonProperty("tcMin")]
    public int TcMin { get; set; }
    [JsonProperty("tcMax")]
    public int TcMax { get; set; }
    [JsonProperty("isDali8")]
    public bool IsDali8 { get; set; }
    /// <summary>
    /// Keys are written exactly as given. This one starts with an upper-case letter, unlike its
    /// neighbours, and readers must use that exact spelling.
    /// </summary>
    [JsonProperty("IsSmartDupline")]
    public bool IsSmartDupline { get; set; }
    [JsonProperty("isDupline")]
    public bool IsDupline { get; set; }
    [JsonProperty("isDigital")]
    public bool IsDigital { get; set; }
    [JsonProperty("isSlave1")]
    public bool IsSlave1 { get; set; }
    [JsonProperty("isSlave2")]
    public bool IsSlave2 { get; set; }
    [JsonProperty("isVirtualOff")]
    public bool IsVirtualOff { get; set; }
    [JsonProperty("isRoomPre")]
    public bool IsRoomPre { get; set; }
    [JsonProperty("isDayNight")]
    public bool IsDayNight { get; set; }
    [JsonProperty("isConstant")]
    public bool IsConstant { get; set; }
    [JsonProperty("isTc")]
    public bool IsTc { get; set; }
  }

  /// <summary>
  /// Transfer shape for one tunable-white table entry. The JsonProperty names are the stored keys.
  /// </summary>
  public class SmartLightTableTcJSon : JSonParameter{
    public SmartLightTableTcJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId) { }

    [JsonProperty("enable")]
    public bool Enable { get; set; }

    [JsonProperty("time")]
    public int Time { get; set; }

    [JsonProperty("tc")]
    public int Tc { get; set; }
  }
}
