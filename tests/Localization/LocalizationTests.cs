using ResourceLoader;
using ResourceLoader.Keys;
using Xunit;

using LocalizationKeys = FENTATIA.Localization.Keys;

namespace FENTATIA.Tests.Localization.TestKeys
{
    /// <summary>
    /// Test-only keys, read from tests/Localization/TestTexts*.resx.
    /// </summary>
    public static class Sample
    {
        public static readonly Key Greeting = "Greeting";
        public static readonly Key Untranslated = "Untranslated";
        public static readonly Key HelpPage = "HelpPage";
    }
}

namespace FENTATIA.Tests.Localization
{
    using TestKeys;

    public class LocalizationTests
    {
        static LocalizationTests()
        {
            // Test-only texts with a German translation, in the mode the desktop start (014
            // AppInitializer) gives its main texts. The start's own Localizations.resx keys cannot
            // load here: their assembly holds WPF types.
            AssemblyResources.From("FENTATIA.Tests")
                .SetKeyNamespace("FENTATIA.Tests.Localization.TestKeys")
                .SetResourceFile("Localization.TestTexts.resx")
                .SetLocalizationMode(LocalizationNotFoundMode.KeyName)
                .Load();
        }

        [Fact]
        public void KeyResolvesThroughTheShippedResources()
        {
            Assert.Equal("No localization available for:", LocalizationKeys.Application.UserMessages.MissingTranslation.Localize());
        }

        [Fact]
        public void MissingTextGivesTheKeyNameOrNothingAsTheModeSays()
        {
            Assert.Equal("Sample.Untranslated", Sample.Untranslated.Localize());
        }

        [Fact]
        public void ChangingTheLanguageChangesTheText()
        {
            try
            {
                ResourceLoader.Culture.Instance.ChangeLanguage(SystemLanguage.English);
                Assert.Equal("Good morning", Sample.Greeting.Localize());

                ResourceLoader.Culture.Instance.ChangeLanguage(SystemLanguage.Deutsch);
                Assert.Equal("Guten Morgen", Sample.Greeting.Localize());
                Assert.Equal("de-DE", FENTATIA.Localization.Culture.Instance.CurrentCulture.Name);
            }
            finally
            {
                ResourceLoader.Culture.Instance.ChangeLanguage(SystemLanguage.English);
            }
        }
    }
}
