/*
 * Asks for a BacnetObject list filtered by a nullable int owner Uid.
 */
namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class GetBacnetObjectListByOwnerIdRequest : TokenRequest
    {
        public int? Uid { get; internal set; }

        public GetBacnetObjectListByOwnerIdRequest(int? uid) : base()
        {
            Uid = uid;
        }

    }
}
