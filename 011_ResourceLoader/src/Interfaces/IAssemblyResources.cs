/*
 * Describes one assembly to load from: its name, resource file, the key namespaces KeyLoader
 * scans, whether it is the main assembly, and the missing-text mode.
 */
using System.Collections.Generic;
using System.Reflection;

namespace ResourceLoader.Interfaces
{
	public interface IAssemblyResources
	{
		string AssemblyName { get; set; }

		Assembly Assembly { get; }

		bool IsMainAssembly { get; set; }

		string ResourceFile { get; set; }

		ICollection<string> KeyNamespaces { get; }

		LocalizationNotFoundMode LocalizationMode { get; set; }

		void Load();
	}
}
