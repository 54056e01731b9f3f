/*
 * Declares Light.AllKeys and a Dimmable section with a FunctionType key; Key and AllKey here bind
 * to the nearest enclosing declaration of those names.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
            public static readonly AllKey AllKeys = new AllKey();

            public static partial class Dimmable
            {
                public static readonly Key FunctionType = "FunctionType";

                public static readonly AllKey AllKeys = new AllKey();
            }
        }
    }
}
