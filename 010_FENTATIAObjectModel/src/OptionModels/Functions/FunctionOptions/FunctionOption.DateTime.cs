/*
 * JSON payload carrying a DateTime under "val" and a measure unit system name under "eu", on top
 * of the base parameter fields.
 */
using System;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionDateTimeJSon : JSonParameter
    {
        public FunctionOptionDateTimeJSon(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        {
        }
        [Newtonsoft.Json.JsonProperty(JsonField.Value)]
        public DateTime Value { get; set; }

        [Newtonsoft.Json.JsonProperty(JsonField.Eu)]
        public string MeasureUnitSystemName { get; set; }
    }
}
