/*
 * Event carrying detail values for one signal id in two ValueItem lists, one for changed entries
 * and one for updated entries.
 */
using System.Collections.Generic;
using FENTATIA.Events;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveDataSignalDetailsEvent : BaseEventModel
    {
        public LiveDataSignalDetailsEvent(int id) : base(Name)
        {
            Id = id;
        }
        public int Id { get; set; }

        /// <summary>
        /// Null until the first AddToListChanged call creates it, so readers must handle null when
        /// nothing was added; UpdatedList behaves the same way through AddToListUpdated.
        /// </summary>
        public IList<ValueItem> ChangedList { get; internal set; }

        public void AddToListChanged(ValueItem item)
        {
            if (ChangedList == null)
                ChangedList = new List<ValueItem>();

            ChangedList.Add(item);
        }

        public IList<ValueItem> UpdatedList { get; internal set; }

        public void AddToListUpdated(ValueItem item)
        {
            if (UpdatedList == null)
                UpdatedList = new List<ValueItem>();

            UpdatedList.Add(item);
        }

        public static string Name = "FENTATIA.Model.Parameters.v2.Events.LiveDataSignalDetailsEvent";
    }

    /// <summary>
    /// Data record for one sample: numeric value, raw and text timestamp, raw and text state,
    /// label, diagnostic and Tc.
    /// </summary>
    public class ValueItem
    {
        public int Timestamp { get; set; }
        public string TimestampTxt { get; set; }
        public double Value { get; set; }
        public int State { get; set; }
        public string StateTxt { get; set; }
        public string Label { get; set; }
        public int Diag { get; set; }
        public int Tc { get; set; }
    }
}
