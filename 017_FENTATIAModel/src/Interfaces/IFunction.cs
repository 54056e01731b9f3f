/*
 * A signal provider that also holds function items and additional states, each keyed by string. It
 * also has a state option and a state-label generator.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Interfaces {
    public interface IFunction : ISignalProvider {
        IDictionary<string, Core.FunctionItem> FunctionItems { get; }
        OptionFunctionState StateOption { get; }
        FunctionSignalStateLabelGenerator StateLabel { get; }

        IDictionary<string, IAdditionalState> AdditionalStates { get; }
    }
}
