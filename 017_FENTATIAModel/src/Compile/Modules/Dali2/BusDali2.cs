/*
 * Prepares one DALI-2 subnet, found by the bus's SubId, for compiling. It marks the subnet as
 * referenced and copies the subnet's SIN into every group, device, gear and instance record below
 * it. It then sets each child module's used status from whether that module has used signals.
 * Nothing happens when SubId does not resolve to an INetDali2.
 */
namespace FENTATIA.Model.Compile.Modules.Dali2;
using ObjectModel.OptionModels.Modules.Dali2;
using ObjectModel.OptionModels.Signals.Global.Dali2;
using Core.Groups;
using Core.Modules;
using Core.Modules.Net;
using Core.Signals;
using System.Linq;
using FENTATIA.Assets;

public class BusDali2 : BusBase
{
    public BusDali2(int submasterId)
        : base(submasterId) { }

    protected override void OnReset() { }

    protected override void OnCompileStart()
    {
        if(Project.GetElement(SubId) is not INetDali2 subnet) {
            return;
        }
        BusHelper.GetModuleUsedSignals(subnet);
        subnet.SetUsedStatus(UsedStatus.GotFunctionalReference);

        // Group signals only get the SIN in their GwSin value, while the per-module loop below
        // also updates the underlying records.
        foreach (var g in subnet.GroupList)
        {
            foreach (var si in g.Value.SignalList)
            {
                var aitem = si.Value.GetSignalAdvanceProperty() as Dali2GearGrp;
                if (aitem is not null)
                {
                    aitem.GwSin.Value = subnet.GetSinInt();
                }
            }
        }
        // Child modules are those whose parent has the subnet's UId, with the subnet itself left
        // out.
        var lstSignals = Project.GetAllModules()
            .Where(o => (o.ParentMod is not null) && o.ParentMod.UId == subnet.UId && o.UId != subnet.UId).ToList();

        foreach (var module in lstSignals)
        {
            if(module.GetGlobalProperty() is Dali2Device mdev) {
                mdev.Device.Record.GwSin = subnet.GetSinInt();
            }

            foreach (var si in module.SignalList)
            {
                var aitem = si.Value.GetSignalAdvanceProperty() as Dali2GearSig;
                if (aitem is not null)
                {
                    aitem.GwSin.Value = subnet.GetSinInt();
                    aitem.Gear.Record.GwSin = subnet.GetSinInt();
                    // DaliSa is copied from the record after the SIN is set, so the signal mirrors
                    // the record's value. The continue skips the Dali2Instance cast for a gear
                    // signal.
                    aitem.DaliSa.Value = aitem.Gear.Record.DaliSa;
                    continue;
                }

                var bitem = si.Value.GetSignalAdvanceProperty() as Dali2Instance;
                if (bitem is not null)
                {
                    bitem.GwSin.Value = subnet.GetSinInt();
                    bitem.Instance.Record.GwSin = subnet.GetSinInt();
                    bitem.DaliSa.Value = bitem.Instance.Record.DaliSa;
                    continue;
                }
            }

            // A module with no used signals is set to None, so any status it had before is
            // replaced.
            if (BusHelper.GetModuleUsedSignals(module).Any())
            {
                module.SetUsedStatus(UsedStatus.GotFunctionalReference);
            }
            else
            {
                module.SetUsedStatus(UsedStatus.None);
            }
        }
    }
}
