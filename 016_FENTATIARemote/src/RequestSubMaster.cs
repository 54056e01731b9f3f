using FENTATIA.Common;

namespace FENTATIA.Remote
{
    /// <summary>
    /// One entry of the slot table sent to the controller: the short address given to the
    /// sub-master with that SIN and type.
    /// </summary>
    public class RequestSubMaster
    {
        public int ShortAddress { get; set; }

        public SinAddress Sin { get; set; }

        public SubMasterTypes Type { get; set; }
    }
}
