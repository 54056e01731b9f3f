using FENTATIA.Localization.Interfaces;

namespace FENTATIA.UI.Common.ComboBoxes
{
	/// <summary>
	/// Item per la comobobox.
	/// </summary>
	/// <typeparam name="T">Il tipo.</typeparam>
	public class ComboBoxItem<T>
	{
		#region Constructors

		/// <summary>
		/// Leaves Value at default(T). With no key, DisplayText then calls ToString on it, which
		/// throws when T is a reference type.
		/// </summary>
		public ComboBoxItem(ILocalizationKey localization = null) : this(localization, default(T))
		{
		}

		public ComboBoxItem(ILocalizationKey localization, T coreValue)
		{
			Value = coreValue;
			LocalizationKey = localization;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Il valore.
		/// </summary>
		public T Value { get; set; }

		/// <summary>
		/// La chiave di localizzazione.
		/// </summary>
		private ILocalizationKey LocalizationKey { get; set; }

		/// <summary>
		/// La descrizione da visualizzare.
		/// </summary>
		public string DisplayText => OnDisplayText();

		#endregion Properties

		#region Methods

		/// <summary>
		/// Eseguito al momendto di ottenre il testo da mostrare.
		/// </summary>
		/// <returns>Il testo.</returns>
		protected virtual string OnDisplayText()
		{
			// Recomputed on every read and never change-notified, so changing Value does not
			// refresh a bound display.
			return LocalizationKey == null ? Value.ToString() : LocalizationKey.Localize(null);
		}

		#endregion Methods


	}
}
