/*
 * Element that holds signals and groups in string-keyed sorted dictionaries, plus a get-only
 * GroupListFull sequence and a rebuild method that takes a nullable flag.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Groups;

namespace FENTATIA.Model.Core.Signals
{

    //bh interface to manage Group and signals
    public interface ISignalProvider : IElement
    {
        void ReBuildGroupAndSignals(bool? temp);

        SortedDictionary<string, ISignal> SignalList { get; set; }
        SortedDictionary<string, IGroup> GroupList { get; set; }

        IEnumerable<IGroup> GroupListFull { get; }
    }
}
