/*
 * Holds one trigger with its flags and its list of actions; TriggerJson is its JSON shape, which,
 * unlike ActionJson, keeps the visible flag. Actions are matched by exact, case-sensitive system
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace FENTATIA.Model.Options.DigitalTriggerAction
{
    [Serializable()]
    public class Trigger
    {
        public Trigger()
        {
            // The list is created here so AddAction and the lookups can run on a new instance.
            Actions = new List<Action>();
        }

        public string SystemName { get; set; }
        public bool IsChecked { get; set; }
        public bool IsVisible { get; set; }
        /// <summary>
        /// Only the constructor assigns the list, though entries can still be added or removed
        /// through it.
        /// </summary>
        public IList<Action> Actions { get; private set; }

        public Action GetAction(string sysName)
        {
            // Null when no action has the name; a second entry with the same name makes
            // SingleOrDefault throw.
            return (from a in Actions where a.SystemName.Equals(sysName) select a).SingleOrDefault();
        }

        /// <summary>
        /// The action must already exist: an unknown name makes SingleOrDefault return null, and
        /// setting IsChecked then throws NullReferenceException.
        /// </summary>
        public void SetActionChecked(string sysName, bool isChecked = false)
        {
            (from a in Actions where a.SystemName.Equals(sysName) select a).SingleOrDefault().IsChecked = isChecked;
        }

        public void AddAction(string sysName, bool isVisible = false, bool isChecked = false)
        {
            // An existing name is left untouched, so its visible and checked flags keep their
            // first values.
            if ((from a in Actions select a).Any(a => a.SystemName.Equals(sysName)))
            {
                return;
            }
            Action action = new Action();
            action.SystemName = sysName;
            action.IsVisible = isVisible;
            action.IsChecked = isChecked;

            Actions.Add(action);
        }

    }

    public class TriggerJson
    {
        public TriggerJson()
        {
            Actions = new List<ActionJson>();
        }

        [JsonProperty("Actions")]
        public IList<ActionJson> Actions { get; set; }

        [JsonProperty("SystemName")]
        public string SystemName { get; set; }

        [JsonProperty("IsVisible")]
        public bool IsVisible { get; set; }

        [JsonProperty("IsChecked")]
        public bool IsChecked { get; set; }
    }
}
