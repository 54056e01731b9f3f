/*
 * Key constants for Model.SBPSUSCNT, mostly new Key instances from literals, with one entry shared
 * from Model.SBPSUSL. The shared entry reads another class's static field, so SBPSUSL is
 * initialized first.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static partial class Model
    {
        public static class SBPSUSCNT
        {
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            public static readonly Key Lane = "Lane";
            public static readonly Key Line = "Line";
            public static readonly Key Position = "Position";
            public static readonly Key Filter = "Filter";
            public static readonly Key DetectColorCategory = "DetectColorCategory";
            public static readonly Key NotDetectColorCategory = "NotDetectColorCategory";
            public static readonly Key LockNotDetectStatus = "LockNotDetectStatus";
            public static readonly Key LockDetectStatus = "LockDetectStatus";
            public static readonly Key DpoBit = "DpoBit";
            public static readonly Key EnableLocalCalibration = "EnableLocalCalibration";
            /// <summary>
            /// Typed BaseKey because SBPSUSL.Key and SBPSUSCNT.Key are unrelated types; it holds
            /// the same instance as Model.SBPSUSL.TriggerLocalCalibration. Reading that field runs
            /// SBPSUSL's initializer first, and SBPSUSL reads nothing back, so the value is never
            /// null.
            /// </summary>
            public static readonly BaseKey TriggerLocalCalibration = Model.SBPSUSL.TriggerLocalCalibration;
            public static readonly Key DetectThreshold = "DetectThreshold";
            public static readonly Key VacantDistance = "VacantDistance";
            public static readonly Key RemoteCalibration = "RemoteCalibration";
            public static readonly Key PeakThreshold = "PeakThreshold";
            public static readonly Key SampleAdjustment = "SampleAdjustment";
            public static readonly Key PeaksLimit = "PeaksLimit";
            /// <summary>
            /// Declared last, after the seventeen fields above, including the shared one.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
