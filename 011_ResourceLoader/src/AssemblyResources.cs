/*
 * Describes one assembly's localization resources and loads them. The constructor fills defaults
 * from the assembly name, and the fluent extension methods adjust namespaces, resource file, main
 * flag and missing-translation mode. Load then resolves the assembly by name and hands this object
 * first to ResxLoader and then to KeyLoader. Settings must be made before Load, because the
 * resource manager copies LocalizationMode when it is created. GetResourceName turns ResourceFile
 * into the manifest resource name that also keys the loaded resources.
 */
using ResourceLoader.Interfaces;

using System.Collections.Generic;
using System.Reflection;

namespace ResourceLoader
{
    public class AssemblyResources : IAssemblyResources
    {
        /// <summary>
        /// Key namespaces whose keys are looked up in this assembly's resources; the constructor
        /// adds one default entry when an assembly name is given.
        /// </summary>
        public ICollection<string> KeyNamespaces { get; private set; } = new List<string>();
        public LocalizationNotFoundMode LocalizationMode { get; set; } = LocalizationNotFoundMode.SilentFallbackToEnglish;

        public AssemblyResources(string assemblyName = null)
        {
            AssemblyName = assemblyName;
            SetDefaultParams();
        }

        public string AssemblyName { get; set; }
        public Assembly Assembly { get; internal set; }
        public bool IsMainAssembly { get; set; }
        public string ResourceFile { get; set; }

        /// <summary>
        /// Fills only values that are still missing, so assembly name "Demo" yields namespace
        /// "Demo.Keys" and file "Demo.resx". With no name nothing is set, and HasValidParams stays
        /// false.
        /// </summary>
        public void SetDefaultParams()
        {
            if (string.IsNullOrEmpty(AssemblyName))
            {
                return;
            }

            if (KeyNamespaces.Count == 0)
            {
                KeyNamespaces.Add(AssemblyName + ".Keys");
            }

            if (string.IsNullOrEmpty(ResourceFile))
            {
                ResourceFile = AssemblyName + ".resx";
            }
        }

        public bool HasValidParams()
        {
            if (string.IsNullOrEmpty(AssemblyName)) { return false; }

            if (KeyNamespaces.Count == 0) { return false; }

            if (string.IsNullOrEmpty(ResourceFile)) { return false; }

            return true;
        }

        /// <summary>
        /// A failed Assembly.Load is swallowed, and Load then returns without registering anything
        /// if Assembly is still null.
        /// </summary>
        public void Load()
        {
            if (!HasValidParams())
            {
                return;
            }

            // try to load assembly
            try
            {
                Assembly = Assembly.Load(AssemblyName);
            }
            catch (System.Exception) { }

            if (Assembly == null)
            {
                return;
            }

            // load resources
            ResxLoader.Instance.LoadResourcesFrom(this);

            // load keys
            Keys.KeyLoader.Instance.LoadKeysFrom(this);
        }

        public static AssemblyResources From(string assemblyName)
        {
            return new AssemblyResources(assemblyName);
        }
    }

    public static class AssemblyResourcesExtensions
    {
        /// <summary>
        /// The constructor has already added the default namespace, so this appends to it;
        /// SetKeyNamespace instead replaces the list with a single entry.
        /// </summary>
        public static IAssemblyResources AddKeyNamespace(this IAssemblyResources resource, string keyNamespace)
        {
            resource.KeyNamespaces.Add(keyNamespace);
            return resource;
        }
        public static IAssemblyResources SetKeyNamespace(this IAssemblyResources resource, string keyNamespace)
        {
            resource.KeyNamespaces.Clear();
            resource.KeyNamespaces.Add(keyNamespace);
            return resource;
        }
        public static IAssemblyResources SetResourceFile(this IAssemblyResources resource, string resourceFile)
        {
            resource.ResourceFile = resourceFile;
            return resource;
        }
        public static IAssemblyResources SetAsMainAssembly(this IAssemblyResources resource)
        {
            resource.IsMainAssembly = true;
            return resource;
        }
        public static IAssemblyResources SetLocalizationMode(this IAssemblyResources resource, LocalizationNotFoundMode mode)
        {
            resource.LocalizationMode = mode;
            return resource;
        }

        /// <summary>
        /// Prefixes the assembly short name unless the file already starts with it, so
        /// "Strings.resx" in assembly "Demo" becomes "Demo.Strings.resx" while "Demo.resx" stays as
        /// is. Returns empty when there is no file or no loaded assembly.
        /// </summary>
        internal static string GetResourceName(this IAssemblyResources resource)
        {
            var resourceName = resource.ResourceFile;
            if (string.IsNullOrEmpty(resourceName) || resource.Assembly == null)
            {
                return string.Empty;
            }

            var assemblyName = resource.Assembly.ShortName();
            if (!resourceName.StartsWith(assemblyName))
            {
                resourceName = assemblyName + "." + resource.ResourceFile;
            }
            return resourceName;
        }
    }
}
