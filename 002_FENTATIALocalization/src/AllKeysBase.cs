/*
 * Collects localization key objects by reflection from the public static fields of key-holding
 * classes. A derived instance lazily fills its own list from its enclosing type the first time it
 * is searched or enumerated, while the static builder gathers keys from every top-level type in
 * the current and old key namespaces, then appends the empty key. Running each class constructor
 * first ensures static key fields are set before they are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization
{
    public class AllKeysBase : IEnumerable<BaseKey>
    {
        /// <summary>
        /// Decides whether UpdateList also descends into nested public types of the enclosing type;
        /// fixed at construction.
        /// </summary>
        bool _recursiveSearch;
        public AllKeysBase(bool recursiveSearch = false)
        {
            _recursiveSearch = recursiveSearch;
        }

        protected List<BaseKey> _keysList { get; private set; }

        public static List<BaseKey> OldKeysList { get; private set; }

        public static List<BaseKey> NewKeysList { get; private set; }

        protected void UpdateList()
        {
            // The default ToString gives the full type name, so for a nested class "A.B+C"
            // removing "+C" leaves "A.B", and keys are read from the enclosing type rather than
            // from this class.
            var type = Type.GetType(this.ToString().Replace("+" + this.GetType().Name, string.Empty));
            _keysList = SearchKeysInType(type,_recursiveSearch);

        }

        /// <summary>
        /// Depth-first: the type's own keys come first, then each nested type's keys in turn.
        /// Duplicates are kept and non-BaseKey or null fields are skipped.
        /// </summary>
        internal static List<BaseKey> SearchKeysInType(Type type, bool recursiveSearch)
        {
            var list = new List<BaseKey>();
            //must be called before GetFields in order to init static fields in which they are already
            //inserting keys in the list
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
           
            var fields = type.GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (var item in fields)
            {
                var key = item.GetValue(null) as BaseKey;
                if (key != null)
                {
                    list.Add(key);
                }
            }
            if (recursiveSearch)
            {
                // Recursion passes the same flag, so every nesting level is searched when it is
                // true.
                var nested = type.GetNestedTypes(BindingFlags.Public | BindingFlags.Static);
                foreach (var item in nested)
                {
                    var sublist = SearchKeysInType(item, recursiveSearch);
                    list.AddRange(sublist);
                }
            }
            return list;
        }

        /// <summary>
        /// Here you can update new keys and old keys.
        /// </summary>
        /// <returns></returns>
        internal static List<BaseKey> CreateAllKeysInNamespace()
        {
            //Update to new version
            string _namespace = "FENTATIA.Localization.Keys";
            string _oldNamespace = "FENTATIA.Localization.OldKeys";

            List<Type> types =
            System.Reflection.Assembly.GetExecutingAssembly().GetTypes().ToList();

            // The FullName check drops nested types, whose FullName contains '+', so only
            // top-level types are roots; their nested types are reached by the recursive search
            // below.
            var currentKeys = types.Where(t => t.Namespace == _namespace)
                .Where(t => t.FullName == _namespace + "." + t.Name)
                .ToList();

            var oldKeys = types.Where(t => t.Namespace == _oldNamespace)
                .Where(t => t.FullName == _oldNamespace + "." + t.Name)
                .ToList();

            // Current keys precede old keys, so a first-match search over the result prefers the
            // current namespace.
            var allKeys = currentKeys.Concat(oldKeys);


            List<BaseKey> keys = new List<BaseKey>();

            foreach (Type t in allKeys)
            {
                var sublist = SearchKeysInType(t,true);
                keys.AddRange(sublist);
            }

            OldKeysList = new List<BaseKey>(); //only used in NewKeys
            NewKeysList = new List<BaseKey>(); //only used in OldKeys

            // Appended last so the empty key is present even if no key types are found.
            keys.Add(BaseKey.Empty); //Add Empty key
            return keys;
        }


        /// <summary>
        /// Fills the list on first use, then returns the first key whose InnerKey matches.
        /// </summary>
        public virtual BaseKey Search(string innerKey)
        {
            if (_keysList == null)
            {
                UpdateList();
            }
            var res = _keysList.FirstOrDefault(x => x.InnerKey == innerKey);
            if (res == null)
            {
                // For "X.Menu+AllKeys" the reversed segments are AllKeys, Menu, X, so ElementAt(1)
                // yields "Menu" and the result is "Menu." plus innerKey; the name needs at least
                // two segments.
                return new Keys.MissingTranslationKey(ToString().Replace('+', '.').Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Reverse().ElementAt(1) + '.' + innerKey);
            }
            else
            {
                return res;
            }
        }

        #region IEnumerable<BaseKey> Members

        /// <summary>
        /// Enumeration also builds the list lazily, so it can be the first use instead of Search.
        /// </summary>
        public IEnumerator<BaseKey> GetEnumerator()
        {
            if (_keysList == null)
            {
                UpdateList();
            }
            return _keysList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
