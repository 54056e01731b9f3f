/*
 * Live info for the fast display function. It adds nothing to the predefined-function base, and
 * its parse override just forwards to base parsing.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_FastDisplayFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_FastDisplayFunction(LiveSignalData counterFunctionData) : base(counterFunctionData)
        {
        }

        #endregion Constructors

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }

        #endregion Info Parsing
    }
}
