/*
 * Key with a fixed output string that every localize method returns, whatever culture or postfix
 * is passed.
 */
using System.Globalization;

namespace ResourceLoader.Keys
{
	public class StringKey : Key 
	{
		public string OutputString { get; protected set; }

		public StringKey(string innerKey, string str = null) : base(innerKey)
		{
			// Without str the output falls back to InnerKey.
			OutputString = str ?? InnerKey;
		}
		/// <summary>
		/// Lets a string be assigned wherever a StringKey is expected; the string becomes both the
		/// inner key and the output.
		/// </summary>
		public static implicit operator StringKey(string innerKey)
		{
			return new StringKey(innerKey);
		}

		public override string Localize(System.Globalization.CultureInfo culture = null)
		{
			return OutputString;
		}
		public override string LocalizeTooltip(System.Globalization.CultureInfo culture = null) => OutputString;
		public override string LocalizeSymbol(System.Globalization.CultureInfo culture = null) => OutputString;
		public override string LocalizeWithPostfix(string postfix, System.Globalization.CultureInfo culture = null) => OutputString;
	}
}
