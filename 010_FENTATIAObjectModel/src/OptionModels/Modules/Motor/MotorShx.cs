/*
 * Defines a module with four integer assets named Mot1SettingsId, Mot1ModuleId, Mot2SettingsId and
 * Mot2ModuleId, plus its JSON form. The constructor registers each asset with the base class by
 * its name constant, and each property fetches it back by that same constant. Serializing copies
 * the four values into a MotorShxJson, then lets GetSinJson fill the fields inherited from the
 * base.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Motor;

public class MotorShx : BaseSin.BaseSin
{
    public const string AssetMot1SettingsId = "Mot1SettingsId";
    /// <summary>
    /// The as cast yields null when the asset stored under this name is not an AssetInt.
    /// </summary>
    public AssetInt Mot1SettingsId => GetManagedAsset(AssetMot1SettingsId) as AssetInt;

    public const string AssetMot1ModuleId = "Mot1ModuleId";
    public AssetInt Mot1ModuleId => GetManagedAsset(AssetMot1ModuleId) as AssetInt;

    public const string AssetMot2SettingsId = "Mot2SettingsId";
    public AssetInt Mot2SettingsId => GetManagedAsset(AssetMot2SettingsId) as AssetInt;

    public const string AssetMot2ModuleId = "Mot2ModuleId";
    public AssetInt Mot2ModuleId => GetManagedAsset(AssetMot2ModuleId) as AssetInt;


    public MotorShx(int id, int ownerId)
        : base(id, ownerId, "MotorShx")
    {
        // All four assets are built with identical arguments; only their names differ.
        var motSettingsId = new AssetInt(AssetMot1SettingsId, true, true, 0, 255, 255, FormatEnum.F35_255);
        var motModuleId = new AssetInt(AssetMot1ModuleId, true, true, 0, 255, 255, FormatEnum.F35_255);
        var mot2SettingsId = new AssetInt(AssetMot2SettingsId, true, true, 0, 255, 255, FormatEnum.F35_255);
        var mot2ModuleId = new AssetInt(AssetMot2ModuleId, true, true, 0, 255, 255, FormatEnum.F35_255);

        AddManagedAsset(motSettingsId);
        AddManagedAsset(motModuleId);
        AddManagedAsset(mot2SettingsId);
        AddManagedAsset(mot2ModuleId);
    }

    protected override JSonParameter? OnGetSerializedParameter()
    {
        // ParameterId.Value from the base class becomes the uId of the JSON object.
        var motorShxJson = new MotorShxJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
        {
            Mot1SettingsId = Mot1SettingsId.Value,
            Mot1ModuleId = Mot1ModuleId.Value,
            Mot2SettingsId = Mot2SettingsId.Value,
            Mot2ModuleId = Mot2ModuleId.Value,
        };
        // Runs after the four values are set, so it receives a filled object.
        GetSinJson(this, motorShxJson);
        return motorShxJson;
    }
}

public class MotorShxJson : BaseSinJson
{
    public MotorShxJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
    {
    }

    /// <summary>
    /// The short keys m1s, m1m, m2s and m2m are the names written to JSON.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("m1s")]
    public int Mot1SettingsId { get; set; }

    [Newtonsoft.Json.JsonProperty("m1m")]
    public int Mot1ModuleId { get; set; }

    [Newtonsoft.Json.JsonProperty("m2s")]
    public int Mot2SettingsId { get; set; }

    [Newtonsoft.Json.JsonProperty("m2m")]
    public int Mot2ModuleId { get; set; }
}
