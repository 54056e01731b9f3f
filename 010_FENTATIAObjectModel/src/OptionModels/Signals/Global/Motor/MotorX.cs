/*
 * Keeps the single direction flag of a motor output, false at first, and moves it to and from JSON
 * under the key direction.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Motor
{
    /// <summary>
    /// Motor output of a motor module: its direction (reversed or not).
    /// </summary>
    public class MotorX : SignalOptionBase
    {
        public const string AssetDirection = "Direction";

        public AssetBool Direction => GetManagedAsset(AssetDirection) as AssetBool;

        public MotorX(int id, int ownerId) : base(id, ownerId, "MotorX", "")
        {
            AddManagedAsset(new AssetBool(AssetDirection, true, true, false));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // The stored content is read as a MotorXJson, and only its Direction is applied to the
            // asset.
            var json = JsonConvert.DeserializeObject<MotorXJson>(info.SerializedContent);
            Direction.Value = json.Direction;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Besides the flag, the JSON carries the Identifier's system name, MotorX, its owner
            // and ParameterId.Value.
            var json = new MotorXJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Direction = Direction.Value,
            };
            return json;
        }
    }

    public class MotorXJson : JSonParameter
    {
        public MotorXJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// OnUpdateFromSerializedObject reads this key back, so renaming it stops earlier saved
        /// contents from restoring the direction.
        /// </summary>
        [JsonProperty("direction")]
        public bool Direction { get; set; }
    }
}
