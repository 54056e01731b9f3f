/*
 * Holds one action of a digital trigger: a system name plus checked and visible flags. ActionJson
 * is its JSON shape and carries only the name and the checked flag, leaving visibility out.
 */
using System;
using Newtonsoft.Json;

namespace FENTATIA.Model.Options.DigitalTriggerAction
{
    [Serializable()]
    public class Action
    {
        public string SystemName { get; set; }
        public bool IsChecked { get; set; }
        public bool IsVisible { get; set; }

        public Action()
        {
        }
    }

    public class ActionJson
    {
        public ActionJson()
        {
        }

        [JsonProperty("SystemName")]
        public string SystemName { get; set; }

        [JsonProperty("IsChecked")]
        public bool IsChecked { get; set; }
    }
}
