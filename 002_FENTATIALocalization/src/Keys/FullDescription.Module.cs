namespace FENTATIA.Localization.Keys;

public static partial class FullDescription
{
    public static partial class Module
    {
    }
}
