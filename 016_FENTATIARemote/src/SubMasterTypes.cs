/*
 * Sub-master kinds, which Json.NET writes as their names. Numbering starts at 1, so S2W is 1 and
 * LNA is 7.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace FENTATIA.Remote
{

    [JsonConverter(typeof(StringEnumConverter))]
    public enum SubMasterTypes
        {
            S2W = 1,
            W1,  
            D1,  
            W2, 
			S3W,
			LEU,
			LNA,
        }
}
