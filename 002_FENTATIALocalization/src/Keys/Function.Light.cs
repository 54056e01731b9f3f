namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
        }
    }
}
