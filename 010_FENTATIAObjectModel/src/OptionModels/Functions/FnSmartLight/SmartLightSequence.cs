/*
 * Models a smart-light sequence option: eight fields of one step (index, enable flag, delay,
 * level, colour temperature, option set, enable-automation set, action type), a target flag and
 * level, and a list of SequenceRecord steps held in an AssetSequence. The constructor registers
 * all eleven assets by name and calls Init, which sets ranges, defaults, units and, for the target
 * pair, localization keys. Serialization goes through SmartLightSequenceJSon in both directions,
 * with enums carried as ints; the step list is copied into a new list on write and replaced by an
 * empty one on read when the JSON has none.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Sequence;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight {
  /// <summary>
  /// One step of a timed light sequence. All assets are read-only, and the step is identified by
  /// Index. The function manager edits a whole sequence through the same option: its steps
  /// (Sequence) and an optional target level (EnableTarget, Target).
  /// </summary>
  public class SmartLightSequence : FunctionOptionBase {
    const string AssetIndex = "Index";
    const string AssetStepEnable = "StepEnable";
    const string AssetDelay = "Delay";
    const string AssetLevel = "Level";
    const string AssetTc = "Tc";
    const string AssetOption = "Option";
    const string AssetEnable = "Enable";
    const string AssetActionType = "ActionType";
    const string AssetEnableTarget = "EnableTarget";
    const string AssetTarget = "Target";
    const string AssetSequence = "Sequence";


    /// <summary>
    /// The localization key is both stored on the option and passed to the AssetSequence, so the
    /// step list uses the same key as the option.
    /// </summary>
    public SmartLightSequence(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey)
      : base(id, ownerId, isPersistent, systemName) {

      LocalizationKey = localizationKey;

      // The per-step fields are created read-only; EnableTarget and Target below are created
      // without a readOnly argument.
      var assetIndex = new AssetInt(AssetIndex, isPersistent: isPersistent, readOnly: true);
      var assetStepEnable = new AssetBool(AssetStepEnable, isPersistent: isPersistent, readOnly: true);
      var assetDelay = new AssetInt(AssetDelay, isPersistent: isPersistent, readOnly: true);
      var assetLevel = new AssetInt(AssetLevel, isPersistent: isPersistent, readOnly: true);
      var assetTc = new AssetInt(AssetTc, isPersistent: isPersistent, readOnly: true);
      var assetOption = new AssetEnum<SmartLightOptionSet>(AssetOption, isPersistent: isPersistent, readOnly: true);
      var assetEnable = new AssetEnum<SmartLightEnableAutomationSet>(AssetEnable, isPersistent: isPersistent, readOnly: true);
      var assetActionType = new AssetEnum<SmartLightActionTypes>(AssetActionType, isPersistent: isPersistent, readOnly: true);

      AddManagedAsset(assetIndex);
      AddManagedAsset(assetStepEnable);
      AddManagedAsset(assetDelay);
      AddManagedAsset(assetLevel);
      AddManagedAsset(assetTc);
      AddManagedAsset(assetOption);
      AddManagedAsset(assetEnable);
      AddManagedAsset(assetActionType);
      AddManagedAsset(new AssetBool(AssetEnableTarget, isPersistent));
      AddManagedAsset(new AssetInt(AssetTarget, isPersistent));
      // The type needs its SpecificAsset prefix because inside this class the bare name
      // AssetSequence is the string constant, which hides the type.
      AddManagedAsset(new SpecificAsset.AssetSequence(AssetSequence, isPersistent, true, localizationKey));


      // Init follows registration because it reaches the assets through the properties, which look
      // them up by name.
      Init();
    }

    /// <inheritdoc />
    protected override void Init() {
      Index.SetDefault(0, 100, 0, Localization.Eu.None);
      StepEnable.SetDefault(false, Localization.Eu.None);
      // Delay runs from 0 to 86400 seconds, which is 24 hours; Level and Tc both allow -1, and -1
      // is also their default.
      Delay.SetDefault(0, 86400, 0, Localization.Eu.Sec);
      Level.SetDefault(-1, 5018, -1, Localization.Eu.None);
      Tc.SetDefault(-1, 65534, -1, Localization.Eu.Mirek);
      // 2147483647 is int.MaxValue, so any non-negative int value of these enums is in range; both
      // start at their None member.
      Option.SetDefault(0, 2147483647, SmartLightOptionSet.Option0_None, Localization.Eu.None);
      Enable.SetDefault(0, 2147483647, SmartLightEnableAutomationSet.Enable0_None, Localization.Eu.None);
      ActionType.SetDefault(0, 100, SmartLightActionTypes.ActionType1_command, Localization.Eu.None);
      // The target pair also carries localization keys from the Sequence keys alias, and Target
      // uses the literal unit "%" over 0 to 100 instead of an Eu unit.
      EnableTarget.SetDefault(false, Localization.Eu.None, Keys.EnableTarget);
      Target.SetDefault(0, 100, 0, "%", Keys.Target);
    }

    public AssetInt Index { get { return GetManagedAsset(AssetIndex) as AssetInt; } }
    public AssetBool StepEnable { get { return GetManagedAsset(AssetStepEnable) as AssetBool; } }
    public AssetInt Delay { get { return GetManagedAsset(AssetDelay) as AssetInt; } }
    public AssetInt Level { get { return GetManagedAsset(AssetLevel) as AssetInt; } }
    public AssetInt Tc { get { return GetManagedAsset(AssetTc) as AssetInt; } }
    public AssetEnum<SmartLightOptionSet> Option { get { return GetManagedAsset(AssetOption) as AssetEnum<SmartLightOptionSet>; } }
    public AssetEnum<SmartLightEnableAutomationSet> Enable { get { return GetManagedAsset(AssetEnable) as AssetEnum<SmartLightEnableAutomationSet>; } }
    public AssetEnum<SmartLightActionTypes> ActionType { get { return GetManagedAsset(AssetActionType) as AssetEnum<SmartLightActionTypes>; } }
    public AssetBool EnableTarget { get { return GetManagedAsset(AssetEnableTarget) as AssetBool; } }
    public AssetInt Target { get { return GetManagedAsset(AssetTarget) as AssetInt; } }
    public SpecificAsset.AssetSequence Sequence { get { return GetManagedAsset(AssetSequence) as SpecificAsset.AssetSequence; } }

    /// <inheritdoc />
    /// <remarks>
    /// This method will be called if the reader has modified the object since last read.
    /// Here you can connect the deserialized data to the option properties and vice versa.
    /// </remarks>
    protected override void OnUpdateFromSerializedObject(DeserializationInfo info) {
      var serializedCopy = JsonConvert.DeserializeObject<SmartLightSequenceJSon>(info.SerializedContent);
      Index.Value = serializedCopy.Index;
      StepEnable.Value = serializedCopy.StepEnable;
      Delay.Value = serializedCopy.Delay;
      Level.Value = serializedCopy.Level;
      Tc.Value = serializedCopy.Tc;
      // A C# enum cast accepts any int, so a value with no matching member is stored as is; for
      // example 9 becomes (SmartLightOptionSet)9 whether or not such a member exists.
      Option.Value = (SmartLightOptionSet)serializedCopy.Option;
      Enable.Value = (SmartLightEnableAutomationSet)serializedCopy.Enable;
      ActionType.Value = (SmartLightActionTypes)serializedCopy.ActionType;
      EnableTarget.Value = serializedCopy.EnableTarget;
      Target.Value = serializedCopy.Target;
      // JSON without the sequence key, or with null there, leaves the deserialized list null, so
      // it is replaced by an empty list and SequenceList is not set to null here.
      Sequence.SequenceList = serializedCopy.Sequence ?? new System.Collections.Generic.List<SequenceRecord>();
    }

    /// <inheritdoc />
    /// <remarks>
    /// This method will be called if the writer is called to write all parameters to the context 
    /// Here you can connect the current state of the properties to the serialized data
    /// </remarks>
    protected override string OnGetSerializedObject(SerializationInfo info) {
      // The step list is copied into a new List before serializing, and the enums are cast to int,
      // matching the int casts made when reading.
      return JsonConvert.SerializeObject(new SmartLightSequenceJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) {
        Index = Index.Value,
        StepEnable = StepEnable.Value,
        Delay = Delay.Value,
        Level = Level.Value,
        Tc = Tc.Value,
        Option = (int)Option.Value,
        Enable = (int)Enable.Value,
        ActionType = (int)ActionType.Value,
        EnableTarget = EnableTarget.Value,
        Target = Target.Value,
        Sequence = new System.Collections.Generic.List<SequenceRecord>(Sequence.SequenceList)
      });
    }
  }

  public class SmartLightSequenceJSon : JSonParameter{
    public SmartLightSequenceJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId) { }
    [JsonProperty("index")]
    public int Index { get; set; }

    [JsonProperty("stepEnable")]
    public bool StepEnable { get; set; }

    [JsonProperty("delay")]
    public int Delay { get; set; }


    [JsonProperty("level")]
    public int Level { get; set; }


    [JsonProperty("tc")]
    public int Tc { get; set; }


    [JsonProperty("option")]
    public int Option { get; set; }


    [JsonProperty("enable")]
    public int Enable { get; set; }


    /// <summary>
    /// ActionType is written and read under the key "type", not "actionType".
    /// </summary>
    [JsonProperty("type")]
    public int ActionType { get; set; }

    // The keys of the target and steps are chosen (no file names them), in the style of the above.
    [JsonProperty("enableTarget")]
    public bool EnableTarget { get; set; }

    [JsonProperty("target")]
    public int Target { get; set; }

    /// <summary>
    /// Null after deserialization when the key is absent, which OnUpdateFromSerializedObject turns
    /// into an empty list.
    /// </summary>
    [JsonProperty("sequence")]
    public System.Collections.Generic.List<SequenceRecord> Sequence { get; set; }

  }
}
