/*
 * Turns a string into a member of enum type T, returning default(T) instead of throwing when the
 * name is unknown.
 */
using System;

namespace FENTATIA.Model.Extensions
{
    public static class ElementEnumeratesExtensions
    {
        public static T TryParse<T>(this string stringaEnumerato)
        {
            T risultato = default(T);
            // IsDefined matches names exactly, so a differently cased name or a numeric string
            // gives default(T).
            if (Enum.IsDefined(typeof(T), stringaEnumerato))
              risultato = (T)Enum.Parse(typeof(T), stringaEnumerato);
            return risultato;
        }
    }
}
