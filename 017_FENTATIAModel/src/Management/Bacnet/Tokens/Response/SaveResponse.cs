/*
 * The result of a save, holding the same three results as the compile and validate responses:
 * uint-keyed lists of objects, objects with an invalid instance number, and a maximum-count flag.
 * Unlike those responses, its constructor accepts only a SaveRequest.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.Providers;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using EnumModel = FENTATIA.Model.Common;
using EnumC = FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class SaveResponse : TokenResponse
    {
        /// <summary>
        /// The uint key has the same type as BacnetObject.Identifier.
        /// </summary>
        public Dictionary<uint, List<BacnetObject>> DuplicateObjects { get; internal set; }

        public List<BacnetObject> InvalidInstanceNumberObjects { get; internal set; }
        public bool MaxObjectNumberReached { get; internal set; }

        public SaveResponse
        (
            SaveRequest request,
            Dictionary<uint, List<BacnetObject>> duplicateObjects,
            List<BacnetObject> invalidInstanceNumberObjects,
            bool maxObjectNumberReached
        ) 
            : base(request)
        {
            DuplicateObjects = duplicateObjects;
            InvalidInstanceNumberObjects = invalidInstanceNumberObjects;
            MaxObjectNumberReached = maxObjectNumberReached;
        }
    }
}
