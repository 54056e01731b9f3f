/*
 * Validates the project's LoRa setup before compiling and switches off, with a logged reason, each
 * UWPA module or LoRa network that can't take part. It settles a single region, deduplicates
 * network frequencies, keeps the UWPA modules of the most common data rate, resolves DevAddr
 * clashes and caps the accepted nodes at 50. Finally it marks the accepted UWPA modules and the
 * networks as referenced and writes the chosen data rate into each network. The steps run in
 * order, each one narrowing the list of accepted UWPA modules left by the step before.
 */
namespace FENTATIA.Model.Compile.Modules.Lora;
using System.Collections.Generic;
using System.Linq;
using Common;
using Core.Modules;
using ObjectModel.OptionModels.Modules.Lora.UwpA;
using ObjectModel.OptionModels.Modules.Lora.UwpM;

public class BusLora : BusBase
{
    public BusLora(int submasterId)
        : base(submasterId)
    {
    }

    protected override void OnReset() { }

    protected override void OnCompileStart()
    {
        var lorasys = Project.GetAllNetworks().Where(o => o.NetFamily == NetworkFamilies.LoRa).ToList();
        var moduleUwp = Project.GetAllModules().Where(o => o.GetPartNumber() == "UWPA").ToList();
        if (lorasys.Count == 0 && moduleUwp.Count == 0)  // if not any lora module
            return;

        // Each side needs the other: UWPA modules without any LoRa network are set to None with a
        // warning, and so are LoRa networks without UWPA modules. Either case ends the check.
        if (lorasys.Count == 0 && moduleUwp.Count > 0)
        {
            foreach (var node in moduleUwp)
            {
                node.SetUsedStatus(UsedStatus.None);
                LogHelper.LogWarning(FENTATIA.Localization.Keys.Logger.Lora.NoAnyUwpmModules, node);
            }

            return;
        }

        if (lorasys.Count > 0 && moduleUwp.Count == 0)
        {
            foreach (var uwpM in lorasys)
            {
                uwpM.SetUsedStatus(UsedStatus.None);
                LogHelper.LogWarning(FENTATIA.Localization.Keys.Logger.Lora.NoAnyUwpaModules, uwpM);
            }

            return;
        }

        // check if region is compitable
        // region 1 = north america, region 3 = other
        IList<IModule> uwpMNorthAmerica = new List<IModule>();
        IList<IModule> uwpMWorld = new List<IModule>();

        // Networks whose global property is not a UwpM fall into neither list and are ignored by
        // every later step.
        foreach (var uwpM in lorasys)
        {
            if (uwpM.GetGlobalProperty() is UwpM uwpm)
            {
                if (uwpm.Region.Value == UwpA.RegionEnum.NorthAmerica)
                    uwpMNorthAmerica.Add(uwpM);
                else
                    uwpMWorld.Add(uwpM);
            }
        }

        UwpA.RegionEnum region = UwpA.RegionEnum.NorthAmerica;
        IList<IModule> currentUwpMod = uwpMNorthAmerica;
        // North America wins a mixed setup: every other-region network is disabled and dropped, so
        // the North America list stays current.
        if (uwpMNorthAmerica.Count > 0 && uwpMWorld.Count > 0)
        {
            // error UWP-M northamerica with UWP-M others region
            foreach (var uwpM in uwpMWorld)
            {
                uwpM.SetUsedStatus(UsedStatus.None);
                LogHelper.LogError(FENTATIA.Localization.Keys.Logger.Lora.UwpmNorthAmericaRegionCanNotBeUsed, uwpM);
            }

            uwpMWorld.Clear();
        }

        // Region Other is chosen only when no North America network exists.
        if (uwpMNorthAmerica.Count == 0 && uwpMWorld.Count > 0)
        {
            region = UwpA.RegionEnum.Other;
            currentUwpMod = uwpMWorld;
        }

        IList<IModule> uwpAReqValidMods = new List<IModule>();
        // UWPA modules whose region differs from the chosen one are disabled, while those with no
        // UwpA global property are neither kept nor disabled.
        foreach (var uwpA in moduleUwp)
        {
            if (uwpA.GetGlobalProperty() is UwpA uwpa)
            {
                if (uwpa.Region.Value == region)
                {
                    uwpAReqValidMods.Add(uwpA);
                }
                else
                {
                    uwpA.SetUsedStatus(UsedStatus.None);
                    LogHelper.LogError(FENTATIA.Localization.Keys.Logger.Lora.UwpaRegionNotCompatible, uwpA);
                }
            }
        }

        // With no UWPA module left in the region, every current network is disabled as well.
        if (uwpAReqValidMods.Count == 0)
        {
            // all UWP-A by region is not complitble
            // ===> Fail
            foreach (var uwpM in currentUwpMod)
            {
                uwpM.SetUsedStatus(UsedStatus.None);
                LogHelper.LogError(FENTATIA.Localization.Keys.Logger.Lora.NoAnyUwpaCompatibleModules, uwpM);
            }

            return;
        }

        // set frequency if Frequency is duplicated value, all UWP-M must not have duplicate frequency!!!
        IList<int> checkHasFreqset = new List<int>();
        IList<IModule> dupMods = new List<IModule>();
        // The first network with a given frequency keeps it, and later ones with the same value
        // are collected for reassignment.
        foreach (var uwpM in currentUwpMod)
        {
            if (uwpM.GetGlobalProperty() is UwpM uwpm)
            {
                if (!checkHasFreqset.Contains(uwpm.Frequency.Value))
                    checkHasFreqset.Add(uwpm.Frequency.Value);
                else
                {
                    dupMods.Add(uwpM);
                }
            }
        }

        // bruteforce
        if (region == UwpA.RegionEnum.NorthAmerica
            && !checkHasFreqset.Contains(0)
            && !checkHasFreqset.Contains(1)
            && !checkHasFreqset.Contains(2)
            && checkHasFreqset.Count == 0)
            dupMods.Add(uwpMNorthAmerica.ElementAt(0));

        // Each duplicate takes the lowest value from 0 to 6 not yet in use. Example: frequencies
        // 2, 2, 0 move the second network to 1. When 0 to 6 are all taken, the duplicate keeps its
        // value.
        foreach (var uwpM in dupMods)
        {
            for (int i = 0; i < 7; i++)
            {
                if (!checkHasFreqset.Contains(i))
                {
                    if (uwpM.GetGlobalProperty() is UwpM uwpm)
                    {
                        uwpm.Frequency.Value = i;
                        checkHasFreqset.Add(i);
                        break;
                    }
                }
            }
        }

        // check if DataRate is compitable
        IDictionary<int, IList<IModule>> tmpDataRates = new Dictionary<int, IList<IModule>>();
        // Groups the accepted UWPA modules by their DataRate value.
        foreach (var node in uwpAReqValidMods)
        {
            if (node.GetGlobalProperty() is UwpA uwpa)
            {
                if (tmpDataRates.ContainsKey(uwpa.DataRate.Value))
                {
                    tmpDataRates[uwpa.DataRate.Value].Add(node);
                    continue;
                }
                else
                {
                    IList<IModule> l = new List<IModule>();
                    l.Add(node);
                    tmpDataRates.Add(uwpa.DataRate.Value, l);
                    continue;
                }
            }
        }

        int maxDataRate = 0, numMax = 0;
        // The largest group wins, and because the comparison is strict a tie goes to the group met
        // first. Example: rates 3, 3, 5 give maxDataRate 3 and numMax 2.
        foreach (var node in tmpDataRates)
        {
            if (node.Value.Count > numMax)
            {
                maxDataRate = node.Key;
                numMax = node.Value.Count;
            }
        }

        uwpAReqValidMods.Clear();

        // Modules outside the winning group are disabled, and the accepted list becomes the
        // winning group's own list object.
        foreach (var node in tmpDataRates)
        {
            if (node.Key != maxDataRate)
            {
                foreach (var uwpAModule in node.Value)
                {
                    uwpAModule.SetUsedStatus(UsedStatus.None);
                    LogHelper.LogError(FENTATIA.Localization.Keys.Logger.Lora.UwpaDataRatesNotCompatible, uwpAModule);
                }

                continue;
            }
            else
            {
                uwpAReqValidMods = node.Value;                 // finally keep only one datarate group
            }
        }

        // check DevAddr
        // devAddr : ห้ามซ้ำ และ ห้ามเป็น 0 ในการทำงานแบบ i-nod
        IList<int> tmpDevAddr = new List<int>();
        IList<IModule> modNotConf = new List<IModule>();
        IList<IModule> modAttachmentUwp = new List<IModule>();
        // A DevAddr of 0, or one already taken by an earlier module, needs handling: OTAA modules
        // are queued for a new address, and all others are disabled and removed.
        foreach (var node in uwpAReqValidMods)
        {
            if (node.GetGlobalProperty() is UwpA uwpa)
            {
                int tmpNbr = uwpa.DevAddr.Value;
                if (tmpDevAddr.Contains(tmpNbr) || tmpNbr == 0)
                {
                    if (uwpa.JoinType.Value == UwpA.JoinEnum.Otaa)
                    {
                        modAttachmentUwp.Add(node);
                    }
                    else
                    {
                        modNotConf.Add(node);
                    }
                }
                else
                {
                    tmpDevAddr.Add(uwpa.DevAddr.Value);
                }
            }
        }

        foreach (var node in modNotConf)
        {
            node.SetUsedStatus(UsedStatus.None);
            LogHelper.LogError(FENTATIA.Localization.Keys.Logger.Lora.UwpaApbModeDevAddIsDuplicated, node);
            uwpAReqValidMods.Remove(node);
        }

        // assign new DevAddr
        foreach (var node in modAttachmentUwp)
        {
            // Each queued OTAA module gets the smallest positive address not in use, and that
            // address is then reserved. Example: with 1 and 2 taken, the first module gets 3 and
            // the second gets 4.
            for (int i = 1; i < 1000000; i++)
            {
                if (!tmpDevAddr.Contains(i))
                {
                    if (node.GetGlobalProperty() is UwpA uwpa)
                    {
                        uwpa.DevAddr.Value = i;
                        tmpDevAddr.Add(i);
                        break;
                    }
                }
            }
        }

        // check maximum of UWP-A in one uwp-m <<< i-nod uwp-m >>>
        if (uwpAReqValidMods.Count > 50)
        {
            // Iterates a copy because modules are removed from the accepted list inside the loop.
            // Modules after the first 50 in list order are disabled.
            var tmpModAll = uwpAReqValidMods.ToList();
            int count = 0;
            foreach (var node in tmpModAll)
            {
                count++;
                if (count > 50)
                {
                    node.SetUsedStatus(UsedStatus.None);
                    LogHelper.LogError(FENTATIA.Localization.Keys.Logger.Lora.UwpaMaxNumberIsReached, node);
                    uwpAReqValidMods.Remove(node);
                }
            }
        }

        // compile status of UWP-A nodes
        int compileStatus = 0;
        // Only nodes that passed the checks above are marked referenced here.
        foreach (var rs485 in moduleUwp)
        {
            int compileStatusLocal = 0;
            foreach (var loraSignals in rs485.SignalList)
            {
                compileStatusLocal |= (int)loraSignals.Value.GetUsedStatus();
            }

            // Rejected modules keep the None status set by the step that rejected them.
            if (uwpAReqValidMods.Contains(rs485))
                rs485.SetUsedStatus(UsedStatus.GotFunctionalReference);
            compileStatus |= compileStatusLocal;                          // if one node is used
        }

        // compile UWP-M nodes
        foreach (var uwpMT in currentUwpMod)
        {
            if (uwpMT.GetGlobalProperty() is UwpM uwpm)
            {
                // Every network of the chosen region gets the winning data rate and is then marked
                // referenced.
                uwpm.DataRate.Value = maxDataRate;
            }

            uwpMT.SetUsedStatus(UsedStatus.GotFunctionalReference);
        }
    }

}
