namespace ResourceLoader
{
	public enum ViewMode
	{
		Default,
		FullKeys,
		LastPart,
		OldKeys,
		/// <summary>
		/// Localized and Keys are aliases for Default and FullKeys.
		/// </summary>
		Localized = Default,
		Keys = FullKeys
	}
}
