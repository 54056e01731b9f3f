/*
 * Option of the digital trigger-action family that keeps a list of triggers, each holding its own
 * actions. Triggers are found by exact, case-sensitive system name, and adding a name already
 * present does nothing, so names stay unique while the list is filled through AddTrigger.
 * TriggerNames and ActionNames hold the string keys used as those names.
 * OptionDigitalTriggerActionJson is the JSON shape of the trigger list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using Newtonsoft.Json;

namespace FENTATIA.Model.Options.DigitalTriggerAction
{
    [Serializable()]
    public class OptionDigitalTriggerAction : Option
    {
        public string PartNumberFunction { get; set; }

        /// <summary>
        /// Leaves Triggers null; it has to be assigned before AddTrigger or GetTrigger is called.
        /// </summary>
        public OptionDigitalTriggerAction()
            : base(OptionFamilies.Signal_DigitalTriggerAction)
        {
        }

        public OptionDigitalTriggerAction(Interfaces.IElement owner)
            : base(OptionFamilies.Signal_DigitalTriggerAction, owner)
        {
            this.Triggers = new List<Trigger>();
            // The owner must implement IFunction; otherwise the as-cast gives null and reading
            // PartNumber throws NullReferenceException.
            this.PartNumberFunction = (owner as Interfaces.IFunction).PartNumber;
        }


        public static class TriggerNames
        {
            public const string Rising = "Digital.Trigger.Rising";
            public const string Falling = "Digital.Trigger.Falling";
            public const string Short = "Digital.Trigger.Short";
            public const string Long = "Digital.Trigger.Long";
            public const string VeryLong = "Digital.Trigger.VeryLong";
        }

        public static class ActionNames
        {
            public const string Start = "Digital.Action.Start";
            public const string Stop = "Digital.Action.Stop";
            public const string Pause = "Digital.Action.Pause";
            public const string StartStop = "Digital.Action.StartStop";
            public const string StartPause = "Digital.Action.StartPause";
        }

        /// <summary>
        /// This option contributes no tag text.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        public override void Reset()
        {
        }


        public void AddTrigger(string sysName, bool isVisible = false, bool isChecked = false)
        {
            // Duplicate names are ignored and the first trigger keeps its flags; e.g. adding
            // TriggerNames.Rising twice leaves one entry.
            if ((from a in Triggers select a).Any(a => a.SystemName.Equals(sysName)))
            {
                return;
            }

            Trigger trigger = new Trigger();
            trigger.SystemName = sysName;
            trigger.IsVisible = isVisible;
            trigger.IsChecked = isChecked;
         
            Triggers.Add(trigger);
        }

        public Trigger GetTrigger(string sysName)
        {
            // Returns null when no trigger matches, and SingleOrDefault throws
            // InvalidOperationException if the name occurs twice, which can happen only when
            // Triggers was filled directly.
            return (from t in Triggers where t.SystemName.Equals(sysName) select t).SingleOrDefault();
        }
        
        public IList<Trigger> Triggers { get; set; }
    }

    public class OptionDigitalTriggerActionJson
    {
        public OptionDigitalTriggerActionJson()
        {
            Triggers = new List<TriggerJson>();
        }

        [JsonProperty("Triggers")]
        public IList<TriggerJson> Triggers { get; set; }
    }
}
