/*
 * Holds language names as string constants, each value spelled the same as its field name, so they
 * can be stored and compared as plain text.
 */
namespace FENTATIA.Localization
{
    public static class SystemLanguage
    {
        /// <summary>
        /// Default is the only entry here that is not a language name;
        /// UI.Wizard.SystemLanguageComboDataSource uses SystemLanguage in its place but otherwise
        /// matches these strings.
        /// </summary>
        public const string Default = "Default";
        public const string English = "English";
        public const string Deutsch = "Deutsch";
        public const string Italiano = "Italiano";
        public const string Francais = "Francais";
        public const string Nederlands = "Nederlands";
        public const string Espanol = "Espanol";
        public const string Dansk = "Dansk";
        public const string Svensk = "Svensk";
        public const string Suomi = "Suomi";
        public const string Norsk = "Norsk";
        public const string Greek = "Greek";
        public const string Russian = "Russian";
        public const string Polish = "Polish";
        /// <summary>
        /// Dutch and Nederlands hold different strings, so comparisons treat them as separate
        /// languages.
        /// </summary>
        public const string Dutch = "Dutch";
        public const string Persian = "Persian";
        public const string TraditionalChinese = "TraditionalChinese";
        public const string SimplifiedChinese = "SimplifiedChinese";
        public const string Portuguese = "Portuguese";
        public const string Slovak = "Slovak";
        public const string Czech = "Czech";
    }
}
