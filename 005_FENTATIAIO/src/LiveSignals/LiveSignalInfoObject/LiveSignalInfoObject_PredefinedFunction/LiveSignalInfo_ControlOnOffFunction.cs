/*
 * Live info for an on/off control function. It declares no properties of its own, and its
 * ParseLiveInfo override only forwards to the predefined-function base, so every value it exposes
 * comes from that base class.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_ControlOnOffFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_ControlOnOffFunction(LiveSignalData controlOnOffFunctionData) : base(controlOnOffFunctionData)
        {
        }

        #endregion Constructors

        #region Properties



        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }

        #endregion Info Parsing
    }
}
