/*
 * Container of serialized functions keyed by int, created empty so Functions is never null unless
 * replaced.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FunctionsJson
    {
        public FunctionsJson()
        {
            Functions = new Dictionary<int, BaseJson>();
        }

        public IDictionary<int, BaseJson> Functions { get; set; }
    }
}
