using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.Rtc
{
    /// <summary>
    /// One activity of the smart calendar: when it runs, as any local calendar's activity, and the
    /// commands it sends to other functions of the project, one per function.
    /// </summary>
    public class Activity : Genericproperty.Rtc.SpecificAsset.Activity
    {
        public Activity()
        {
            Commands = new List<FxCommand>();
        }

        public Activity(int idx, bool enable, int time, int days, int months, int weekDays, string description,
            IList<FxCommand> commands)
            : base(idx, enable, time, days, months, weekDays, description, null)
        {
            Commands = commands ?? new List<FxCommand>();
        }

        [JsonProperty("c")]
        public IList<FxCommand> Commands { get; set; }
    }

    /// <summary>
    /// A command of a smart calendar's activity: the function it goes to and that function's own
    /// action.
    /// </summary>
    public class FxCommand
    {
        public FxCommand()
        {
        }

        public FxCommand(int fxId, BaseAction action)
        {
            FxId = fxId;
            Action = action;
        }

        [JsonProperty("fid")]
        public int FxId { get; set; }

        [JsonProperty("a")]
        public BaseAction Action { get; set; }
    }
}
