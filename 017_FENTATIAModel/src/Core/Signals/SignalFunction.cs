/*
 * A concrete signal whose family is fixed to Signal__Function; all its behaviour comes from
 * Signal.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Signals
{
    internal class SignalFunction : Signal , ISignalFunction
    {
        public SignalFunction(ISignalProvider provider, int counter, int? id, bool temp)
            : base(ElementFamilies.Signal__Function, provider, counter, id, temp)
        {

        }
    }
}
