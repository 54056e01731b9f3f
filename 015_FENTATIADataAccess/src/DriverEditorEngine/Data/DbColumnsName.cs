namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
    /// <summary>
    /// Exposes column names as read-only properties. The length and character limits noted below
    /// are not checked here.
    /// </summary>
    public static class DbColumnsName
    {
        // 'name' is filled (can't be null). Limited to 30 chars
        private const string name = "name";

        // 'brand' can be null. 'brand' is A-Z only (max 30 chars)
        private const string brand = "brand";  

        // 'driverversion' can be null. 'driverversion' is A-Z only (max 30 chars)
        private const string driverVersion = "driverversion";  

        public static string Name => name;
        public static string Brand => brand;
        public static string DriverVersion => driverVersion;
    }
}
