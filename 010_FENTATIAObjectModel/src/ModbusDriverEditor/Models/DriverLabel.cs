/*
 * Holds a text Desc and an integer Value tagged with a language string. The tag is resolved to the
 * language enum by matching enum descriptions. Equality compares Lang, Desc and Value.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverLabel
    {
        public const string DefaultLanguage = "english";
        public string Lang { get; set; } = DefaultLanguage;

        public DriverLabel()
        {

        }

        /// <summary>
        /// Lang keeps its initializer value "english".
        /// </summary>
        public DriverLabel(int value, string label)
        {
            Value = value;
            Desc = label;
        }

        /// <summary>
        /// Lang field as LanguageType
        /// </summary>
        public FentatiaDriverLanguageType LangType
        {
            get
            {
                // Scans every enum value on each read and compares its description with Lang
                // exactly. A null Lang or an unmatched one falls back to ENGLISH.
                foreach (FentatiaDriverLanguageType lang in Enum.GetValues(typeof(FentatiaDriverLanguageType)))
                {
                    if (lang.GetDescription() == this.Lang)
                        return lang;
                }
                return FentatiaDriverLanguageType.ENGLISH;
            }
        }

        public string Desc { get; set; }
        public int Value { get; set; }
        public bool IsDefault { get; set; }

        public DriverLabel GetCopy()
        {
            return new DriverLabel()
            {
                Lang = Lang,
                Desc = Desc,
                Value = Value,
                IsDefault = IsDefault
            };
        }

        public override bool Equals(object obj)
        {
            var label = obj as DriverLabel;
            // Strings compare ordinally and case-sensitively, so "English" and "english" labels
            // are not equal.
            return label != null &&
                   Lang == label.Lang &&
                   Desc == label.Desc &&
                   Value == label.Value;
        }

        /// <summary>
        /// Like Equals, this hash leaves IsDefault out, so equal labels hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -242311886;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Lang);
            // LangType is derived only from Lang, so adding it keeps equal labels hashing alike.
            hashCode = hashCode * -1521134295 + LangType.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Desc);
            hashCode = hashCode * -1521134295 + Value.GetHashCode();
            return hashCode;
        }
    }
}
