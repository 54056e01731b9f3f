/*
 * Exposes the wireless switch option of an element that has one.
 */
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Interfaces {
    public interface IWiDuplineBase {
        OptionSwitchWireless WirelessProperty { get; }
    }
}
