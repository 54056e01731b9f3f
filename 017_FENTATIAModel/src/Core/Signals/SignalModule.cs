/*
 * A concrete signal fixed to the Signal__Module family. The constructor only forwards provider,
 * counter, id and temp to Signal, which supplies all the behaviour.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;

namespace FENTATIA.Model.Core.Signals
{
    /// <summary>
    /// Represent a signal in the project
    /// </summary>
    internal class SignalModule : Signal, ISignalModule
    {
        public SignalModule(ISignalProvider provider, int counter, int? id, bool? temp)
            : base(ElementFamilies.Signal__Module, provider, counter, id, temp)
        {

        }
    }
}
