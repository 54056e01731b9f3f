using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    /// <summary>
    /// A dimmer function adds nothing beyond the PIR/lux state.
    /// </summary>
    public class LiveSignalInfo_DimmerFunction : LiveSignalInfo_PirLuxFunction
    {
        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_DimmerFunction"/>.
        /// </summary>
        /// <param name="lightFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_DimmerFunction(LiveSignalData lightFunctionData) : base(lightFunctionData) { }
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
