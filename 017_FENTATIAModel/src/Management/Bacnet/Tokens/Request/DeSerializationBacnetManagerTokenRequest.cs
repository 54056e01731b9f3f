/*
 * A deserialization request that hands the document text to the base request and adds the
 * BacnetObject list to update and typed UI options.
 */
using FENTATIA.Model.Management.Tokens;
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using System.Text;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class DeSerializationBacnetManagerTokenRequest : DeSerializationTokenRequest
    {
        /// <summary>
        /// Null when the base Option is not a UserInterfaceOption.
        /// </summary>
        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }

        public IList<BacnetObject> BacnetObjectListToUpdate { get; set; }

        public DeSerializationBacnetManagerTokenRequest(StringBuilder theDoc, IList<BacnetObject> bacnetObjectListToUpdate) : base(theDoc)
        {
            BacnetObjectListToUpdate = bacnetObjectListToUpdate;
        }
    }
}
