namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    /// <summary>
    /// The bay states a sensor row's ModuleStatus takes: free (green), occupied (busy) and next to
    /// an occupied bay on the same lane (red), as the neighbour update sets them.
    /// </summary>
    public static class SensorStatusType
    {
        public const int Green = 0;
        public const int Busy = 1;
        public const int Red = 2;
    }
}
