using System.Net;

namespace FENTATIA.Model.Common.Bacnet;

/// <summary>
/// A device that answered Who-Is: where it answered from and its device object instance.
/// </summary>
public class Device
{
    public IPEndPoint ServerEP { get; set; }

    public uint Instance { get; set; }
}
