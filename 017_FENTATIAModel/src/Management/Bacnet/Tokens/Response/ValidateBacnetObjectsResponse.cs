/*
 * The result of validation: lists of objects under a uint key, objects with an invalid instance
 * number, and whether the maximum object count was reached. Any TokenRequest is accepted, and all
 * values are stored as passed.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class ValidateBacnetObjectsResponse : TokenResponse
    {
        public Dictionary<uint, List<BacnetObject>> DuplicateObjects { get; internal set; }

        public List<BacnetObject> InvalidInstanceNumberObjects { get; internal set; }
        public bool MaxObjectNumberReached { get; internal set; }

        public ValidateBacnetObjectsResponse
        (
            TokenRequest request, 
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
