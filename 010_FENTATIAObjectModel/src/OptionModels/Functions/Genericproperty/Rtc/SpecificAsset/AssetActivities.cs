using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset
{
    /// <summary>
    /// Asset holding the activities of a local calendar. The stored text keeps the .NET type of
    /// each activity's action, so the calendar reads back with the same actions.
    /// </summary>
    public class AssetActivities : AssetObject
    {
        private static readonly JsonSerializerSettings Stored = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        public AssetActivities(string name, bool isPersistent, bool isCopyable)
            : base(name, "AssetActivities", isPersistent, isCopyable)
        {
            RtcList = new List<Activity>();
        }

        public IList<Activity> RtcList { get; private set; }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(RtcList, typeof(IList<Activity>), Stored);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.SetFromFormattedText;
            RtcList = string.IsNullOrEmpty(encodedSource)
                ? new List<Activity>()
                : JsonConvert.DeserializeObject<List<Activity>>(encodedSource, Stored) ?? new List<Activity>();
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }
}
