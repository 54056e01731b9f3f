using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    /// <summary>
    /// A playback function parses exactly like a sequence function and adds no state of its own.
    /// </summary>
    public class LiveSignalInfo_PlaybackFunction : LiveSignalInfo_SequenceFunction
    {
        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_PlaybackFunction"/>.
        /// </summary>
        /// <param name="playbackFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_PlaybackFunction(LiveSignalData playbackFunctionData) : base(playbackFunctionData) { }
        #endregion

        #region METHODS

        /// <summary>
        /// This override adds no behaviour and only calls the base parse.
        /// </summary>
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }
        #endregion
    }
}
