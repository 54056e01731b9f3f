/*
 * Runs project-wide DALI-2 checks by counting the signals on modules under every DALI-2 network
 * and warning when the total passes 500. It reports errors when DALI-2 networks coexist with an
 * RS485COM1MASTER module or with a Modbus RTU port set to 1. It only logs, and no module or signal
 * is changed.
 */
namespace FENTATIA.Model.Compile.Modules.Dali2;

using System.Linq;

using Common;
using Core.Modules;
using ObjectModel.OptionModels.Modules.Dali2;
using ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.Model.Core;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

public static class CompileDali2
{
    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
    private static WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

    public static void Compile()
    {
        int totalSignals = 0;
        foreach (var sub in Project.GetAllNetworks())
        {
            if (sub.NetFamily == NetworkFamilies.Dali2)
            {
                // Takes the modules whose parent is this network, leaving out the network itself.
                foreach (var item in Project.GetAllModules().Where(o => o.ParentMod is not null && o.ParentMod.UId == sub.UId && o.UId != sub.UId).ToList())
                {
                    foreach (var si in item.SignalList)
                    {
                        // Instance, gear and gear-group signals count only when SigLinked is set.
                        Dali2Instance aitemA = si.Value.GetSignalAdvanceProperty() as Dali2Instance;
                        if (aitemA is not null)
                        {
                            if (aitemA.SigLinked.Value) {
                                ++totalSignals;
                            }
                            continue;
                        }

                        Dali2GearSig aitemB = si.Value.GetSignalAdvanceProperty() as Dali2GearSig;
                        if (aitemB is not null)
                        {
                            if (aitemB.SigLinked.Value) {
                                ++totalSignals;
                            }
                            continue;
                        }

                        Dali2GearGrp aitemC = si.Value.GetSignalAdvanceProperty() as Dali2GearGrp;
                        // A null cast here means some other signal type, which reaches the
                        // increment unconditionally.
                        if (aitemC is not null && !aitemC.SigLinked.Value) {
                            continue;
                        }
                        ++totalSignals;
                    }
                }
            }
        }

        if (totalSignals > 500) {
            // Example: 510 counted signals give the warning text followed by "(510 out of 500)".
            LogHelper.LogWarning(Keys.Compile.Dali2Warnings.TooManySignals + " (" + totalSignals + " out of " + 500 + ")");
        }

        var dali2Count = Project.GetAllModules().Where(o => o.GetPartNumber() == "RS485COM1MASTER").ToList();
        var meterGewCount = Project.GetAllNetworks().Where(o => o.NetFamily == NetworkFamilies.Dali2).ToList();

        // A single RS485COM1MASTER module together with a single DALI-2 network is enough to raise
        // this error.
        if (dali2Count.Count() > 0 && meterGewCount.Count() > 0)
        {
            LogHelper.LogError(Keys.Compile.Dali2Warnings.ComConflictMeterRtu.Localize());
        }

        if (WorkSpace.GetModbusSettings().RtuPort == 1 && meterGewCount.Count() > 0)
        {
            LogHelper.LogError(Keys.Compile.Dali2Warnings.ComConflictModbusGateway.Localize());
        }
    }
}
