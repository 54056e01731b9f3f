/*
 * Writes a semicolon-separated table of the module signals consumed by every function that an
 * unfiltered FunctionsSearchCriteria returns. The loops go from function to FunctionItemSignal
 * entries to their consumed signals. Only ModuleSignal values whose provider is a Module are kept,
 * with one row printed per such signal between begin and end markers.
 */
using System;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetFunctionSignal : BaseShellCommand
    {
        public GetFunctionSignal(string cmdParamsStr = null) : base(cmdParamsStr)
        {
        }

        public override string HelpString()
        {
            return "getfunctionsignal(): list all fx with signals steps and used signals";
        }

        protected override void OnExecute()
        {
            NotifyProgress("----------- Begin GetFunctionSignal -----------");

            // The header has twelve columns, matching the twelve placeholders of each data row
            // below.
            NotifyProgress("{0}; {1}; {2}; {3}; {4}; {5}; {6}; {7}; {8}; {9}; {10}; {11};",  "Fx Part Number", "Fx UId", "Fx Name", "Fx Step", "Signal UId", "Signal Name", "Signal Dup Ch", "Module UId", "Moduel Sin", "Module Name", "Module Address", "Module Network");

            var searchCriteria = new FunctionsSearchCriteria { };
            foreach (var fx in CurrentInstallation.GetElement(searchCriteria).OfType<Core.Function>())
            {
                var fxUid = fx.UId;
                var fxName = fx.Name;
                foreach (var key in fx.FunctionItems.Keys)
                {
                    // Function items of other kinds give null here and are skipped, so a function
                    // with no signal items produces no rows.
                    var fnItem = fx.FunctionItems[key] as FunctionItemSignal;
                    if (fnItem == null)
                    {
                        continue;
                    }
                    var fxStep = fnItem.Name;
                    var cs = fnItem.ConsumedSignals();

                    foreach (var value in cs)
                    {
                        // Consumed signals that are not ModuleSignal are dropped without any
                        // message, and so are, further down, signals whose provider is not a
                        // Module.
                        var consumedModuleSignal = value.GetConsumedSignal() as ModuleSignal;

                        if (consumedModuleSignal == null)
                        {
                            continue;
                        }
                        var consumedSignalReferenceUId = consumedModuleSignal.UId;
                        var consumedSignalReferenceName = consumedModuleSignal.Name;

                        if (consumedModuleSignal.Provider is Module consumeFromModule)
                        {
                            var consumeFromModuleUId = consumeFromModule.UId;
                            var consumeFromModuleName = consumeFromModule.Name;

                            // The network is resolved per module, and the last column shows the
                            // OwnedNetwork of that network's SubMaster.
                            var consumeFromModuleNetwork = CurrentInstallation.NetRepos.GetNetwork(consumeFromModule);
                            // Semicolons inside names are replaced by spaces, so a name such as
                            // "A;B" prints as "A B" and cannot shift the columns. The
                            // duplicate-channel and module-address columns are filled with "--".
                            NotifyProgress("{0}; {1}; {2}; {3}; {4}; {5}; {6}; {7}; {8}; {9}; {10}; {11};",
                           fx.PartNumber, fxUid, fxName.Replace(";", " "), fxStep.Replace(";", " "), consumedSignalReferenceUId, consumedSignalReferenceName.Replace(";", " "), "--", consumeFromModuleUId, consumeFromModule.FormattedSin, consumeFromModuleName.Replace(";", " "), "--", consumeFromModuleNetwork.SubMaster.OwnedNetwork);
                        }
                    }
                }
            }
            NotifyProgress("----------- End GetFunctionSignal -----------");
        }
    }
}
