
/*
 * Adds no state of its own. ParseLiveInfo only forwards to the base function's parsing, and the
 * calendar and comparator signal infos both derive from it.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction
{
    public class LiveSignalInfo_IntervalManager : LiveSignalInfo_BaseFunction
    {
        

        public LiveSignalInfo_IntervalManager(LiveSignalData intervalManager) : base(intervalManager)
        {

        }

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }
    }
}
