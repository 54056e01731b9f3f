/*
 * Live info for a multigate function built on LiveSignalInfo_PirLuxFunction. It adds no fields,
 * and its parse override only forwards to that base class's parsing.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_MultigateFunction : LiveSignalInfo_PirLuxFunction
    {
        #region Constructors

        public LiveSignalInfo_MultigateFunction(LiveSignalData multigateFunction) : base(multigateFunction)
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
