using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    /// <summary>
    /// A light function adds nothing beyond the PIR/lux state.
    /// </summary>
    public class LiveSignalInfo_LightFunction : LiveSignalInfo_PirLuxFunction
    {
        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_LightFunction"/>.
        /// </summary>
        /// <param name="lightFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_LightFunction(LiveSignalData lightFunctionData) : base(lightFunctionData) { }
        #endregion

        #region METHODS
        /// <summary>
        /// This override only calls the base parse.
        /// </summary>
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }
        #endregion
    }
}
