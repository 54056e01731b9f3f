/*
 * Resolves the language placeholder in a help link and checks that the result exists, trying the
 * current culture's language first and English second. A link without the placeholder is only
 * validated. Every path ends in LinkHelper.ValidateLinkFilename, so callers get an absolute path
 * to an existing file or null.
 */
using System.Globalization;
using FENTATIA.WebHelp.Interfaces;

namespace FENTATIA.WebHelp.Helpers
{
    internal class TokenParser : ITokenParser
    {
        private static ITokenParser _instance;

        public static ITokenParser Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TokenParser();
                }
                return _instance;
            }
        }

        internal static void SetTestingInstance(ITokenParser newInstance)
        {
            _instance = newInstance;
        }

        protected string LanguageLink(string link, string language)
        {
			// Replace swaps every occurrence of the token, not just the first.
			var newLink = link.Replace(WebHelpSettings.Instance.LanguageToken, language);
			return LinkHelper.Instance.ValidateLinkFilename(newLink);
        }

        protected string ParseLanguageToken(string link)
        {
            // Example: with culture fr-FR and link "root/{LANGUAGE}/content/_std/Home", the first
            // try checks "root/fr/content/_std/Home". If that file is missing, it checks
            // "root/en/content/_std/Home", and it returns null if neither exists.
            var newLink = LanguageLink(link, CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
            if (newLink == null)
            {
                newLink = LanguageLink(link, "en");
            }

            return newLink;
        }

        public string ParseLinkTokens(string link)
        {
            if (link.Contains(WebHelpSettings.Instance.LanguageToken))
            {
                return ParseLanguageToken(link);
            }

            return LinkHelper.Instance.ValidateLinkFilename(link);
        }
    }
}
