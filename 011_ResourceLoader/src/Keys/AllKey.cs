/*
 * Holds a searchable list of resource keys. The global instance is created lazily with recursive
 * search and already contains Key.Empty. Other instances hold the keys of one namespace and parent
 * key, filled by UpdateInnerListFrom. Searches compare full keys and, unless told to return null,
 * answer unknown keys with a MissingTranslationKey.
 */
using ResourceLoader.Interfaces;

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ResourceLoader.Keys
{
    public class AllKey : IAllKeys, IEnumerable<IResourceKey>, IEnumerable, IAllKeysInternal
    {
        private static IAllKeysInternal _instance;
        public static IAllKeys Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = CreateGlobalInstance();
                }
                return _instance;
            }
        }

        internal static IAllKeysInternal InternalInstance => (Instance as IAllKeysInternal);

        internal static void SetTestingInstance(IAllKeysInternal newInstance)
        {
            _instance = newInstance;
        }

        // ----------------------------------------------

        protected ICollection<IResourceKey> _innerKeys { get; private set; } = new List<IResourceKey>();
        public AllKey(bool recursiveSearch = false)
        {
            RecursiveSearch = recursiveSearch;
        }

        internal static AllKey CreateGlobalInstance()
        {
            return new AllKey(true)
            {
                _innerKeys =
                {
                    // the global all keys could search always the Empty key
                    Key.Empty
                }
            };
        }

        internal string Namespace { get; set; }
        internal string ParentKey { get; set; }
        internal string InnerKey { get; set; }
        internal bool RecursiveSearch { get; private set; }

        /// <summary>
        /// Both modes require an equal Namespace. Recursive search keeps keys whose parent key
        /// begins with ParentKey, so "App.Menu" also keeps "App.Menu.File", while the other mode
        /// needs an exact match. The list is replaced, not merged.
        /// </summary>
        internal void UpdateInnerListFrom(IEnumerable<IResourceKey> keysList)
        {
            if (RecursiveSearch)
            {
                _innerKeys = keysList.Where(x => x.Namespace == Namespace && x.ParentKey.StartsWith(ParentKey)).ToList();
            }
            else
            {
                _innerKeys = keysList.Where(x => x.Namespace == Namespace && x.ParentKey == ParentKey).ToList();
            }

        }

        ICollection<IResourceKey> IAllKeysInternal.InnerKeys()
        {
            return _innerKeys;
        }

        /// <summary>
        /// ParentKey "App.Menu" and "Save" give "App.Menu.Save"; without a parent the inner key is
        /// used alone.
        /// </summary>
        internal string ToFullSearchKey(string innerKey)
        {
            return (ParentKey != null) ? ParentKey + "." + innerKey : innerKey;
        }

        public IResourceKey SearchInnerKey(string innerKey, bool nullResultIfMissing = false)
        {
            return SearchFullKey(ToFullSearchKey(innerKey), nullResultIfMissing);
        }

        /// <summary>
        /// Takes the first key with an equal full key, so any later duplicate is never returned.
        /// </summary>
        public IResourceKey SearchFullKey(string fullKey, bool nullResultIfMissing = false)
        {
            var result = _innerKeys.FirstOrDefault(x => x.FullKey == fullKey);
            if (!nullResultIfMissing && result == null)
            {
                return new MissingTranslationKey(fullKey);
            }

            return result;
        }

        [ExcludeFromCodeCoverage]
        public IEnumerator<IResourceKey> GetEnumerator()
        {
            return _innerKeys.GetEnumerator();
        }
        [ExcludeFromCodeCoverage]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
