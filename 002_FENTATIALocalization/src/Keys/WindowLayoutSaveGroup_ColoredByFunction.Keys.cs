namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        /// <summary>
        /// Define keys
        /// </summary>
        public static partial class MainWindow
        {
            public static partial class Menu
            {
                /// <summary>
                /// Context menu for SetWindowsLayout group layout
                /// </summary>
                public static partial class WindowsLayout
                {
                    public static partial class SaveGroup
                    {
                    }
                }
            }
        }
    }
}
