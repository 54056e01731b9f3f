using FENTATIA.Model.Common;

namespace FENTATIA.Model.Installation
{
    /// <summary>
    /// What goes with an element inserted into or updated in the installation: the network a
    /// module is placed on and the family of networks it belongs to, and whether subscribers are
    /// told of the change.
    /// </summary>
    public class ActivityAdditionalInfo
    {
        public ActivityAdditionalInfo()
        {
            AllowNotify = true;
        }

        public ActivityAdditionalInfo(string requestedNetwork, NetworkFamilies netFamilyToManage) : this()
        {
            RequestedNetwork = requestedNetwork;
            NetFamilyToManage = netFamilyToManage;
        }

        public string RequestedNetwork { get; set; }

        public NetworkFamilies NetFamilyToManage { get; set; }

        public bool AllowNotify { get; set; }

        /// <summary>
        /// The routing parent the add-module wizard chose for a wireless module (null when none).
        /// </summary>
        public int? WirelessParentId { get; set; }

        /// <summary>
        /// How many modules the add-module wizard was asked to add.
        /// </summary>
        public int NumberOfInstances { get; set; }
    }
}
