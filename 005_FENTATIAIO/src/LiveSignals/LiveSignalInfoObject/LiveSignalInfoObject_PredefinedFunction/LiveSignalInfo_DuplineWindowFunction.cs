/*
 * Live info for the Dupline window function. It declares no properties, and its ParseLiveInfo
 * override only calls the base, so all of its state comes from the predefined-function class.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_DuplineWindowFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_DuplineWindowFunction(LiveSignalData comWindow) : base(comWindow)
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
