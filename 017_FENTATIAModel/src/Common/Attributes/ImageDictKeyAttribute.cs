using System;

namespace FENTATIA.Model.Common.Attributes
{
    /// <summary>
    /// Names the entry of the image dictionary that pictures a module class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ImageDictKeyAttribute : Attribute
    {
        public ImageDictKeyAttribute(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>
    /// The entries of the image dictionary that module classes refer to.
    /// </summary>
    public enum Keys
    {
        PNB4XLS4,
        PNBFWHUM,
        PNBH4RE16A4230,
        PNBH4RO5A2230
    }
}
