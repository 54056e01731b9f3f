using ResourceLoader.Keys;

namespace FENTATIA.Localization.Lang
{
    /// <summary>
    /// Keys whose default-language (English) text is written beside them in code.
    /// </summary>
    public static class DefaultLang
    {
        /// <summary>
        /// The key shows the given text in every language, e.g. "ModuleManager.LogSettings.Apply"
        /// with "Apply" shows "Apply".
        /// </summary>
        public static DefaultLangKey Add(string fullKey, string text)
        {
            return new DefaultLangKey(fullKey, text);
        }
    }

    /// <summary>
    /// A default text built in parts: Add appends a part, NewLine appends a line break and a part.
    /// </summary>
    public class DefaultLangKey : StringKey
    {
        public DefaultLangKey(string fullKey, string text) : base(fullKey, text)
        {
        }

        public DefaultLangKey Add(string text)
        {
            OutputString += text;
            return this;
        }

        public DefaultLangKey NewLine(string text)
        {
            return Add("\n" + text);
        }
    }
}
