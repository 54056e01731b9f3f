namespace FENTATIA.Localization
{
    /// <summary>
    /// XAML text of a key, as LocExtension binds it; the brackets the XAML writes around a key are
    /// dropped. ClassKey names the view that asks for the text.
    /// </summary>
    public class TextExtension : LanguageExtensions.LocExtension
    {
        public TextExtension(string key)
            : base(key.Trim('[', ']'))
        {
        }

        public string ClassKey { get; set; }
    }
}
