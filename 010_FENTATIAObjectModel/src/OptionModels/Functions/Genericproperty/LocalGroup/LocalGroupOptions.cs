using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup
{
    /// <summary>
    /// One local group of a function (inputs, commands, outputs, feedbacks...): the links to the
    /// elements the function uses, each link typed by the family of the linked signal.
    /// LinksList is the working list; SaveLinks fixes it as the saved copy and LoadLinks goes back
    /// to that copy.
    /// </summary>
    public class LocalGroupOptions : FunctionOptionBase
    {
        public const string AssetLinks = "Links";
        public const string AssetShowSignals = "ShowSignals";

        public LocalGroupOptions(int id, int ownerId, string systemName)
            : base(id, ownerId, true, systemName)
        {
            AddManagedAsset(new AssetLinkList(AssetLinks, true, true));
            AddManagedAsset(new AssetBool(AssetShowSignals, true, true, false));
        }

        public AssetLinkList LinksAsset => GetManagedAsset(AssetLinks) as AssetLinkList;

        /// <summary>
        /// Whether the link page shows the group's signals expanded.
        /// </summary>
        public AssetBool ShowSignals => GetManagedAsset(AssetShowSignals) as AssetBool;

        public IList<BaseLink> LinksList => LinksAsset.Items;

        /// <summary>
        /// Drops the changes made since the last SaveLinks (or since the group was loaded).
        /// </summary>
        public void LoadLinks()
        {
            LinksAsset.Restore();
        }

        public void SaveLinks()
        {
            LinksAsset.Save();
        }

        public void ClearLinks()
        {
            LinksAsset.Items.Clear();
        }

        public void AddToLinks(BaseLink link)
        {
            if (link != null)
                LinksAsset.Items.Add(link);
        }

        public int GetLinkedNumber()
        {
            return LinksAsset.Items.Count;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new LocalGroupOptionsJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Links = LinksAsset.Items.ToList()
            };
        }

        /// <summary>
        /// The controller's text carries no link types: each link it names is read into the link
        /// of the same Id; links it does not name, and ids the group does not hold, are left alone.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            JObject jo = JObject.Parse(info.SerializedContent);
            if (jo["links"] is not JArray links)
                return;

            foreach (JObject jl in links.OfType<JObject>())
            {
                int id = jl.Value<int?>("Id") ?? 0;
                BaseLink link = LinksAsset.Items.FirstOrDefault(o => o.Id == id);
                if (link != null)
                    JsonConvert.PopulateObject(jl.ToString(), link);
            }
        }
    }

    /// <summary>
    /// Json of a local group as the controller takes it.
    /// </summary>
    public class LocalGroupOptionsJSon : JSonParameter
    {
        public LocalGroupOptionsJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("links")]
        public IList<BaseLink> Links { get; set; }
    }

    /// <summary>
    /// Asset holding the links of a local group. The stored text keeps the .NET type of each link
    /// and of its actions, so a group reads back with the same link kinds.
    /// </summary>
    public class AssetLinkList : AssetObject
    {
        private static readonly JsonSerializerSettings Stored = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        private string _savedText;

        public AssetLinkList(string name, bool isPersistent, bool isCopyable)
            : base(name, "AssetLinkList", isPersistent, isCopyable)
        {
            Items = new List<BaseLink>();
        }

        public IList<BaseLink> Items { get; private set; }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(Items, typeof(IList<BaseLink>), Stored);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.SetFromFormattedText;
            Items = Parse(encodedSource);
            _savedText = encodedSource;
        }

        /// <summary>
        /// Keeps the current links as the copy Restore goes back to.
        /// </summary>
        protected override void OnSave()
        {
            _savedText = GetAsFormattedText();
        }

        /// <summary>
        /// Goes back to the saved copy; a list never saved or loaded keeps its links.
        /// </summary>
        public void Restore()
        {
            if (_savedText != null)
                Items = Parse(_savedText);
        }

        private static IList<BaseLink> Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
                return new List<BaseLink>();

            return JsonConvert.DeserializeObject<List<BaseLink>>(text, Stored) ?? new List<BaseLink>();
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }
}
