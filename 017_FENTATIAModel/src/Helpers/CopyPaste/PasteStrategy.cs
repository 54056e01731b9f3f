using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers.CopyPaste
{
    /// <summary>
    /// Names the copies that a paste inserts after their source, so that they can be told apart.
    /// </summary>
    internal static class PasteStrategy
    {
        /// <summary>
        /// The copy takes the source's name followed by the paste counter, e.g. "Kitchen_2" for
        /// the second paste of "Kitchen". Without a counter the copy keeps the source's name.
        /// </summary>
        public static void UpdateCopiedElementName(IIdentificable source, IIdentificable copy, int? pasteCounter)
        {
            if (source == null || copy == null)
            {
                return;
            }

            copy.Name = pasteCounter.HasValue ? source.Name + "_" + pasteCounter.Value : source.Name;
        }
    }
}
