/*
 * Resource keys that localize themselves. A Key knows its namespace, parent key and inner key, and
 * its full key is non-empty only once all three are set. Every Localize call is passed to
 * Culture.Instance, which may follow LinkedKey to another key. Implicit conversions let a string
 * become an unloaded Key and a Key become its localized text. EmptyKey is a shared key that
 * localizes to an empty string.
 */
using ResourceLoader.Interfaces;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace ResourceLoader.Keys
{
    public class EmptyKey : Key
    {
        internal EmptyKey() : base(string.Empty)
        {
            InnerKey = "EmptyKey";
        }

        /// <summary>
        /// Returns "EmptyKey" rather than the usual parent-dot-inner form, and searches for the
        /// empty key match this value.
        /// </summary>
        public override string FullKey => InnerKey;

        public override bool HasBeenLoaded => true;

        public override string Localize(CultureInfo culture = null)
        {
            return string.Empty;
        }
        public override string LocalizeTooltip(CultureInfo culture = null)
        {
            return string.Empty;
        }
        public override string LocalizeSymbol(CultureInfo culture = null)
        {
            return string.Empty;
        }
        public override string LocalizeWithPostfix(string postfix, CultureInfo culture = null)
        {
            return string.Empty;
        }

        [ExcludeFromCodeCoverage]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override string DebuggerDisplay => FullKey;
    }

    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class Key : IResourceKey, ILocalizationKey, IComparable
    {
        /// <summary>
        /// Created by the static constructor, so it exists before any Key member is used.
        /// </summary>
        public static readonly EmptyKey Empty;

        static Key()
        {
            Empty = new EmptyKey();
        }

        public Key(string innerKey)
        {
            InnerKey = innerKey;
        }

        internal Key(string innerKey, Key linkedKey): this(innerKey)
        {
            LinkedKey = linkedKey;
        }

        public string Namespace { get; internal set; }
        public string ParentKey { get; internal set; }
        public string InnerKey { get; internal set; }
        /// <summary>
        /// Parent "App.Menu" and inner "Save" give "App.Menu.Save"; if any of the three parts is
        /// null the result is empty.
        /// </summary>
        public virtual string FullKey
        {
            get
            {
                if (!HasBeenLoaded)
                {
                    return string.Empty;
                }
                return string.Format($"{ParentKey}.{InnerKey}");
            }
        }

        public virtual bool HasBeenLoaded
        {
            get
            {
                return Namespace != null && ParentKey != null && InnerKey != null;
            }
        }

        public IResourceKey LinkedKey { get; private set; }
        /// <summary>
        /// The new key has a null inner key, so it is never loaded itself and its text comes from
        /// the key it links to.
        /// </summary>
        public static Key LinkTo(Key linkedKey)
        {
            return new Key(null) { LinkedKey = linkedKey };
        }

        /// <summary>
        /// Converting to string localizes in the current culture; a null Key throws.
        /// </summary>
        public static implicit operator string(Key key)
        {
            return key.Localize();
        }
        public override string ToString()
        {
            return Localize();
        }
        public static implicit operator Key(string innerKey)
        {
            return new Key(innerKey);
        }

        public virtual string Localize(CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeKey(this, culture);
        }

        public virtual string LocalizeTooltip(CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeTooltip(this, culture);
        }

        /// <summary>
        /// The localized text is used as a format string with placeholder {0}. If formatting
        /// throws, for example on a null parameter, the unformatted text is returned.
        /// </summary>
        public string LocalizeWithParam(object Param, CultureInfo culture = null)
        {
            var localized = Localize(culture);
            try
            {
                return string.Format(localized, Param.ToString());
            }
            catch (Exception)
            {
                return localized;
            }
        }

        public string LocalizeWithParam(object Param1, object Param2, CultureInfo culture = null)
        {
            var localized = Localize(culture);
            try
            {
                return string.Format(localized, Param1.ToString(), Param2.ToString());
            }
            catch (Exception)
            {
                return localized;
            }
        }

        public virtual string LocalizeSymbol(CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeSymbol(this, culture);
        }
        public virtual string LocalizeWithPostfix(string postfix, CultureInfo culture = null)
        {
            return Culture.Instance.LocalizeWithPostfix(this, postfix, culture);
        }

        /// <summary>
        /// Compares localized texts, so ordering depends on the current language. A null argument
        /// is compared as an empty string, and if either text is null the result is 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            var aSimpleString = string.Empty;
            var mySimpleString = this.ToString();

            if (obj != null)
            {
                aSimpleString = obj.ToString();
            }
            
            if (aSimpleString != null && mySimpleString != null)
            {
                return mySimpleString.CompareTo(aSimpleString);
            }
            return 1;
        }

        [ExcludeFromCodeCoverage]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected virtual string DebuggerDisplay => FullKey.TrimEnd('.');
    }
}
