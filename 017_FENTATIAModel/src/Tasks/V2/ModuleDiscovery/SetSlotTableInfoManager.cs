/*
 * Builds the list of RequestSubMaster entries by reconciling installed sub-master records with the
 * sub-masters found on the bus. Callers feed both sides in through SetupInstalledSubMasters and
 * SetupDiscoveredSubMasters, then call GetSetSlotTableParameter. That method pairs entries by Sin,
 * gives each a short address from a shared eight-slot usage table, and fills the found list
 * exposed by FoundSubmasters. Only physically connected entries become requests, with their bus
 * type recovered from the part number, while installed-only entries stay in the found list to
 * reserve their addresses.
 */
using System.Linq;
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using FENTATIA.Remote;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery
{
    internal class SetSlotTableInfoManager
    {
        /// <summary>
        /// Both input lists start empty, so GetSetSlotTableParameter returns an empty result if
        /// called before any setup.
        /// </summary>
        private IList<InstalledSubMasterInfo> _installed;
        private IList<DiscoveredSubMaster> _discoverd;
        /// <summary>
        /// Rebuilt on each GetSetSlotTableParameter call and read back through FoundSubmasters.
        /// </summary>
        private readonly IList<DiscoveredSubMasterModel> _foundSubMasters;

        public SetSlotTableInfoManager()
        {
            _foundSubMasters = new List<DiscoveredSubMasterModel>();

            _installed = new List<InstalledSubMasterInfo>();
            _discoverd = new List<DiscoveredSubMaster>();
        }

        public void SetupInstalledSubMasters(IList<InstalledSubMasterInfo> installedSubMasters)
        {
            
            var sinZero = new SinAddress() { Low = 0, High = 0, Medium = 0};

            // Builds a new list without entries whose Sin matches a zero SinAddress, replacing any
            // earlier installed list; a null argument makes the LINQ call throw.
            _installed = installedSubMasters.Where(s => s.Sin != sinZero).ToList();
        }

        public void SetupDiscoveredSubMasters(IList<DiscoveredSubMaster> discoveredSubMasters)
        {
            // Keeps the caller's list itself rather than a copy.
            _discoverd = discoveredSubMasters;

            // Collects every short address shared by more than one discovered entry; an empty list
            // yields none, and then nothing changes.
            var stDuplicated = _discoverd.GroupBy(x => x.ShortAddress).Where(g => g.Count() > 1).Select(y => y.Key).ToList();

            if (stDuplicated.Any())
            {
                // Only the group for the first duplicated address is renumbered.
                var alSt = _discoverd.Where(p => p.ShortAddress == stDuplicated[0]).ToList();

                for (int p = 0; p < alSt.Count; p++)
                {
                    // The first member keeps its address, and each later one gets one above the
                    // current highest address in the whole list, recomputed after every change;
                    // for example, addresses 1, 3, 3 become 1, 3, 4. If that value would exceed 7,
                    // the member keeps its duplicate address.
                    if (p > 0)
                    {
                        var st = _discoverd.Max(pr => pr.ShortAddress) + 1;

                        if (st <= 7)
                            alSt[p].ShortAddress = st;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs the installed and discovered records that share one Sin; either side may be null,
        /// and which side is set decides the phase that handles the pair.
        /// </summary>
        private class SubMasterInfoBySin
        {
            public SinAddress Sin { get; set; }
            public InstalledSubMasterInfo Installed { get; set; }
            public DiscoveredSubMaster Discoverd { get; set; }
        }

        public List<RequestSubMaster> GetSetSlotTableParameter()
        {

            // Cleared first so that each call rebuilds the result from the current installed and
            // discovered lists.
            _foundSubMasters.Clear();

            var alSubMasters = new List<SubMasterInfoBySin>();

            foreach (var discoverSubMaster in _discoverd)
            {

                // Disconnected discovered entries take no part at all.
                if (discoverSubMaster.PhysicallyConnected)
                {
                    var si = new SubMasterInfoBySin()
                    {
                        Sin = discoverSubMaster.Sin,
                        Discoverd = discoverSubMaster,
                    };

                    alSubMasters.Add(si);
                }
            }

            foreach (var item in _installed)
            {
                // Matching uses SinAddress ==; a second installed record with the same Sin finds
                // the same pair and overwrites its Installed.
                var si = alSubMasters.FirstOrDefault(s => s.Sin == item.Sin);

                if (si != null)
                {
                    si.Installed = item;
                }
                else
                {
                    // An installed record with no connected match gets a pair of its own.
                    var si2 = new SubMasterInfoBySin()
                    {
                        Sin = item.Sin,
                        Installed = item
                    };

                    alSubMasters.Add(si2);
                }
            }

            // One flag per short address 0–7; each phase marks the addresses it hands out, so
            // phase three can avoid them.
            var usedShortAddress = new bool[8];

            // Every pair has at least one side set, so these three groups cover all of them.
            var subMastersToZero = alSubMasters.Where(s => s.Installed != null && s.Discoverd != null).ToList();//Installed - Discovered
            var subMastersInstalledOnly = alSubMasters.Where(s => s.Installed != null && s.Discoverd == null).ToList();//Nem talalt fel talalgatas ut
            var subMastersDiscoveredOnly = alSubMasters.Where(s => s.Installed == null && s.Discoverd != null).ToList();//Eddig ismeretlen submater


            #region elso fazis - osszekotes - ha van

            foreach (var submaster in subMastersToZero)
            {
                _foundSubMasters.Add(MergeSubMasterData(submaster.Installed, submaster.Discoverd, ref usedShortAddress));
            }

            #endregion

            #region masodik fazis - installed elemek feltunese

            foreach (var submaster in subMastersInstalledOnly)
            {
                var submasterNetwork = GetDiscoveredNetworkModel(submaster.Installed);

                // Installed-only entries are not connected and never reach the request, but their
                // saved address is still reserved here so that a newly found sub-master can't take
                // it; that address must lie in 0–7 to index the table.
                usedShortAddress[submasterNetwork.NetworkAddress] = true;

                _foundSubMasters.Add(submasterNetwork);
            }

            #endregion

            #region harmadik fazis - elveszett installed-ok
            foreach (var dsubMaster in subMastersDiscoveredOnly)
            {
                var submasterNetwork = GetDiscoveredNetworkModel(dsubMaster.Discoverd);

                // The bus short address is kept unless it is 0 or already taken.
                var shortAddress = dsubMaster.Discoverd.ShortAddress;

                // Discovered-only entries with a short address above 7 are dropped from both the
                // found list and the request.
                if (shortAddress <= 7)
                {
                    var stIsUsed = usedShortAddress[shortAddress];

                    if (shortAddress == 0 || stIsUsed)
                    {
                        var i = 0;

                        while (++i < 8 && usedShortAddress[i]) ;

                        if (i != 8)
                        {
                            submasterNetwork.NetworkAddress = i;
                            usedShortAddress[i] = true;
                        }
                    }

                    _foundSubMasters.Add(submasterNetwork);

                    // Marks the final address, which may be the original one when no free slot was
                    // found.
                    usedShortAddress[submasterNetwork.NetworkAddress] = true;
                }

            }
            #endregion

            var iResult = new List<RequestSubMaster>();

            foreach (var subMaster in _foundSubMasters)
            {
                // Connected entries come only from phases one and three, because phase two builds
                // its models with PhysicallyConnected false.
                if (subMaster.PhysicallyConnected)
                {
                    // The type goes through GetPartNumberByType and back through
                    // GetTypeByPartNumber, so an unmapped bus type arrives here as S2W.
                    var requestSubMaster = new RequestSubMaster
                    {
                        ShortAddress = subMaster.NetworkAddress,
                        Sin = subMaster.Sin,
                        Type = GetTypeByPartNumber(subMaster.PartNumber)
                    };

                    iResult.Add(requestSubMaster);
                }
            }

            return iResult;
        }

        /// <summary>
        /// Starts from the discovered data (connection, status flags and part number) and overlays
        /// the installed record's network address, ids and names, so the saved address wins over
        /// the one found on the bus; that address is marked in the caller's table and must lie in
        /// 0–7.
        /// </summary>
        private static DiscoveredSubMasterModel MergeSubMasterData(InstalledSubMasterInfo installedSubMasterInfo,
            DiscoveredSubMaster discoveredSubMaster, ref bool[] usedShortAddress)
        {
            var result = GetDiscoveredNetworkModel(discoveredSubMaster);

            result.NetworkAddress = installedSubMasterInfo.NetworkAddress;
            usedShortAddress[installedSubMasterInfo.NetworkAddress] = true;
            result.SubMasterId = installedSubMasterInfo.SubMasterId;
            result.SubMasterName = installedSubMasterInfo.SubMasterName;
            result.LocationId = installedSubMasterInfo.LocationId;
            result.LocationName = installedSubMasterInfo.LocationName;

            return result;
        }

        /// <summary>
        /// Builds a model for a record known only from configuration: marked as configured, not
        /// discovered and not connected.
        /// </summary>
        private static DiscoveredSubMasterModel GetDiscoveredNetworkModel(
            InstalledSubMasterInfo installedSubMasterInfo)
        {

            var result = new DiscoveredSubMasterModel()
            {
                Sin = installedSubMasterInfo.Sin,
                PhysicallyConnected = false,
                NetworkAddress = installedSubMasterInfo.NetworkAddress,
                IsConfigured = true,
                IsDiscovered = false,
                PartNumber = installedSubMasterInfo.PartNumber,
                LocationId = installedSubMasterInfo.LocationId,
                LocationName = installedSubMasterInfo.LocationName,
                SubMasterId = installedSubMasterInfo.SubMasterId,
                SubMasterName = installedSubMasterInfo.SubMasterName
            };


            return result;
        }


        /// <summary>
        /// Builds a model from bus data, taking the short address as the network address; statuses
        /// other than Unkown and Installed leave IsConfigured and IsDiscovered untouched here.
        /// </summary>
        private static DiscoveredSubMasterModel GetDiscoveredNetworkModel(DiscoveredSubMaster fieldModuleData)
        {
            var result = new DiscoveredSubMasterModel();

            result.Sin = fieldModuleData.Sin;

            result.PhysicallyConnected = fieldModuleData.PhysicallyConnected;

            result.NetworkAddress = fieldModuleData.ShortAddress;

            switch (fieldModuleData.Status)
            {
                case DiscoveredSubMaster.SubMasterStatus.Unkown:
                    result.IsConfigured = false;
                    result.IsDiscovered = true;
                    break;

                case DiscoveredSubMaster.SubMasterStatus.Installed:
                    result.IsConfigured = true;
                    result.IsDiscovered = false;
                    break;
            }


            result.PartNumber = GetPartNumberByType(fieldModuleData.Type);

            return result;
        }

        /// <summary>
        /// Returns a new list on each call, so callers can't change the internal one; it stays
        /// empty until GetSetSlotTableParameter has run.
        /// </summary>
        internal IList<DiscoveredSubMasterModel> FoundSubmasters => _foundSubMasters.ToList();

        /// <summary>
        /// Maps a bus type to a part number; unlisted types yield "ERROR", which
        /// GetTypeByPartNumber turns back into S2W (the SH2MCG24).
        /// </summary>
        public static string GetPartNumberByType(SubMasterTypes subMasterTypes)
        {
            string iResult = "SH2MCG24";

            switch (subMasterTypes)
            {
                case SubMasterTypes.S2W:
                    iResult = "SH2MCG24";
                    break;
                case SubMasterTypes.W1:
                    iResult = "SH2WBU230";
                    break;
                case SubMasterTypes.D1:
                    iResult = "SH2DUG24";
                    break;
                case SubMasterTypes.W2:
                    iResult = "SH2WBU230N";
                    break;
                case SubMasterTypes.S3W:
                    iResult = "SBP2MCG324";
                    break;
                case SubMasterTypes.LEU:
                    iResult = "UWPMM1UL1X";
                    break;
                case SubMasterTypes.LNA:
                    iResult = "UWPMM1UL2X";
                    break;
                default:
                    iResult = "ERROR";
                    break;
            }

            return iResult;
        }

        /// <summary>
        /// Unknown, null or "ERROR" part numbers fall back to S2W (SH2MCG24), so the request always carries a
        /// valid type.
        /// </summary>
        public static SubMasterTypes GetTypeByPartNumber(string partNumber)
        {
            var iResult = SubMasterTypes.S2W;

            // String cases match exactly and are case-sensitive.
            switch (partNumber)
            {
                case "SH2MCG24":
                    iResult = FENTATIA.Remote.SubMasterTypes.S2W;
                    break;

                case "SH2WBU230":
                    iResult = FENTATIA.Remote.SubMasterTypes.W1;
                    break;

                case "SH2DUG24":
                    iResult = FENTATIA.Remote.SubMasterTypes.D1;
                    break;

                case "SH2WBU230N":
                    iResult = FENTATIA.Remote.SubMasterTypes.W2;
                    break;

                case "SBP2MCG324":
                    iResult = FENTATIA.Remote.SubMasterTypes.S3W;
                    break;

                case "UWPMM1UL1X":
                    iResult = FENTATIA.Remote.SubMasterTypes.LEU;
                    break;

                case "UWPMM1UL2X":
                    iResult = FENTATIA.Remote.SubMasterTypes.LNA;
                    break;
            }            

            return iResult;
        }
    }
}
