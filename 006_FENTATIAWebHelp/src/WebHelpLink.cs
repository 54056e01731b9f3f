/*
 * Stores a help page's relative path, read from a resource key localized under the invariant
 * culture, and opens it by joining the settings' link root, base path and that path. Opening
 * resolves the language token and checks that the file exists. If the page itself cannot be
 * opened, it falls back to the settings' missing-resource page.
 */
using System.Globalization;
using ResourceLoader.Interfaces;
using ResourceLoader.Keys;
using FENTATIA.WebHelp.Helpers;
using FENTATIA.WebHelp.Interfaces;

namespace FENTATIA.WebHelp
{
	public class WebHelpLink : IWebHelpLink
	{
		public string Path { get; private set; } = string.Empty;

		public WebHelpLink()
		{
		}

		public WebHelpLink(Key helpKey)
		{
			InnerReadFrom(helpKey);
		}

		public WebHelpLink(string helpFullKey)
		{
			InnerReadFrom(helpFullKey);
		}

		/// <summary>
		/// A Key is returned directly and a string is looked up as a full key through AllKey. Any
		/// other type gives null, including an IResourceKey that is not a Key.
		/// </summary>
		protected static IResourceKey PathItemToKey(object helpPathItem)
		{
			if (helpPathItem is Key)
			{
				var k = helpPathItem as Key;
				return k;
			}

			if (helpPathItem is string)
			{
				var k = AllKey.Instance.SearchFullKey((string)helpPathItem, true);
				return k;
			}

			return null;
		}

		/// <summary>
		/// On failure Path is reset to empty rather than kept at its previous value, so a reused
		/// instance does not keep the old page.
		/// </summary>
		protected bool InnerReadFrom(object helpPathItem)
		{
			var key = PathItemToKey(helpPathItem);
			if (key == null)
			{
				Path = string.Empty;
				return false;
			}

			Path = key.Localize(CultureInfo.InvariantCulture);
			return true;
		}

		/// <summary>
		/// A null result from token parsing makes OpenFileLink return false, and nothing is
		/// launched.
		/// </summary>
		protected bool InnerOpenLink(string link)
		{
			link = TokenParser.Instance.ParseLinkTokens(link);
			return LinkHelper.Instance.OpenFileLink(link);
		}

		public bool ReadFrom(IResourceKey helpKey)
		{
			return InnerReadFrom(helpKey);
		}

		public bool ReadFrom(string helpFullKey)
		{
			return InnerReadFrom(helpFullKey);
		}

		/// <summary>
		/// The || short-circuits, so the missing-resource page is tried only if the requested page
		/// did not open.
		/// </summary>
		public bool OpenLink()
		{
			return InnerOpenLink(FullLink) || InnerOpenLink(WebHelpSettings.Instance.ResourceMissingPage);
		}

		public string FullLink
		{
			// Example with the default BasePath: LinkRoot + "{LANGUAGE}/content/_std/" + Path. The
			// token stays in place until TokenParser replaces it on open; an empty Path points at
			// a directory, which fails the existence check.
			get { return WebHelpSettings.Instance.LinkRoot + WebHelpSettings.Instance.BasePath + Path; }
		}
	}
}
