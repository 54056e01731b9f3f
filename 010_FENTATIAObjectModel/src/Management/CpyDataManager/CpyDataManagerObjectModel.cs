/*
 * Gathers one set of configuration records into nine hash sets, one per record kind. The
 * constructor creates each set empty, so callers can add to them straight away. Each set uses its
 * element type's Equals and GetHashCode. For the record types shown here, adding a record whose
 * identity fields match one already present returns false and keeps the earlier object.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    public class CpyDataManagerObjectModel
    {
        public CpyDataManagerObjectModel()
        {
            SensorsList = new HashSet<SensorObject>();
            DisplaysList = new HashSet<DisplayObject>();
            FunctionsList = new HashSet<FunctionObject>();
            GroupsList = new HashSet<GroupObject>();
            BaysList = new HashSet<BayObject>();
            GroupCompositionsList = new HashSet<GroupCompositionObject>();
            KnownErrorsList = new HashSet<KnownErrorObject>();
            TotemsList = new HashSet<TotemObject>();
            ZoneCountersList = new HashSet<ZoneCounterObject>();
        }

        /// <summary>
        /// The public setters let a whole set be swapped out, and a replacement set keeps its own
        /// comparer rather than the default one created here.
        /// </summary>
        public HashSet<SensorObject> SensorsList { get; set; }
        public HashSet<DisplayObject> DisplaysList { get; set; }
        public HashSet<FunctionObject> FunctionsList { get; set; }
        public HashSet<GroupObject> GroupsList { get; set; }
        public HashSet<BayObject> BaysList { get; set; }
        public HashSet<GroupCompositionObject> GroupCompositionsList { get; set; }
        public HashSet<KnownErrorObject> KnownErrorsList { get; set; }
        public HashSet<TotemObject> TotemsList { get; set; }
        public HashSet<ZoneCounterObject> ZoneCountersList { get; set; }
    }
}
