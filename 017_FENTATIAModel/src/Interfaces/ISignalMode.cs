/*
 * A signal modality with a name and a tag form of its mode.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    public interface ISignalMode {
        SignalModalities Mode { get; }
        string Name { get; }
        string GetModeAsTag();
    }
}
