/*
 * Gives each localization key a leaf name and a dotted lookup path taken from the runtime name of
 * its nested key class, and hands every text lookup for the key to Culture.Instance.
 * LocalizationHelperKey builds the dotted path. OldLocalizationHelperKey turns that path into an
 * underscore form with a few rewrites. AutoLocalizationHelperKey picks between the two forms by
 * namespace. Keys can also point to an older key through OldResxKey.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.Localization.Keys
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class BaseKey : ILocalizationKey, IComparable
    {
        #region [INTERNAL]
        [Obsolete]
        internal BaseKey OldResxKey;
        static List<BaseKey> _allKeys = null;
        public static readonly EmptyKey Empty = new EmptyKey();
        #endregion

        #region [PRIVATE]
        /// <summary>
        /// Follows the OldResxKey chain to its last link and returns that key, or this key when
        /// nothing is linked; the chain must end, because a loop would never exit.
        /// </summary>
        internal BaseKey LastLinkedKey 
        {
            get 
            {
                BaseKey key = this;
                while(key.OldResxKey != null)
                    key = key.OldResxKey;
                return key;
            }
        }

        /// <summary>
        /// Filled by AllKeysBase.CreateAllKeysInNamespace on the first read and cached in _allKeys,
        /// so later reads get the same list.
        /// </summary>
        internal static List<BaseKey> AllKeys
        {
            get
            {
                if (_allKeys == null)
                    _allKeys = AllKeysBase.CreateAllKeysInNamespace();
                return _allKeys;
            }
        }
        #endregion

        #region [PUBLIC]
        public string InnerKey { get; protected set; }

        public virtual string FullKey
        {
            get 
            {
                return LocalizationHelperKey();
            }
        }

        public BaseKey(string key, BaseKey oldResxKey = null)
        {
            InnerKey = key;
            OldResxKey = oldResxKey;
        }

        /// <summary>
        /// A null key becomes an empty string; any other key is localized with a null culture.
        /// </summary>
        public static implicit operator String(BaseKey key)
        {
            if (key == null)
                return string.Empty;
            return key.Localize(null);
        }

        /// <summary>
        /// Returns localized text rather than the type name, which is why LocalizationHelperKey
        /// calls base.ToString() and so avoids running this override.
        /// </summary>
        public override string ToString()
        {
            return Localize();
        }

        #region [TYPED LOCALIZERS]
        public virtual string Localize(CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeKey(this, culture);
        }

        public virtual string LocalizeTooltip(CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeTooltip(this, culture);
        }

        public virtual string LocalizeSymbol(CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeSymbol(this, culture);
        }

        public virtual string LocalizeWithPostfix(string postfix, CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeWithPostfix(this, postfix, culture);
        }
        #endregion
        #endregion

        #region [ICOMPARABLE]
        /// <summary>
        /// Compares localized texts with string.CompareTo, which uses the current culture; a null
        /// argument counts as an empty string.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = (obj == null) ? string.Empty : obj.ToString();
            return ToString().CompareTo(other);
        }
        #endregion

        #region [INTERNAL]
        internal string LocalizationHelperKey()
        {
            // The runtime type name, e.g.
            // FENTATIA.Localization.Keys.Configuration+UserMessages+Errors+Key, loses its three
            // namespace parts and the trailing +Key, giving
            // Configuration.UserMessages.Errors.SubnetFull for SubnetFull.
            string key = base.ToString();
                
            // GET TYPE ONLY
            //
           for (int i = 0; i < 3; i++)
           {
               // When no dot is left, IndexOf gives -1, index becomes 0 and the name stays as it
               // is.
               int index = key.IndexOf('.') + 1;
               if (index > 0)
                 key = key.Substring(index);
           }

           // A name with no '+', or with '+' only at position 0, keeps its last part.
           int index2 = key.LastIndexOf('+');
           if (index2 > 0)
               key = key.Substring(0,index2);
                
           char sep = '.';
           key = key.Replace('+', sep);
           
           key += sep + InnerKey;

           return key;
        }

        internal string OldLocalizationHelperKey()
        {
            // For example, Configuration.UserMessages.Errors.SubnetFull becomes
            // Configuration_UserMessages_Errors_SubnetFull before the rewrites below.
            var key = LocalizationHelperKey();
            char separator = '_';
            key = key.Replace('.', separator).Replace('+', separator);
            return CheckForSpecialKeys(key);
        }

        internal string AutoLocalizationHelperKey()
        {
            // Key classes outside FENTATIA.Localization.Keys get the underscore form.
            if (!base.ToString().StartsWith("FENTATIA.Localization.Keys"))
                return OldLocalizationHelperKey();
            return LocalizationHelperKey();
        }

        static string CheckForSpecialKeys(string helperKey)
        {
            // The break stops at the first listed fragment found, and Replace removes every
            // occurrence of it, so A_ResponseFactoryCmd_B becomes A_B.
            string[] toExclude = new string[] { "_ResponseFactoryCmd_" };
            foreach (var item in toExclude)
                if (helperKey.Contains(item))
                {
                    helperKey = helperKey.Replace(item, "_");
                    break;
                }

            // Index 13 is the underscore after Creating, so Task_Creating_Foo becomes
            // Task_CreatingFoo.
            if (helperKey.StartsWith("Task_Creating_"))
                helperKey = helperKey.Remove(13, 1);
            return helperKey;
        }
        #endregion

        #region [PROTECTED]
        /// <summary>
        /// Shows both helper forms as a dotted path; an underscore inside InnerKey also shows as a
        /// dot.
        /// </summary>
        protected virtual string DebuggerDisplay { get { return AutoLocalizationHelperKey().Replace('_', '.').TrimEnd('.'); } }
        #endregion
    }
}
