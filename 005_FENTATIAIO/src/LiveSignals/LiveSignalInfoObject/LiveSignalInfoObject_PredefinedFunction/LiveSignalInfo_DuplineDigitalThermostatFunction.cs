/*
 * Live info for a Dupline digital thermostat function with no extra fields. The ParseLiveInfo
 * override only defers to the predefined-function base, so every exposed value is produced there.
 */
namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_DuplineDigitalThermostatFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_DuplineDigitalThermostatFunction(LiveSignalData digitalThermostatData) : base(digitalThermostatData)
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
