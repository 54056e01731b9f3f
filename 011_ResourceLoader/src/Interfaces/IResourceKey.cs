/*
 * Adds naming parts, a loaded flag and a linked key to a localization key.
 */
namespace ResourceLoader.Interfaces
{
	public interface IResourceKey : ILocalizationKey
	{
		string Namespace { get; }
		string ParentKey { get; }
		string InnerKey { get; }
		string FullKey { get; }
		bool HasBeenLoaded { get; }
		IResourceKey LinkedKey { get; }
	}
}
