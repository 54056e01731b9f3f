using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Requests
{
    /// <summary>
    /// A request about one signal. The signal that executes it writes its own id in
    /// (<see cref="SetSignalId"/>) before passing it to the module that provides it, so the module
    /// knows which of its inputs the request is about.
    /// </summary>
    public abstract class SignalRequest : IRequest
    {
        /// <summary>
        /// The id of the signal the request is about; null until a signal has taken it.
        /// </summary>
        public int? SignalId { get; private set; }

        public void SetSignalId(int signalId)
        {
            SignalId = signalId;
        }

        /// <summary>
        /// Requests without parameters accept none: any given parameter is an error.
        /// </summary>
        public virtual void SetupParameters(string[] parameters)
        {
            if (parameters != null && parameters.Length > 0)
                throw new System.ArgumentException(GetType().Name + " takes no parameters", nameof(parameters));
        }
    }

    /// <summary>
    /// Resets a counter of a Smart-Dupline module. Signals forward it only while they work as a
    /// counter.
    /// </summary>
    public class DuplineResetCounterRawPacketsRequest : SignalRequest
    {
    }

    /// <summary>
    /// Resets a counter of a first-generation wireless (WiDup) module.
    /// </summary>
    public class WiDupResetCounterRawPacketRequest : SignalRequest
    {
    }

    /// <summary>
    /// Resets a counter of a smart wireless (WiDup V2) module.
    /// </summary>
    public class WiDupResetCounterSmartRawPacketRequest : SignalRequest
    {
    }
}
