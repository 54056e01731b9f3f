/*
 * Builds a path to a resource beside the entry assembly's file.
 */
using System.IO;
using System.Reflection;

namespace FENTATIA.Helpers;

public static class ResourcePathHelper
{
	/// <summary>
	/// 補救用function，在特定情境取資料夾在用（如：開發用debug session），輸出exe的目錄
	/// </summary>
	/// <param name="resourcePath">傳進來的路徑請以'\'開頭。E.g. @"\Resources\Common\Icons\iPM25-icon.ico"</param>
	/// <returns></returns>
	public static string GetResourcePathInAssemblyDirectory(string resourcePath)
	{
		var filePath = string.Empty;
		var entryAssembly = Assembly.GetEntryAssembly();
		if (entryAssembly != null)
		{
			// Plain concatenation adds no separator, so resourcePath must start with one.
			filePath = Path.GetDirectoryName(entryAssembly.Location) + resourcePath;
		}
		// With no entry assembly the result stays an empty string.
		return filePath;
	}
}
