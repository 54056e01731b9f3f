/*
 * Selects function UIds from the installation singleton by consumed module or signal, and by
 * location. GetMatchingMemebers reads every consumed-signal record from the linker manager through
 * a token request. It keeps the consumers that match the module or signal criterion, then narrows
 * or fills the result with functions in LocatedIn. The doFilter flag records whether any criterion
 * applied, so a search with no criteria returns every function.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;

namespace FENTATIA.Model.Installation.StandardCriteria
{
        public class FunctionsSearchCriteria : BaseSearchCriteria
        {
            public FunctionsSearchCriteria()
            {
                AdditionalLocation = new List<ILocation>();
            }

            public ILocation LocatedIn { get; set; }

            public IList<ILocation> AdditionalLocation { get; set; }

            public IModule ConsumesModule { get; set; }

            public ISignal ConsumesSignal { get; set; }

            public ElementFamilies FunctionFamily { get; set; }

            public override IList<int> GetMatchingMemebers()
            {
                var model = Installation.GetInstance();
                var signalLinker = ConsumedSignalsLinkerManager.Instance;
                var doFilter = false;
                // Computed up front but used only when no criterion turns doFilter on.
                var allFunctions = (from IFunction m in Installation.GetInstance().AllFunctions select m.UId).ToList();
                var matchingFunctionsId = new List<int>();

                // ConsumesModule takes precedence: when both it and ConsumesSignal are set, the
                // else-if means the signal is ignored.
                if (ConsumesModule != null)
                {
                    // The consumed-signal list is read from the linker's response; only entries
                    // whose signal the module provides contribute, each giving its consumer's UId.
                    var consumingFunctions = (from ConsumedSignalObject o in (signalLinker.ProcessToken(TokenFactory.GetAllConsumedSignalsLinkerManagerTokenRequest()) as GetAllConsumedSignalsLinkerManagerTokenResponse).ResponseList
                        where model[o.SignalId] is ISignal && ((ISignal)model[o.SignalId]).Provider.UId == ConsumesModule.UId
                        select o.FuntionId).Distinct().ToList();
                    matchingFunctionsId.AddRange(consumingFunctions);
                    // doFilter is set even when no consumer matched, so an empty match stays empty
                    // instead of falling back to all functions.
                    doFilter = true;
                }
                else if (ConsumesSignal != null)
                {
                    // As above, each entry of that signal gives its consumer's UId.
                    var consumingFunctions = (from ConsumedSignalObject o in (signalLinker.ProcessToken(TokenFactory.GetAllConsumedSignalsLinkerManagerTokenRequest()) as GetAllConsumedSignalsLinkerManagerTokenResponse).ResponseList
                        where model[o.SignalId] is ISignal && o.SignalId == ConsumesSignal.UId
                        select o.FuntionId).Distinct().ToList();
                    matchingFunctionsId.AddRange(consumingFunctions);
                    // As with the module branch, an empty match still counts as a filter.
                    doFilter = true;
                }

                if (LocatedIn != null)
                {
                    if (doFilter)
                    {
                        // Intersection with the earlier matches, rebuilt in model.AllFunctions
                        // order. For example, consumers {3, 5} with only function 5 in LocatedIn
                        // give {5}.
                        matchingFunctionsId = (from IFunction m in model.AllFunctions where m.CurrentLocation.UId == LocatedIn.UId && matchingFunctionsId.Contains(m.UId) select m.UId).ToList();
                    }
                    else
                    {
                        // No earlier criterion applied, so the list is still empty and simply
                        // receives every function in LocatedIn.
                        matchingFunctionsId.AddRange((from IFunction m in model.AllFunctions where m.CurrentLocation.UId == LocatedIn.UId select m.UId).ToList().Distinct());
                        doFilter = true;
                    }
                }

                if (!doFilter)
                    return allFunctions;

                return matchingFunctionsId;
            }
        }
}
