using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail
{
    /// <summary>
    /// One channel of the SMS/mail function (mail or SMS): whether it is enabled and the ids of the
    /// receivers, chosen from the shared receiver list of the mail or modem settings, it notifies.
    /// </summary>
    public class ReceiverParameter : FunctionOptionBase
    {
        public const string AssetReceiverEnable = "ReceiverEnable";
        public const string AssetReceivers = "Receivers";

        public AssetBool ReceiverEnable => GetManagedAsset(AssetReceiverEnable) as AssetBool;
        public AssetIdList Receivers => GetManagedAsset(AssetReceivers) as AssetIdList;

        public ReceiverParameter(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetBool(AssetReceiverEnable, true, true, false, Localization.Keys.Function.SmsMail.Parameters.Receiver.Enable));
            AddManagedAsset(new AssetIdList(AssetReceivers, true, Localization.Keys.Function.SmsMail.Parameters.Receiver.List));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new ReceiverParameterJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                ReceiverEnable = ReceiverEnable.Value,
                Receivers = new List<int>(Receivers.Items),
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            ReceiverParameterJson st = JsonConvert.DeserializeObject<ReceiverParameterJson>(info.SerializedContent);

            ReceiverEnable.Value = st.ReceiverEnable;
            Receivers.Items = st.Receivers ?? new List<int>();
        }
    }

    /// <summary>
    /// Json of ReceiverParameter: the enable flag and the receiver ids (keys chosen: no file names them).
    /// </summary>
    public class ReceiverParameterJson : JSonParameter
    {
        public ReceiverParameterJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("en")]
        public bool ReceiverEnable { get; set; }

        [JsonProperty("ids")]
        public List<int> Receivers { get; set; }
    }
}
