/*
 * Logs each unresolved key when wrapped and shows it as the missing-key string followed by the
 * key.
 */
namespace FENTATIA.Localization.Keys
{
    public class MissingTranslationKey : BaseStringKey
    {
        public MissingTranslationKey(string key) : base(key)
        {
            MyResourceManager.LogMissingKeyError(key);
            // Runs after the base constructor, so any output set there is replaced; key "Foo"
            // becomes the missing-key string plus "Foo".
            OutputString = MyResourceManager.MissingKeyString + key;
        }
    }
}
