/*
 * Live info for the group light command function. It declares no properties of its own, and its
 * ParseLiveInfo override only runs the base parsing, so every value comes from the
 * predefined-function class.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_GroupLightCommandFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_GroupLightCommandFunction(LiveSignalData comWindowControl) : base(comWindowControl)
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
