/*
 * Opens an object's help link, doing nothing when the object or its HelpLink is null.
 */
using FENTATIA.WebHelp.Interfaces;

namespace FENTATIA.WebHelp
{
	public static class WebHelpExtensions
	{
		public static void OpenHelpPage(this IWebHelpObject obj)
		{
			if (obj != null)
			{
				if (obj.HelpLink != null)
				{
					obj.HelpLink.OpenLink();
				}
			}
		}
	}
}
