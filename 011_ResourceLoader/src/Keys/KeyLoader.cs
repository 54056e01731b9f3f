/*
 * Finds key objects in an assembly by reflection and names them from where they are declared.
 * LoadKeysFrom picks the top-level types of each configured namespace, and LoadKeysInType walks
 * each type and its nested types. Every Key found gets its namespace, dotted parent path and field
 * name, and is added both to the shared inner-key collection of AllKey.InternalInstance and to the
 * returned list. An AllKey field is named the same way but is not returned; it is filled with the
 * keys of its own type and of all nested types.
 */
using System.Collections.Generic;
using System.Linq;
using ResourceLoader.Interfaces;

namespace ResourceLoader.Keys
{
	internal class KeyLoader : IKeyLoader
	{
		/// <summary>
		/// Created on first read of Instance unless a test instance was set first.
		/// </summary>
		private static IKeyLoader _instance;
		public static IKeyLoader Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new KeyLoader();
				}
				return _instance;
			}
		}

		internal static void SetTestingInstance(IKeyLoader newInstance)
		{
			_instance = newInstance;
		}

		#region Load keys from assembly

		public IList<IResourceKey> LoadKeysFrom(IAssemblyResources resourceInfo)
		{
			var newKeys = new List<IResourceKey>();
			// An empty list is returned when there is no assembly or no namespace to scan.
			if (resourceInfo?.Assembly == null)
			{
				return newKeys;
			}

			if (resourceInfo.KeyNamespaces.Count == 0)
			{
				return newKeys;
			}

			var rootKeysClasses = resourceInfo.Assembly.GetTypes().ToList();
			foreach (var keysNamespace in resourceInfo.KeyNamespaces)
			{
				// Nested types have '+' in FullName, so only top-level types pass: "App.Keys.Menu"
				// matches namespace "App.Keys", but "App.Keys.Menu+File" does not.
				var rootSubKeysClasses = rootKeysClasses
					.Where(t => t.Namespace == keysNamespace)
					.Where(t => t.FullName == keysNamespace + "." + t.Name)
					.ToList();

				foreach (var type in rootSubKeysClasses)
				{
					var staticKeys = LoadKeysInType(type, keysNamespace, AllKey.InternalInstance.InnerKeys());
					newKeys.AddRange(staticKeys);
				}
			}

			return newKeys;
		}

		/// <summary>
		/// Strips the base namespace and its dot and turns nested-type separators into dots:
		/// "App.Keys.Menu+File" with base "App.Keys" gives "Menu.File".
		/// </summary>
		internal static string ToParentKey(string fullName, string baseNamespace)
		{
			if (fullName.StartsWith(baseNamespace))
			{
				fullName = fullName.Substring(baseNamespace.Length + 1);
			}
			const char dot = '.';
			fullName = fullName.Replace('+', dot);
			return fullName;
		}

		internal IList<IResourceKey> LoadKeysInType(System.Type type, string baseNamespace, ICollection<IResourceKey> globalKeysList)
		{
			var cachedKeys = new List<IResourceKey>();
			var allKeys = new List<AllKey>();

			// Runs the static constructor first, so the static fields already hold their key
			// objects when they are read below.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			var keysField = type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			foreach (var keyField in keysField)
			{
				// The fields are static, so there is no instance to read from and null is passed.
				var staticObj = keyField.GetValue(null);
				var key = staticObj as Key;
				var allKey = staticObj as AllKey;
				if (key != null)
				{
					key.Namespace = baseNamespace;
					key.ParentKey = ToParentKey(keyField.DeclaringType.FullName, baseNamespace);
					key.InnerKey = keyField.Name;
					globalKeysList.Add(key);
					cachedKeys.Add(key);
				}
				else if (allKey != null)
				{
					allKey.Namespace = baseNamespace;
					allKey.ParentKey = ToParentKey(keyField.DeclaringType.FullName, baseNamespace);
					allKey.InnerKey = keyField.Name;
					allKeys.Add(allKey);
				}
			}

			// Recursion passes the same global list down, so keys from every depth land in the
			// shared collection.
			var nestedTypes = type.GetNestedTypes(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			foreach (var nestedType in nestedTypes)
			{
				var childKeys = LoadKeysInType(nestedType, baseNamespace, globalKeysList);
				cachedKeys.AddRange(childKeys);
			}

			// AllKeys are filled only after the recursion, so they see the keys of this type and
			// of all nested types.
			foreach (var allKey in allKeys)
			{
				allKey.UpdateInnerListFrom(cachedKeys);
			}

			return cachedKeys;
		}

		#endregion
	}
}
