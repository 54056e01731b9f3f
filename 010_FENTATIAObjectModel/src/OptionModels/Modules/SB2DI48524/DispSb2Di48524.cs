using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SB2DI48524
{
    /// <summary>
    /// Car park display (SB2DI48524): display type.
    /// </summary>
    public class DispSb2Di48524 : BaseSin.BaseSin
    {
        public const string AssetDispType = "DispType";

        public AssetInt DispType => GetManagedAsset(AssetDispType) as AssetInt;

        public DispSb2Di48524(int id, int ownerId) : base(id, ownerId, "SB2DI48524")
        {
            AddManagedAsset(new AssetInt(AssetDispType, true, true, 0, 255, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new DispSb2Di48524Json(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                DispType = DispType.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    public class DispSb2Di48524Json : BaseSinJson
    {
        public DispSb2Di48524Json(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("disptype")]
        public int DispType { get; set; }
    }
}
