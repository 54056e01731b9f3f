/*
 * Live info for the Dupline roller-blinds function. It declares no properties, and ParseLiveInfo
 * simply forwards to the predefined-function base, which supplies all of its state.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_DuplineRollerblindsFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_DuplineRollerblindsFunction(LiveSignalData comRollerblinds) : base(comRollerblinds)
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
