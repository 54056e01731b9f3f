/*
 * Reads a parameter XML document and applies its saved values to the live parameters held by
 * ParameterManager. SetDocument first rewrites ids in the raw text using
 * DeserializationHelper.DicNegativeIdMap. It then parses the text with XPath, collects one
 * ItemLoaded per object id from each params_list block, and pushes those values onto the matching
 * parameters according to their interface. Scheduler parameters instead replay a list of added,
 * modified and removed calendar activities. JSON payloads under param_v2 elements are kept in a
 * static dictionary keyed by their uniqueid, shared by all instances and reset by each new
 * deserializer.
 */
using NLog;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using FENTATIA.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Parameters;
using Function = FENTATIA.Model.Core.Function;
using IElement = FENTATIA.Model.Interfaces.IElement;

namespace FENTATIA.Model.Serializations.Parameters
{
    /// <summary>
    /// Deserializer for the ParameterTags vocabulary; SetDocument runs the whole load in one call.
    /// </summary>
    public class ParameterDeserializer : Deserializer<ParameterTags>
    {
        public ParameterDeserializer()
        {
            // Because the static dictionary is assigned here, each new deserializer discards the
            // param_v2 payloads gathered by the previous one.
            ParamsV2ValuesByParameterId = new Dictionary<Int32, String>();
        }
        /// <summary>
        /// Values collected by the last SetDocument call, keyed by object id; rebuilt from scratch
        /// on every call.
        /// </summary>
        internal Dictionary<Int32, ItemLoaded> _retrievedValues { get;  set; }
        /// <summary>
        /// The order matters: ids are remapped in the text before parsing so the object ids read
        /// back match those ParameterManager knows, and values are applied only once the whole
        /// document has been collected.
        /// </summary>
        public override void SetDocument(StringBuilder theDoc)
        {
            var xmlBuild = PreloadActivity(theDoc);
            // The remapped text is re-encoded as UTF-8 so XPathDocument can read it from a stream;
            // malformed XML throws here before any parameter is touched.
            var doc = new XPathDocument(new MemoryStream(Encoding.UTF8.GetBytes(xmlBuild)));
            var xPathNav = doc.CreateNavigator();

            _retrievedValues = new Dictionary<Int32, ItemLoaded>();

            // Parameter tag
            XmlNavitageParams(xPathNav, _retrievedValues);

            // Update init values
            UpdateCurrentValues(_retrievedValues);
        }

        /// <summary>
        /// Rewrites ids directly in the caller's StringBuilder, so the builder stays changed after
        /// the call. Each map entry replaces its key with its value in two literal patterns: a
        /// memory_path starting with function[key]. and an object_id element. For example an entry
        /// mapping -3 to 12 turns &lt;object_id&gt;-3&lt;/object_id&gt; into
        /// &lt;object_id&gt;12&lt;/object_id&gt;.
        /// </summary>
        private string PreloadActivity(StringBuilder theDoc)
        {
            
            #region UpdateDictionari with activity
            foreach (KeyValuePair<Int32, Int32> neg in DeserializationHelper.DicNegativeIdMap)
            {
                
                // The "]." suffix and the closing tag stop a key from matching the start of a
                // longer number, e.g. key 1 leaves function[15]. and <object_id>15</object_id>
                // alone.
                theDoc.Replace($"<memory_path>function[{neg.Key}].", $"<memory_path>function[{neg.Value}].");
                theDoc.Replace($"<object_id>{neg.Key}</object_id>", $"<object_id>{neg.Value}</object_id>");
            }
            return theDoc.ToString();
            #endregion
        }
        /// <summary>
        /// Shared by all instances of the class.
        /// </summary>
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raw JSON text of each param_v2 value, keyed by its uniqueid field; the first value seen
        /// for an id is kept and later duplicates are ignored.
        /// </summary>
        public static Dictionary<Int32, string> ParamsV2ValuesByParameterId { get; private set; }
        /// <summary>
        /// Moves from the root to the document element, then to its first child, and scans that
        /// child and its siblings, reading only params_list elements. Inside each list, param_v2
        /// children feed ParamsV2ValuesByParameterId and every other child with non-empty text
        /// becomes an ItemLoaded. GetParameterTag parses each sibling's name into ParameterTags, so
        /// a sibling whose name is not an enum member makes Enum.Parse throw.
        /// </summary>
        private static void XmlNavitageParams(XPathNavigator xPathNav, Dictionary<Int32, ItemLoaded> retrievedValues)
        {
            // Root
            xPathNav.MoveToRoot();
            // Devices
            xPathNav.MoveToFirstChild();
            // Details
            xPathNav.MoveToFirstChild();

            do
            {
                // In a do-while, continue jumps to the MoveToNext condition, so non-list siblings
                // are skipped rather than revisited.
                if (GetParameterTag(xPathNav.Name) != ParameterTags.params_list)
                    continue;

                // Cloned so the inner walk does not move the outer navigator off the current
                // params_list.
                var xPathParList = xPathNav.Clone();
                xPathParList.MoveToFirstChild();

                //load of param_v2 and parameters old version
                do
                {
                    if (xPathParList.Name == "param_v2")
                    {
                        var xPathParList_v2 = xPathParList.Clone();
                        xPathParList_v2.MoveToFirstChild();

                        //iteration for the v2 parameter attributes
                        do
                        {
                            // Only value children whose text contains "uniqueid" are parsed as
                            // JSON; text that contains the word but is not valid JSON makes
                            // JObject.Parse throw.
                            if (!String.IsNullOrWhiteSpace(xPathParList_v2.Value) && xPathParList_v2.Name == "value" && xPathParList_v2.Value.Contains("uniqueid"))
                            {
                                var value_v2 = JObject.Parse(xPathParList_v2.Value);
                                var uniqueId = (Int32)value_v2["uniqueid"];

                                if (!ParamsV2ValuesByParameterId.ContainsKey(uniqueId))
                                {
                                    ParamsV2ValuesByParameterId.Add(uniqueId, xPathParList_v2.Value);
                                }
                            }
                        } while (xPathParList_v2.MoveToNext());

                    }
                    else if (!String.IsNullOrEmpty(xPathParList.Value))
                    {
                        // An element's XPath Value is the joined text of all its descendants, so
                        // an element with only empty children never gets here. The clone leaves
                        // xPathParList on the current element for MoveToNext.
                        var itemLoaded = XmlReadParam(xPathParList.Clone());
                        // ObjectId 0 means no object_id child was read, and such items are
                        // dropped; for a repeated id the first item wins.
                        if (itemLoaded.ObjectId != 0 && !retrievedValues.ContainsKey(itemLoaded.ObjectId))
                            retrievedValues.Add(itemLoaded.ObjectId, itemLoaded);
                    }
                } while (xPathParList.MoveToNext());

            } while (xPathNav.MoveToNext());
        }

        /// <summary>
        /// One parameter's saved state. Equality and hashing use ObjectId alone, so two items with
        /// the same id compare equal whatever their values.
        /// </summary>
        internal class ItemLoaded
        {
            public ItemLoaded()
            {
                // CurrentValue stays null when the element has no modified_value, and
                // UpdateCurrentValues then leaves the parameter's value untouched.
                ObjectId = 0;
                CurrentValue = null;
                MeasureUnit = String.Empty;
                Activities = new List<ItemLoadedActivity>();
            }

            public Int32 ObjectId { get; set; }
            public Double? CurrentValue { get; set; }
            public String MeasureUnit { get; set; }
            public List<ItemLoadedActivity> Activities { get; set; }

            public static bool operator ==(ItemLoaded a, ItemLoaded b)
            {
                // If both are null, or both are same instance, return true.
                if (System.Object.ReferenceEquals(a, b))
                {
                    return true;
                }

                // If one is null, but not both, return false.
                if (((object)a == null) || ((object)b == null))
                {
                    return false;
                }

                // Return true if the fields match:
                return a.ObjectId == b.ObjectId;
            }

            public static bool operator !=(ItemLoaded obj1, ItemLoaded obj2)
            {
                return !(obj1 == obj2);
            }

            public override int GetHashCode()
            {
                // Doubling keeps equal ObjectIds on equal hashes, which agrees with Equals.
                return (2 * ObjectId).GetHashCode();
            }
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                var castedObject = obj as ItemLoaded;

                if (castedObject == null)
                {
                    return false;
                }

                return this.ObjectId == castedObject.ObjectId;
            }

            /// <summary>
            /// One activity change read from modified_activities; equality and hash depend on
            /// ActivityId only.
            /// </summary>
            internal class ItemLoadedActivity
            {
                public ItemLoadedActivity()
                {
                    // -1 stays in these four fields for any tag absent from the activity element.
                    BeginValue = EndValue = ThroughValue = ThroughEnable = -1;
                }
                public string Action { get; set; }
                public int ActivityId { get; set; }
                public double ThroughValue { get; set; }
                public double BeginValue { get; set; }
                public double EndValue { get; set; }
                public double ThroughEnable { get; set; }
                public DateTime BeginDate { get; set; }
                public DateTime EndDate { get; set; }
                public int StartTime { get; set; }
                public int Duration { get; set; }
                public string RecursionType { get; set; }
                public string FixedWeekDays { get; set; }
                public string DisplayName { get; set; }

                public static bool operator ==(ItemLoadedActivity obj1, ItemLoadedActivity obj2)
                {
                    // If both are null, or both are same instance, return true.
                    if (System.Object.ReferenceEquals(obj1, obj2))
                    {
                        return true;
                    }

                    // If one is null, but not both, return false.
                    if (((object)obj1 == null) || ((object)obj2 == null))
                    {
                        return false;
                    }

                    // Return true if the fields match:
                    return obj1.ActivityId == obj2.ActivityId;
                }

                public static bool operator !=(ItemLoadedActivity obj1, ItemLoadedActivity obj2)
                {
                    return !(obj1 == obj2);
                }

                public override int GetHashCode()
                {
                    return (3 * ActivityId).GetHashCode();
                }

                public override bool Equals(object obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    var castedObject = obj as ItemLoadedActivity;

                    if (castedObject == null)
                    {
                        return false;
                    }

                    return this.ActivityId == castedObject.ActivityId;
                }
            }
        }

        /// <summary>
        /// Reads the children of one parameter element into an ItemLoaded; tags not handled below
        /// are ignored, but a child name that is not a ParameterTags member makes GetParameterTag
        /// throw. The navigator passed in is moved, which is why callers pass a clone.
        /// </summary>
        private static ItemLoaded XmlReadParam(XPathNavigator xPathParam)
        {
            // Go to the first child
            xPathParam.MoveToFirstChild();

            var retValue = new ItemLoaded();

            do
            {
                var paramTag = GetParameterTag(xPathParam.Name);

                if (paramTag == ParameterTags.object_id)
                    retValue.ObjectId = xPathParam.ValueAsInt;
                else if (paramTag == ParameterTags.modified_value)
                {
                    // The logged id is whatever was read so far, so it shows 0 when object_id
                    // follows modified_value; OldValue is null unless an earlier modified_value
                    // appeared in the same element.
                    LogController.AddLogTrace(_logger, $"Reload parameter changed with id: {retValue.ObjectId} and name: {"??"}. Its new value {xPathParam.ValueAsDouble}. OldValue is: {retValue.CurrentValue}", "Model",
                        "Deserializzation", "Parameter", "Changed");
                    retValue.CurrentValue = xPathParam.ValueAsDouble;
                }
                else if (paramTag == ParameterTags.modified_activities)
                {
                    // Each child of modified_activities is one activity, read from its own clone
                    // so this navigator stays on the container.
                    var xPathAct = xPathParam.Clone();
                    xPathAct.MoveToFirstChild();

                    do
                    {
                        var act = XmlReadModifiedActivity(xPathAct.Clone());
                        retValue.Activities.Add(act);
                    } while (xPathAct.MoveToNext());
                }
                else if (paramTag == ParameterTags.measure_unit)
                {
                    retValue.MeasureUnit = xPathParam.Value;
                }

            } while (xPathParam.MoveToNext());

            return retValue;
        }

        /// <summary>
        /// Reads one activity element. Dates arrive as day numbers counted from January 1 of the
        /// current year, taken from DateTime.Now at load time.
        /// </summary>
        private static ItemLoaded.ItemLoadedActivity XmlReadModifiedActivity(XPathNavigator xPathAct)
        {
            // Go to the first child
            xPathAct.MoveToFirstChild();

            DateTime now = DateTime.Now;
            DateTime startYear = new DateTime(now.Year, 1, 1);

            var retValue = new ItemLoaded.ItemLoadedActivity();

            do
            {
                var paramTag = GetParameterTag(xPathAct.Name);

                // Both through_enable and through_disable write ThroughEnable, so whichever
                // appears later in the element is the one kept.
                if (paramTag == ParameterTags.action)
                    retValue.Action = xPathAct.Value;
                else if (paramTag == ParameterTags.activity_id)
                    retValue.ActivityId = xPathAct.ValueAsInt;
                else if(paramTag == ParameterTags.through_value)
                    retValue.ThroughValue = xPathAct.ValueAsDouble;
                else if (paramTag == ParameterTags.begin_value)
                    retValue.BeginValue = xPathAct.ValueAsDouble;
                else if (paramTag == ParameterTags.end_value)
                    retValue.EndValue = xPathAct.ValueAsDouble;
                else if(paramTag == ParameterTags.through_enable)
                    retValue.ThroughEnable = xPathAct.ValueAsDouble;
                else if (paramTag == ParameterTags.through_disable)
                    retValue.ThroughEnable = xPathAct.ValueAsDouble;

                else if (paramTag == ParameterTags.begin_date)
                {
                    // Day 1 is January 1 and 32 is February 1. Above 59 the offset drops by one in
                    // a non-leap year: 60 gives Feb 29 in a leap year but Feb 28 otherwise, while
                    // 61 gives Mar 1 in both.
                    if (xPathAct.ValueAsDouble > 59)
                        retValue.BeginDate = DateTime.IsLeapYear(startYear.Year) ? startYear.AddDays(xPathAct.ValueAsDouble - 1) : startYear.AddDays(xPathAct.ValueAsDouble - 2);
                    else
                        retValue.BeginDate = startYear.AddDays(xPathAct.ValueAsDouble - 1);
                }
                else if (paramTag == ParameterTags.end_date)
                {
                    // Same day-number mapping as begin_date.
                    if (xPathAct.ValueAsDouble > 59)
                        retValue.EndDate = DateTime.IsLeapYear(startYear.Year) ? startYear.AddDays(xPathAct.ValueAsDouble - 1) : startYear.AddDays(xPathAct.ValueAsDouble - 2);
                    else
                        retValue.EndDate = startYear.AddDays(xPathAct.ValueAsDouble - 1);
                }
                else if (paramTag == ParameterTags.start_time)
                    retValue.StartTime = xPathAct.ValueAsInt;
                else if (paramTag == ParameterTags.duration)
                    retValue.Duration = xPathAct.ValueAsInt;
                else if (paramTag == ParameterTags.display_name)
                    retValue.DisplayName = xPathAct.Value;
                else if (paramTag == ParameterTags.recursion_info)
                {
                    // recursion_info holds recursion_type and fixed_week_days as children; other
                    // children are ignored, though their names must still parse as ParameterTags.
                    var xPathrecursion = xPathAct.Clone();
                    xPathrecursion.MoveToFirstChild();

                    do
                    {
                        var paramTagRecursion = GetParameterTag(xPathrecursion.Name);

                        if (paramTagRecursion == ParameterTags.recursion_type)
                            retValue.RecursionType = xPathrecursion.Value;
                        else if (paramTagRecursion == ParameterTags.fixed_week_days)
                            retValue.FixedWeekDays = xPathrecursion.Value;

                    } while (xPathrecursion.MoveToNext());
                }

            } while (xPathAct.MoveToNext());

            return retValue;
        }

        /// <summary>
        /// Returns the shared UniqueIdentifierHelper instance on every access.
        /// </summary>
        private static UniqueIdentifierHelper UidHelper
        {
            get
            {
                return UniqueIdentifierHelper.GetInstance();
            }
        }
        /// <summary>
        /// Applies the collected values onto parameters looked up in ParameterManager, after
        /// CheckParameters has refreshed it. Ids with no matching parameter are skipped. The first
        /// matching interface decides the branch, so range-valued types are checked before
        /// single-valued ones and the scheduler before the boolean case.
        /// </summary>
        private static void UpdateCurrentValues(Dictionary<int, ItemLoaded> retrievedValues)
        {
            var parametersManager = ParameterManager.GetInstance();

            // Reload and refresh CPU parameters
            parametersManager.CheckParameters(checkForNegativeStructure: true);

            // Update current values for each param
            foreach (var retValue in retrievedValues)
            {
                // The cast yields null when the found object does not implement IParameter, and
                // such entries are skipped as well.
                var cpu = parametersManager.GetParameter(retValue.Key) as IParameter;

                if (cpu == null)
                    continue;
                // Range of int
                if (cpu is IParameterRangeValued<int>)
                {
                    var castedParam = cpu as IParameterRangeValued<int>;

                    if (retValue.Value.CurrentValue != null)
                    {
                        // When both the parameter and the saved item use seconds, the stored
                        // number is divided by 60 with integer division, except for
                        // refresh_timeout which keeps its seconds. Example: 150 becomes 2;
                        // Convert.ToInt32 rounds first, so 150.6 becomes 151 and then 2.
                        if (castedParam.MeasureUnit == MeasureUnits.Seconds && !String.IsNullOrEmpty(retValue.Value.MeasureUnit) && retValue.Value.MeasureUnit.Equals("seconds"))
                        {
                            if (castedParam.ParameterSystemName != "refresh_timeout")
                            {
                                castedParam.CurrentValue = Convert.ToInt32(retValue.Value.CurrentValue) / 60;
                            }
                            else
                            {
                                castedParam.CurrentValue = Convert.ToInt32(retValue.Value.CurrentValue);
                            }
                        }
                        else
                        {
                            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5
                            // becomes 4.
                            castedParam.CurrentValue = Convert.ToInt32(retValue.Value.CurrentValue);
                        }
                    }
                }
                else if (cpu is IParameterRangeValued<double>)
                {
                    var castedParam = cpu as IParameterRangeValued<double>;

                    if (retValue.Value.CurrentValue != null)
                        castedParam.CurrentValue = retValue.Value.CurrentValue.Value;
                }
                // Single int or measure unit
                else if (cpu is IParameterSingleValued<Int32>)
                {
                    var castedParam = cpu as IParameterSingleValued<Int32>;

                    if (retValue.Value.CurrentValue != null)
                        castedParam.CurrentValue = Convert.ToInt32(retValue.Value.CurrentValue);
                }
                else if (cpu is IParameterSingleValued<Double>)
                {
                    var castedParam = cpu as IParameterSingleValued<Double>;

                    // This branch also goes through Convert.ToInt32, so a saved 2.7 is stored as
                    // 3.0.
                    if (retValue.Value.CurrentValue != null)
                        castedParam.CurrentValue = Convert.ToInt32(retValue.Value.CurrentValue);
                }
                // Programmed time event mask
                else if (cpu is IParameterScheduler)
                {
                    // Scheduler values are not a single number; the loaded activities carry the
                    // data.
                    UpdateActivities(cpu as IParameterScheduler, retValue.Value);
                }
                // Boolean value
                else if (cpu is IParameterSingleValued<Boolean>)
                {
                    var castedParam = cpu as IParameterSingleValued<Boolean>;

                    // Convert.ToBoolean on a double gives false only for 0 and true for any other
                    // value.
                    if (retValue.Value.CurrentValue != null)
                        castedParam.CurrentValue = Convert.ToBoolean(retValue.Value.CurrentValue.Value);
                }
            }
        }

        /// <summary>
        /// Writes a begin or end value into the activity's Raise option when raise is true,
        /// otherwise into Fall. With isNoTiltRollerblindWindow the number is first decoded by
        /// MovementAndTiltHelper.GetPositionFromWord and only its Movement part is stored.
        /// </summary>
        private static void UpdateActivityEventValue(Function fx, OptionCalendarActivityV2 edgeActivity, Double toBeSet, Boolean raise, Boolean isNoTiltRollerblindWindow)
        {
            if (isNoTiltRollerblindWindow)
            {
                var opt = edgeActivity.Raise;

                if (!raise)
                    opt = edgeActivity.Fall;

                var position = MovementAndTiltHelper.GetPositionFromWord(toBeSet);

                opt.CurrentValue = position.Movement;
            }
            else
            {
                var opt = edgeActivity.Raise;

                if (!raise)
                    opt = edgeActivity.Fall;

                opt.CurrentValue = toBeSet;
            }
        }

        /// <summary>
        /// Replays each saved activity change in document order onto the scheduler's Activities:
        /// added builds a new OptionCalendarActivityV2, modified rewrites the activity with the
        /// same ActivityId, and removed deletes it. Actions with any other text are ignored.
        /// </summary>
        private static void UpdateActivities(IParameterScheduler cpu, ItemLoaded param)
        {
            // This cast result is only dereferenced in the modified branch.
            var fxAbs = cpu as FunctionItemValuedCalendarV2;

            foreach (var loadedActivity in param.Activities)
            {
                if (loadedActivity.Action == "added")
                {
                    // code here is for backward compatibility
                    DateTime beginDateTime, endDateTime;
                    // Start and end come from the current year's month and day plus seconds:
                    // StartTime 28800 with Duration 5400 gives 08:00 to 09:30. Only the time of
                    // day is kept, so an end past midnight wraps, e.g. 82800 plus 7200 ends at
                    // 01:00.
                    beginDateTime = new DateTime(DateTime.Now.Year, loadedActivity.BeginDate.Month, loadedActivity.BeginDate.Day).AddSeconds(loadedActivity.StartTime);
                    endDateTime = beginDateTime.AddSeconds(loadedActivity.Duration);

                    var newAct = new OptionCalendarActivityV2(cpu as IElement);
                    // The stored display name is decoded by the FromBase64String extension.
                    newAct.ActivityName = loadedActivity.DisplayName.FromBase64String(true);
                    newAct.StartTime = new TimeSpan(beginDateTime.Hour, beginDateTime.Minute, beginDateTime.Second);
                    newAct.EndTime = new TimeSpan(endDateTime.Hour, endDateTime.Minute, endDateTime.Second);

                    var fn = cpu.Provider as Function;
                    // For this part number the start is moved to the computed end time, and the
                    // weekday mask below is shifted to match when that end falls on the next day.
                    if (fn.PartNumber == "FN__CarHeating001")
                    {
                        newAct.StartTime = new TimeSpan(endDateTime.Hour, endDateTime.Minute, endDateTime.Second);
                    }

                    // These part numbers set Raise and Fall through UpdateActivityEventValue; the
                    // last two also decode the value as a position word.
                    if (fn.PartNumber == "FN__Rollerblind001" || fn.PartNumber == "FN__Rollerblind002" || fn.PartNumber == "FN__WindowControl001")
                    {
                        UpdateActivityEventValue(fn, newAct, loadedActivity.BeginValue, true, fn.PartNumber == "FN__Rollerblind002" || fn.PartNumber == "FN__WindowControl001");
                        UpdateActivityEventValue(fn, newAct, loadedActivity.EndValue, false, fn.PartNumber == "FN__Rollerblind002" || fn.PartNumber == "FN__WindowControl001");
                    }
                    else
                    {
                        newAct.Raise.CurrentValue = loadedActivity.BeginValue;
                        newAct.Fall.CurrentValue = loadedActivity.EndValue;
                    }

                    // ThroughEnable may still hold the -1 default if the document had neither
                    // through_enable nor through_disable.
                    newAct.Steady.CurrentValue = loadedActivity.ThroughEnable;
                    newAct.StartMonth = loadedActivity.BeginDate.Month;
                    newAct.StartDay = loadedActivity.BeginDate.Day;
                    newAct.EndMonth = loadedActivity.EndDate.Month;
                    newAct.EndDay = loadedActivity.EndDate.Day;
                    // Car heating uses GetWeekDaysCarHeating, which shifts the day mask when the
                    // activity runs past midnight.
                    newAct.WeekDaysNum = fn.PartNumber == "FN__CarHeating001" ? GetWeekDaysCarHeating(loadedActivity) : GetWeekDays(loadedActivity.FixedWeekDays);

                    cpu.Activities.Add(newAct);
                }
                else if (loadedActivity.Action == "modified")
                {
                    // code here is for backward compatibility
                    DateTime beginDateTime, endDateTime;
                    beginDateTime = new DateTime(DateTime.Now.Year, loadedActivity.BeginDate.Month, loadedActivity.BeginDate.Day).AddSeconds(loadedActivity.StartTime);
                    endDateTime = beginDateTime.AddSeconds(loadedActivity.Duration);

                    // SingleOrDefault throws if several activities share the id.
                    var modifiedAct = cpu.Activities.SingleOrDefault(a => a.Id == loadedActivity.ActivityId);
                    modifiedAct.ActivityName = loadedActivity.DisplayName.FromBase64String(true);
                    modifiedAct.StartTime = new TimeSpan(beginDateTime.Hour, beginDateTime.Minute, beginDateTime.Second);
                    modifiedAct.EndTime = new TimeSpan(endDateTime.Hour, endDateTime.Minute, endDateTime.Second);

                    // Here the start-to-end swap is driven by the calendar's CarHeatingCalendar
                    // flag, while the added branch checks the part number.
                    if (fxAbs.CarHeatingCalendar.CurrentValue)
                    {
                        modifiedAct.StartTime = new TimeSpan(endDateTime.Hour, endDateTime.Minute, endDateTime.Second);
                    }

                    var fn = cpu.Provider as Function;
                    if (fn.PartNumber == "FN__Rollerblind001" || fn.PartNumber == "FN__Rollerblind002" || fn.PartNumber == "FN__WindowControl001")
                    {
                        UpdateActivityEventValue(fn, modifiedAct, loadedActivity.BeginValue, true, fn.PartNumber == "FN__Rollerblind002" || fn.PartNumber == "FN__WindowControl001");
                        UpdateActivityEventValue(fn, modifiedAct, loadedActivity.EndValue, false, fn.PartNumber == "FN__Rollerblind002" || fn.PartNumber == "FN__WindowControl001");
                    }
                    else
                    {
                        modifiedAct.Raise.CurrentValue = loadedActivity.BeginValue;
                        modifiedAct.Fall.CurrentValue = loadedActivity.EndValue;
                    }

                    modifiedAct.Steady.CurrentValue = loadedActivity.ThroughEnable;
                    // With LevelCalendar set, Steady is forced to 1 whatever value was loaded.
                    if (fxAbs.LevelCalendar.CurrentValue)
                    {
                        modifiedAct.Steady.CurrentValue = 1;
                    }
                    modifiedAct.StartMonth = loadedActivity.BeginDate.Month;
                    modifiedAct.StartDay = loadedActivity.BeginDate.Day;
                    modifiedAct.EndMonth = loadedActivity.EndDate.Month;
                    modifiedAct.EndDay = loadedActivity.EndDate.Day;
                    modifiedAct.WeekDaysNum = fn.PartNumber == "FN__CarHeating001" ? GetWeekDaysCarHeating(loadedActivity) : GetWeekDays(loadedActivity.FixedWeekDays);
                }
                else if (loadedActivity.Action == "removed")
                {
                    // Matching is by Id against the saved ActivityId.
                    var removedAct = cpu.Activities.SingleOrDefault(a => a.Id == loadedActivity.ActivityId);
                    cpu.Activities.Remove(removedAct);
                }
            }
        }

        /// <summary>
        /// Builds a day mask by OR-ing the WeekDays flag of every keyword found as a case-sensitive
        /// substring; keywords combine, and text with none of them gives 0. A null string throws
        /// NullReferenceException at the first Contains.
        /// </summary>
        private static System.Int32 GetWeekDays(String weekDays)
        {
            Int32 retValue = 0;

            if (weekDays.Contains("sunday"))
                retValue |= (Int32)WeekDays.Sunday;

            if (weekDays.Contains("monday"))
                retValue |= (Int32)WeekDays.Monday;

            if (weekDays.Contains("tuesday"))
                retValue |= (Int32)WeekDays.Tuesday;

            if (weekDays.Contains("wednesday"))
                retValue |= (Int32)WeekDays.Wednesday;

            if (weekDays.Contains("thursday"))
                retValue |= (Int32)WeekDays.Thursday;

            if (weekDays.Contains("friday"))
                retValue |= (Int32)WeekDays.Friday;

            // Group keywords add their WeekDays flag on top of any single days already set.
            if (weekDays.Contains("workdays"))
                retValue |= (Int32)WeekDays.WorkingDays;

            if (weekDays.Contains("saturday"))
                retValue |= (Int32)WeekDays.Saturday;

            if (weekDays.Contains("weekendDays"))
                retValue |= (Int32)WeekDays.Weekend;

            if (weekDays.Contains("every_day"))
                retValue |= (Int32)WeekDays.Everyday;

            return retValue;
        }
        /// <summary>
        /// When StartTime plus Duration reaches 86400 seconds, one full day, each of the seven low
        /// bits of the mask moves up one place and bit 64 wraps to bit 1; e.g. 65 (1 and 64)
        /// becomes 3 (2 and 1). Bits above 64 are not carried over in that case. Otherwise the
        /// plain GetWeekDays mask is returned.
        /// </summary>
        private static System.Int32 GetWeekDaysCarHeating(ItemLoaded.ItemLoadedActivity loadedActivity)
        {
            if (loadedActivity.StartTime + loadedActivity.Duration >= 86400)
            {
                Int32 weekday1 = GetWeekDays(loadedActivity.FixedWeekDays);
                Int32 weekday2 = 0;
                if ((weekday1 & 1) == 1) weekday2 |= 2;
                if ((weekday1 & 2) == 2) weekday2 |= 4;
                if ((weekday1 & 4) == 4) weekday2 |= 8;
                if ((weekday1 & 8) == 8) weekday2 |= 16;
                if ((weekday1 & 16) == 16) weekday2 |= 32;
                if ((weekday1 & 32) == 32) weekday2 |= 64;
                if ((weekday1 & 64) == 64) weekday2 |= 1;

                return weekday2;
            }

            return GetWeekDays(loadedActivity.FixedWeekDays);
        }

        // Aux
        private static ParameterTags GetParameterTag(String tagContent, String prefix = "")
        {
            // Matches the name to a ParameterTags member ignoring case; a name with no such member
            // makes Enum.Parse throw ArgumentException.
            return (ParameterTags)Enum.Parse(typeof(ParameterTags), tagContent, true);
        }
    }
}
