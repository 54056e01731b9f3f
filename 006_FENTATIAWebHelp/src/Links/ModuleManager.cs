/*
 * Two help keys, each wrapping its own field name as text.
 */
using ResourceLoader.Keys;

namespace FENTATIA.WebHelp.Links
{
	public static class ModuleManager
	{
		public static readonly Key Home					= (Key)"Home";
		public static readonly Key ImportExcel			= (Key)"ImportExcel";
	}
}
