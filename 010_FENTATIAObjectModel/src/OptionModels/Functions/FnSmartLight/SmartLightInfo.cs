/*
 * Describes a smart-light device's configuration as fourteen managed assets: a work-mode enum, a
 * minimum and maximum colour temperature in mirek and eleven flags, all persisted as the caller
 * chooses. The constructor stores the localization key, registers the assets under their name
 * constants and calls Init to give each its range and default; the properties fetch them back by
 * the same names. OnGetSerializedObject writes every asset into a SmartLightInfoJSon together with
 * the option's system name, owner id and parameter id.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight {
  public class SmartLightInfo : FunctionOptionBase {
    /// <summary>
    /// The name constants label the assets at creation and are the keys the properties pass to
    /// GetManagedAsset.
    /// </summary>
    const string AssetWorkMode = "WorkMode";
    const string AssetTcMin = "TcMin";
    const string AssetTcMax = "TcMax";
    const string AssetIsDali8 = "IsDali8";
    const string AssetIsSmartDupline = "IsSmartDupline";
    const string AssetIsDupline = "IsDupline";
    const string AssetIsDigital = "IsDigital";
    const string AssetIsSlave1 = "IsSlave1";
    const string AssetIsSlave2 = "IsSlave2";
    const string AssetIsVirtualOff = "IsVirtualOff";
    const string AssetIsRoomPre = "IsRoomPre";
    const string AssetIsDayNight = "IsDayNight";
    const string AssetIsConstant = "IsConstant";
    const string AssetIsTc = "IsTc";

    /// <summary>
    /// isPersistent is handed both to the base option and to each asset, so the option and its
    /// assets share one persistence setting.
    /// </summary>
    public SmartLightInfo(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey)
      : base(id, ownerId, isPersistent, systemName) {

      LocalizationKey = localizationKey;

      var assetWorkMode = new AssetEnum<SmartLightWorkModes>(AssetWorkMode, isPersistent, true);
      var assetTcMin = new AssetInt(AssetTcMin, isPersistent, true);
      var assetTcMax = new AssetInt(AssetTcMax, isPersistent, true);
      var assetIsDali8 = new AssetBool(AssetIsDali8, isPersistent, true);
      var assetIsSmartDupline = new AssetBool(AssetIsSmartDupline, isPersistent, true);
      var assetIsDupline = new AssetBool(AssetIsDupline, isPersistent, true);
      var assetIsDigital = new AssetBool(AssetIsDigital, isPersistent, true);
      var assetIsSlave1 = new AssetBool(AssetIsSlave1, isPersistent, true);
      var assetIsSlave2 = new AssetBool(AssetIsSlave2, isPersistent, true);
      var assetIsVirtualOff = new AssetBool(AssetIsVirtualOff, isPersistent, true);
      var assetIsRoomPre = new AssetBool(AssetIsRoomPre, isPersistent, true);
      var assetIsDayNight = new AssetBool(AssetIsDayNight, isPersistent, true);
      var assetIsConstant = new AssetBool(AssetIsConstant, isPersistent, true);
      var assetIsTc = new AssetBool(AssetIsTc, isPersistent, true);

      // The properties below can only find assets registered here, and the local variables are not
      // used after this.
      AddManagedAsset(assetWorkMode);
      AddManagedAsset(assetTcMin);
      AddManagedAsset(assetTcMax);
      AddManagedAsset(assetIsDali8);
      AddManagedAsset(assetIsSmartDupline);
      AddManagedAsset(assetIsDupline);
      AddManagedAsset(assetIsDigital);
      AddManagedAsset(assetIsSlave1);
      AddManagedAsset(assetIsSlave2);
      AddManagedAsset(assetIsVirtualOff);
      AddManagedAsset(assetIsRoomPre);
      AddManagedAsset(assetIsDayNight);
      AddManagedAsset(assetIsConstant);
      AddManagedAsset(assetIsTc);

      // Init runs last because it reaches the assets through the properties, which look them up by
      // name.
      Init();
    }

    /// <inheritdoc />
    protected override void Init() {
      WorkMode.SetDefault(0, 65534, SmartLightWorkModes.Dimmer_Dali8, Localization.Eu.None);
      // Colour temperatures are in mirek, one million divided by kelvin, with range 1 to 0xFFFE
      // (65534); the defaults 150 and 350 mirek correspond to about 6667 K and 2857 K, so the
      // higher mirek value is the warmer light.
      TcMin.SetDefault(1, 0xFFFE, 150, Localization.Eu.Mirek);
      TcMax.SetDefault(1, 0xFFFE, 350, Localization.Eu.Mirek);
      // Every flag starts false and has no unit.
      IsDali8.SetDefault(false, Localization.Eu.None);
      IsSmartDupline.SetDefault(false, Localization.Eu.None);
      IsDupline.SetDefault(false, Localization.Eu.None);
      IsDigital.SetDefault(false, Localization.Eu.None);
      IsSlave1.SetDefault(false, Localization.Eu.None);
      IsSlave2.SetDefault(false, Localization.Eu.None);
      IsVirtualOff.SetDefault(false, Localization.Eu.None);
      IsRoomPre.SetDefault(false, Localization.Eu.None);
      IsDayNight.SetDefault(false, Localization.Eu.None);
      IsConstant.SetDefault(false, Localization.Eu.None);
      IsTc.SetDefault(false, Localization.Eu.None);
    }

    /// <summary>
    /// Each property returns null through the as cast if the asset under its name is of a different
    /// type.
    /// </summary>
    public AssetEnum<SmartLightWorkModes> WorkMode { get { return GetManagedAsset(AssetWorkMode) as AssetEnum<SmartLightWorkModes>; } }
    public AssetInt TcMin { get { return GetManagedAsset(AssetTcMin) as AssetInt; } }
    public AssetInt TcMax { get { return GetManagedAsset(AssetTcMax) as AssetInt; } }
    public AssetBool IsDali8 { get { return GetManagedAsset(AssetIsDali8) as AssetBool; } }
    public AssetBool IsSmartDupline { get { return GetManagedAsset(AssetIsSmartDupline) as AssetBool; } }
    public AssetBool IsDupline { get { return GetManagedAsset(AssetIsDupline) as AssetBool; } }
    public AssetBool IsDigital { get { return GetManagedAsset(AssetIsDigital) as AssetBool; } }
    public AssetBool IsSlave1 { get { return GetManagedAsset(AssetIsSlave1) as AssetBool; } }
    public AssetBool IsSlave2 { get { return GetManagedAsset(AssetIsSlave2) as AssetBool; } }
    public AssetBool IsVirtualOff { get { return GetManagedAsset(AssetIsVirtualOff) as AssetBool; } }
    public AssetBool IsRoomPre { get { return GetManagedAsset(AssetIsRoomPre) as AssetBool; } }
    public AssetBool IsDayNight { get { return GetManagedAsset(AssetIsDayNight) as AssetBool; } }
    public AssetBool IsConstant { get { return GetManagedAsset(AssetIsConstant) as AssetBool; } }
    public AssetBool IsTc { get { return GetManagedAsset(AssetIsTc) as AssetBool; } }

    protected override void OnUpdateFromSerializedObject(DeserializationInfo info) {
    }

    protected override string OnGetSerializedObject(SerializationInfo info) {
      // WorkMode.Value.ToString() writes the enum member's name, e.g. "Dimmer_Dali8" for the
      // default, and an undefined value would come out as its number; the other values are written
      // as plain numbers and booleans.
      return JsonConvert.SerializeObject(new SmartLightInfoJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) {
        WorkMode = WorkMode.Value.ToString(),
        TcMin = TcMin.Value,
        TcMax = TcMax.Value,
        IsDali8 = IsDali8.Value,
        IsSmartDupline = IsSmartDupline.Value,
        IsDupline = IsDupline.Value,
        IsDigital = IsDigital.Value,
        IsSlave1 = IsSlave1.Value,
        IsSlave2 = IsSlave2.Value,
        IsVirtualOff = IsVirtualOff.Value,
        IsRoomPre = IsRoomPre.Value,
        IsDayNight = IsDayNight.Value,
        IsConstant = IsConstant.Value,
        IsTc = IsTc.Value
      });
    }
  }
}
