/*
 * Reads an enum member's Description attribute and lists every value of an enum type.
 * GetDescription returns null both when the value has no named member and when the member carries
 * no DescriptionAttribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            var type = value.GetType();
            // Enum.GetName returns null for a number with no matching member, such as one cast in
            // from an int, and that leads to the final null return.
            var name = Enum.GetName(type, value);
            if (name != null)
            {
                var field = type.GetField(name);
                if (field != null)
                {
                    if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attr)
                    {
                        return attr.Description;
                    }
                }
            }
            return null;
        }
    }

    public static class Enum<T> where T : struct, IConvertible
    {
        /// <summary>
        /// T must be an enum type, because Enum.GetValues throws ArgumentException for any other
        /// type. The struct, IConvertible constraint does not enforce this.
        /// </summary>
        public static IEnumerable<T> EnumToList() => Enum.GetValues(typeof(T)).Cast<T>();
    }
}
