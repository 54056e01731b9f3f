namespace ResourceLoader
{
	public enum LocalizationNotFoundMode
	{
		FallbackToEnglish = 0,
		Default = 1,
		/// <summary>
		/// An alias of Default (1), so ShowNotAvailableMsg is 2 and JustUseEnglish is 3.
		/// </summary>
		SilentFallbackToEnglish = Default,
		ShowNotAvailableMsg,
		JustUseEnglish,
		/// <summary>
		/// A missing text shows its key name (KeyName) or nothing (Empty).
		/// </summary>
		KeyName,
		Empty,
		Tag,
		NullValue,
	}
}
