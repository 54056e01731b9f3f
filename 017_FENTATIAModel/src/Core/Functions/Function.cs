/*
 * Provides the concrete IFunction: a signal provider in the Function family that holds its local
 * signal groups and its live state, text and command.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.Model.Core.Functions;

internal class Function : Signals.SignalProvider, IFunction
{

    public static Function GetInstance(string pn, int? id, bool temp = false)
    {
        return new Function(id, temp);
    }

    public Function(int? id, bool temp)
        : base(id, new bool?(temp))
    {
        Family = ElementFamilies.Function;
        FunctionLocalGroupSignals = new Dictionary<string, LocalGroupSignals>();
    }


    public IDictionary<string, LocalGroupSignals> FunctionLocalGroupSignals { get; set; }

    protected override string OnGetFamilyIndex()
    {
        // With no prefix set the index is an empty string; otherwise the prefix is joined to
        // FamilyIndex, so prefix "F" and index 3 give "F3".
        var prefix = Element.WorkSpace.GetIdeSettings().PrefixFun;
        return string.IsNullOrEmpty(prefix) ? string.Empty : prefix + FamilyIndex;
    }
    public int LiveState { get; set; }
    public string LiveStateTxt { get; set; }
    public BaseAction LiveCmd { get; set; }
}
