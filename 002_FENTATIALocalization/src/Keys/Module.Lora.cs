// Keys of the signal options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Module
    {
        public static class Lora
        {
            public static readonly Key VarKey = "VarKey";
        }
    }
}
