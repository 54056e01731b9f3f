// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class SmsMail
        {
            public static class Parameters
            {
                public static class Receiver
                {
                    public static readonly Key List = "List";
                }
            }
        }
    }
}
