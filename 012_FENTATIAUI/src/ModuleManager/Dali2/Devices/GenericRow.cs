namespace FENTATIA.UI.ModuleManager.Dali2.Devices
{
    /// <summary>
    /// Values of a row's BusStatus besides those RowHelper.GetBusStatus reads from the counters
    /// (0 none, 1 error, 2 warning).
    /// </summary>
    public static class GenericRow
    {
        public static class BusStat
        {
            /// <summary>
            /// No status shown.
            /// </summary>
            public const int NotCheck = 0;

            /// <summary>
            /// A project row with the same structure as the selected temporary device.
            /// </summary>
            public const int Equal = 3;
        }
    }
}
