using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys
{
	public static partial class Module
	{
		/// <summary>
		/// The module properties panel: its title and the choices of the global property editors.
		/// </summary>
		public static class Properties
		{
			public static readonly Key Title = "Title";

			public static class Global
			{
				/// <summary>
				/// Brightness levels 0 to 2.
				/// </summary>
				public static class Intensity
				{
					public static readonly Key S0 = "S0";
					public static readonly Key S1 = "S1";
					public static readonly Key S2 = "S2";
				}

				/// <summary>
				/// Why a people counter's channel pair cannot be used.
				/// </summary>
				public static class ToolTip
				{
					public static readonly Key PairA = "PairA";
					public static readonly Key PairB = "PairB";
				}

				/// <summary>
				/// Choices of the temperature display: set point resolution, back light, the text
				/// and the auxiliary temperature shown.
				/// </summary>
				public static class Temdis
				{
					public static class Resolution
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}

					public static class BackLight
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
						public static readonly Key S2 = "S2";
					}

					public static class ShowText
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}

					public static class ShowTaux
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
						public static readonly Key S2 = "S2";
					}
				}

				/// <summary>
				/// Choices of the LS2 temperature display: home page and its timeout, set point
				/// resolution, back light, buttons and LEDs.
				/// </summary>
				public static class Temdis1
				{
					public static class Home
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}

					public static class Resolution
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}

					public static class HomeTimeout
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
						public static readonly Key S2 = "S2";
					}

					public static class BackLightMode
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
						public static readonly Key S2 = "S2";
						public static readonly Key S3 = "S3";
					}

					public static class BackLightColor
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}

					public static class BackLightTimeout
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
						public static readonly Key S2 = "S2";
						public static readonly Key S3 = "S3";
						public static readonly Key S4 = "S4";
						public static readonly Key S5 = "S5";
					}

					public static class ButtonMode
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
						public static readonly Key S2 = "S2";
						public static readonly Key S3 = "S3";
						public static readonly Key S4 = "S4";
					}

					public static class LedMode
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}

					public static class LedColor
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}

					public static class LedGuideLight
					{
						public static readonly Key S0 = "S0";
						public static readonly Key S1 = "S1";
					}
				}
			}
		}
	}
}
