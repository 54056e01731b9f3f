/*
 * Groups the localization keys for the module update screen. Nested static classes hold the keys
 * for the drivers table, the differences table, notes and the update action. Each field is a Key
 * built from a string literal through an implicit conversion from string.
 */
namespace FENTATIA.Localization.Keys
{
    public static class ModuleUpdate
    {
        /// <summary>
        /// Title is declared here and again in three nested classes with the same literal, so the
        /// enclosing class name, not the string, is what separates them in code.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key Title = "Title";

        public static class AvailableDrivers
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
            public static readonly ResourceLoader.Keys.Key ColumnName = "ColumnName";
            public static readonly ResourceLoader.Keys.Key ColumnVersion = "ColumnVersion";
            public static readonly ResourceLoader.Keys.Key ColumnDate = "ColumnDate";
        }

        public static class Differences
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
            public static readonly ResourceLoader.Keys.Key ColumnElement = "ColumnElement";
            public static readonly ResourceLoader.Keys.Key ColumnCheckbox = "ColumnCheckbox";
        }

        public static class Notes
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
        }

        public static class Update
        {
            public static readonly ResourceLoader.Keys.Key Button = "Button";
            public static readonly ResourceLoader.Keys.Key Success = "Success";
            public static readonly ResourceLoader.Keys.Key Failure = "Failure";
        }
    }
}
