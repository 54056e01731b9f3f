using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc
{
    /// <summary>
    /// The local calendar of a function: its activities, whether the controller applies the
    /// calendar at start-up, and the command the function runs the activities with.
    /// </summary>
    public class RtcActivities : FunctionOptionBase
    {
        public const string AssetActs = "Acts";
        public const string AssetStartUp = "StartUp";
        public const string AssetCmd = "Cmd";

        public RtcActivities(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetActivities(AssetActs, true, true));
            AddManagedAsset(new AssetBool(AssetStartUp, true, true, false));
            AddManagedAsset(new AssetInt(AssetCmd, true, true, 0, int.MaxValue, 0, FormatEnum.NoFormat, "", null));
        }

        public AssetActivities Acts => GetManagedAsset(AssetActs) as AssetActivities;
        public AssetBool StartUp => GetManagedAsset(AssetStartUp) as AssetBool;
        public AssetInt Cmd => GetManagedAsset(AssetCmd) as AssetInt;

        public void AddToActivities(int idx, bool enable, int time, int days, int months, int weekDays,
            string description, BaseAction action, int level = -1)
        {
            Acts.RtcList.Add(new Activity(idx, enable, time, days, months, weekDays, description, action, level));
        }

        /// <summary>
        /// The smart calendar's activities while its editor works on them: LoadActivities takes them
        /// from the stored list, ClearActivities and AddToActivities rebuild them, SaveActivities
        /// stores them back.
        /// </summary>
        public IList<FnSmartCalendar.Rtc.Activity> Activities { get; private set; } = new List<FnSmartCalendar.Rtc.Activity>();

        /// <summary>
        /// An activity stored without commands (as the controller's text reads back) comes with none.
        /// </summary>
        public void LoadActivities()
        {
            Activities = Acts.RtcList.Select(o => o as FnSmartCalendar.Rtc.Activity
                ?? new FnSmartCalendar.Rtc.Activity(o.Idx, o.Enable, o.Time, o.Days, o.Months, o.WeekDays, o.Description, null)).ToList();
        }

        public void ClearActivities()
        {
            Activities.Clear();
        }

        public void AddToActivities(int idx, bool enable, int time, int days, int months, int weekDays,
            string description, IList<FnSmartCalendar.Rtc.FxCommand> commands)
        {
            Activities.Add(new FnSmartCalendar.Rtc.Activity(idx, enable, time, days, months, weekDays, description, commands));
        }

        public void SaveActivities()
        {
            Acts.RtcList.Clear();
            foreach (FnSmartCalendar.Rtc.Activity act in Activities)
                Acts.RtcList.Add(act);
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new RtcActivitiesJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                StartUp = StartUp.Value,
                Cmd = Cmd.Value,
                Acts = Acts.RtcList.ToList()
            };
        }

        /// <summary>
        /// Reads a calendar as the controller sends it; see RtcHelper.UpdaleLocalCalendar.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            RtcHelper.UpdaleLocalCalendar(this, info.SerializedContent, (RtcHelper.CmdEnum)Cmd.Value);
        }
    }

    /// <summary>
    /// Json of a local calendar as the controller takes it.
    /// </summary>
    public class RtcActivitiesJSon : JSonParameter
    {
        public RtcActivitiesJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")]
        public bool StartUp { get; set; }

        [JsonProperty("cmd")]
        public int Cmd { get; set; }

        [JsonProperty("r")]
        public IList<Activity> Acts { get; set; }
    }
}
