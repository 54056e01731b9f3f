/*
 * Builds the help link settings from HelpEngine resource keys, falling back to defaults for empty
 * values, and serves them through a lazily created singleton that the other helpers read. Init
 * fills the roots, language token and base path, and gives them a final slash. It then derives the
 * missing-resource page from those values.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using ResourceLoader.Interfaces;
using FENTATIA.WebHelp.Interfaces;

using Settings = FENTATIA.WebHelp.Links.HelpEngine.Settings;

namespace FENTATIA.WebHelp
{
	internal class WebHelpSettings : IWebHelpSettings
	{
		private const		string		DefaultHelpFolder		= @"WebHelp\";

		private static string _programInstallDir;
		private static IWebHelpSettings	_instance;

		/// <summary>
		/// The first read creates the object and runs Init. An instance set through
		/// SetTestingInstance is returned without Init being called.
		/// </summary>
		public static IWebHelpSettings Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new WebHelpSettings();
					_instance.Init();
				}
				return _instance;
			}
		}

		internal static void SetTestingInstance(IWebHelpSettings newInstance)
		{
			_instance = newInstance;
		}

		public void Init()
		{
			OnlineLinkRoot		= FromKey(Settings.OnlineLinkRoot);
			DebugRoot			= FromKey(Settings.DebugRoot);
			LanguageToken		= FromKey(Settings.LanguageToken, "{LANGUAGE}");
			// This default is built from LanguageToken, so it must be assigned after it. With both
			// defaults it gives "{LANGUAGE}/content/_std", which becomes
			// "{LANGUAGE}/content/_std/" below.
			BasePath			= FromKey(Settings.BasePath, LanguageToken + "/content/_std");
			// Combines this assembly's folder with the WebHelp subfolder.
			OfflineLinkRoot		= GetOfflineRoot();

			OfflineLinkRoot		= OfflineLinkRoot.EnsureFinalSlash();
			OnlineLinkRoot		= OnlineLinkRoot.EnsureFinalSlash();
			BasePath			= BasePath.EnsureFinalSlash();

			// FullLink reads Instance, which is this half-initialised object, so this line must
			// stay after the roots and BasePath are assigned and given their final slash.
			ResourceMissingPage = new WebHelpLink(Settings.ResourceMissingPage).FullLink;
		}

		/// <summary>
		/// Null or empty localized text falls back to defaultValue, so a key with no value yields
		/// "" unless a default is passed.
		/// </summary>
		protected string FromKey(IResourceKey key, string defaultValue = "")
		{
			var v = key.Localize(CultureInfo.InvariantCulture);

			if (string.IsNullOrEmpty(v))
			{
				v = defaultValue;
			}

			return v;
		}

		public string ProgramDir
		{
			get
			{
				// Cached in a static field shared by all instances, so the assembly location is
				// read again only while the cached value is empty.
				if (string.IsNullOrEmpty(_programInstallDir))
				{
					_programInstallDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				}
				return _programInstallDir;
			}
		}

		protected string GetOfflineRoot()
		{
			return Path.Combine(ProgramDir, DefaultHelpFolder);
		}

		public bool		UseOnlineHelp		{ get; private set; }

		/// <summary>
		/// Chooses OnlineLinkRoot when UseOnlineHelp is true, otherwise OfflineLinkRoot.
		/// WebHelpLink.FullLink reads this value on every call.
		/// </summary>
		public string	LinkRoot
		{
			get
			{
				if (UseOnlineHelp)
				{
					return OnlineLinkRoot;
				}
				return OfflineLinkRoot;
			}
		}

		public string OnlineLinkRoot { get; private set; } = string.Empty;

		public string OfflineLinkRoot { get; private set; } = string.Empty;

		public string DebugRoot { get; private set; } = string.Empty;

		public string BasePath { get; private set; } = string.Empty;

		public string LanguageToken { get; private set; } = string.Empty;

		public string ResourceMissingPage { get; private set; } = string.Empty;
	}
}
