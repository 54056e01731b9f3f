/*
 * Short JSON property names that the option payload classes put on their serialized fields.
 */
namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class JsonField
    {
        public const string Value = "val";
        public const string Min = "min";
        public const string Max = "max";
        public const string Eu = "eu";
    }
}
