namespace FENTATIA.Model.Compile.Modules.Widup.WidupItems
{
    /// <summary>
    /// Channel value of a wireless signal or fast output that has no fast channel; the fast input
    /// and output maps return it when none is free.
    /// </summary>
    public static class MapWidupConstants
    {
        public const int NOT_DEFINED_CHANNEL = 255;
    }
}
