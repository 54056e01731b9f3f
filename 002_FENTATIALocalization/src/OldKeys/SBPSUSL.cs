/*
 * Key constants for Model.SBPSUSL: twenty-two Key fields, each created from a literal equal to its
 * name, followed by AllKeys. Model.SBPSUSCNT reuses this class's TriggerLocalCalibration instance
 * instead of making its own.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static partial class Model
    {
        public static class SBPSUSL
        {
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                /// <summary>
                /// Converting a literal always allocates a new Key, so Lane here and SBPSUSCNT.Lane
                /// are different objects even though both come from "Lane".
                /// </summary>
                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            public static readonly Key Mode = "Mode";
            public static readonly Key Lane = "Lane";
            public static readonly Key Line = "Line";
            public static readonly Key Position = "Position";
            public static readonly Key Filter = "Filter";
            public static readonly Key OccupiedColorCategory = "OccupiedColorCategory";
            public static readonly Key VacantColorCategory = "VacantColorCategory";
            public static readonly Key EnableLocalCalibration = "EnableLocalCalibration";
            /// <summary>
            /// SBPSUSCNT reads this field in its own initializer, so renaming or removing it stops
            /// that class from compiling.
            /// </summary>
            public static readonly Key TriggerLocalCalibration = "TriggerLocalCalibration";
            public static readonly Key VacantDistance = "VacantDistance";
            public static readonly Key OccupiedThreshold = "OccupiedThreshold";
            public static readonly Key MaskWindow = "MaskWindow";
            public static readonly Key MaxDistance = "MaxDistance";
            public static readonly Key LockedVacant = "LockedVacant";
            public static readonly Key EchoMasks = "EchoMasks";
            public static readonly Key LockedOccupied = "LockedOccupied";
            public static readonly Key BayWidth = "BayWidth";
            public static readonly Key BayLenght = "BayLenght";
            public static readonly Key MainPeak = "MainPeak";
            public static readonly Key CalLimit = "CalLimit";
            public static readonly Key PeaksZone = "PeaksZone";
            public static readonly Key PeaksLimit = "PeaksLimit";
            /// <summary>
            /// Placed after all twenty-two keys, so each is assigned before AllKey is constructed.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
