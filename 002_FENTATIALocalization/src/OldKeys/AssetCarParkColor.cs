/*
 * Key constants in the OldKeys namespace for car park asset colors: one Key per color name plus
 * Off, all created from string literals through the implicit conversion.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static partial class ObjectModel
    {
        /// <summary>
        /// A static, non-partial class with Key and AllKey types but no StringKey, unlike the
        /// classes in the Keys namespace.
        /// </summary>
        public static class AssetCarParkColor
        {
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            public static readonly Key Red = "Red";
            public static readonly Key Green = "Green";
            public static readonly Key Blue = "Blue";
            public static readonly Key Orange = "Orange";
            public static readonly Key Pink = "Pink";
            public static readonly Key Yellow = "Yellow";
            public static readonly Key Cyano = "Cyano";
            public static readonly Key White = "White";
            public static readonly Key Purple = "Purple";
            public static readonly Key Off = "Off";
            /// <summary>
            /// Last field, so all ten color keys exist before AllKey is constructed.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
