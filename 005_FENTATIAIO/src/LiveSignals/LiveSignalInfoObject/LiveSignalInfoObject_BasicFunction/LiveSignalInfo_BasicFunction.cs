
/*
 * Adds no state to the base function type. ParseLiveInfo only forwards to the inherited parsing.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction
{
    public class LiveSignalInfo_BasicFunction : LiveSignalInfo_BaseFunction
    {
        public LiveSignalInfo_BasicFunction(LiveSignalData basicFunctionData) : base(basicFunctionData)
        {
        }

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }
    }
}
