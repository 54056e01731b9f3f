/*
 * Stands in for an unknown key: the constructor logs the key as missing and sets the output to the
 * missing-key prefix followed by the key.
 */
using ResourceLoader.Interfaces;

namespace ResourceLoader.Keys
{
	public class MissingTranslationKey : StringKey
	{
		public MissingTranslationKey(string key) : base(key) 
		{
			LocalizationLogger.Instance.LogMissingKeyError(key);
			OutputString = ResxLoader.MissingKeyString + key;
		}
	}
}
