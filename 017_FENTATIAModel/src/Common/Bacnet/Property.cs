using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Common.Bacnet;

/// <summary>
/// Value of a property read from a device: its application tag and, for a character string,
/// the text.
/// </summary>
public class Property
{
    public BACNET_APPLICATION_TAG Tag { get; set; }

    public string ValueString { get; set; }
}
