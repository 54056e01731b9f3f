// ************************** SERIALIZATION CREATION  *************************

namespace FENTATIA.Model.Serializations.RemoteServers
{
    /// <summary>
    /// Declares no members of its own.
    /// </summary>
    internal class RemoteServersBase
    {


    }
}
