/*
 * Declares the single Group.Properties.Title localization key as a static readonly Key.
 */
using System.Xml.Schema;
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class Group
{
    public static class Properties
    {
        public static readonly Key Title = "Title";
    }
}
