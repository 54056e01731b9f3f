/*
 * Pairs an address-status icon path with its tooltip text as two settable strings.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules
{
    public class AddressStatusInfo
    {
        public string AddressStatusIconPath { get; set; }
        public string AddressStatusTooltip { get; set; }
    }
}
