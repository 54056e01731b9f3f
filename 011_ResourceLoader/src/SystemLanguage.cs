/*
 * Language names as string constants, each one's value being the same as its name.
 */
namespace ResourceLoader
{
	/// <summary>
	/// Nederlands and Dutch are separate values, so comparing strings treats them as different
	/// languages; Default is a value of its own as well.
	/// </summary>
	public static class SystemLanguage
    {
        public const string Default = "Default";
		public const string English = "English";
		public const string Deutsch = "Deutsch";
		public const string Italiano = "Italiano";
		public const string Francais = "Francais";
		public const string Nederlands = "Nederlands";
		public const string Espanol = "Espanol";
		public const string Dansk = "Dansk";
		public const string Svensk = "Svensk";
		public const string Suomi = "Suomi";
		public const string Norsk = "Norsk";
		public const string Greek = "Greek";
		public const string Russian = "Russian";
		public const string Polish = "Polish";
		public const string Dutch = "Dutch";
		public const string Persian = "Persian";
		public const string TraditionalChinese = "TraditionalChinese";
		public const string SimplifiedChinese = "SimplifiedChinese";
		public const string Portuguese = "Portuguese";
	}
}
