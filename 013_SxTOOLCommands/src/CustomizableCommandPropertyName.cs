/*
 * Holds one shared PropertyChangedEventArgs for each CustomizableCommand property, so raising a
 * change reuses the same object instead of allocating a new one each time.
 */
using System.ComponentModel;

namespace SxTOOL.Commands
{
    /// <summary>
    /// The change notifications of <see cref="CustomizableCommand"/>'s properties, built once.
    /// </summary>
    internal static class CustomizableCommandPropertyName
    {
        public static readonly PropertyChangedEventArgs SystemName = new PropertyChangedEventArgs(nameof(CustomizableCommand.SystemName));
        public static readonly PropertyChangedEventArgs Command = new PropertyChangedEventArgs(nameof(CustomizableCommand.Command));
        /// <summary>
        /// nameof takes the name IsVisibile from the property itself, so the event carries that
        /// exact spelling.
        /// </summary>
        public static readonly PropertyChangedEventArgs IsVisibile = new PropertyChangedEventArgs(nameof(CustomizableCommand.IsVisibile));
        public static readonly PropertyChangedEventArgs LargeGlyph = new PropertyChangedEventArgs(nameof(CustomizableCommand.LargeGlyph));
        public static readonly PropertyChangedEventArgs Glyph = new PropertyChangedEventArgs(nameof(CustomizableCommand.Glyph));
        public static readonly PropertyChangedEventArgs Content = new PropertyChangedEventArgs(nameof(CustomizableCommand.Content));
    }
}
