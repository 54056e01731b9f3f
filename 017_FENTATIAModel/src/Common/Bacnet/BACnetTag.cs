namespace FENTATIA.Model.Common.Bacnet;

/// <summary>
/// Decodes the fields of a tag byte.
/// </summary>
public static class BACnetTag
{
    /// <summary>
    /// Tag number held in the upper four bits.
    /// </summary>
    /// <param name="tag">tag</param>
    /// <returns>Tag number, 0 to 15.</returns>
    public static byte TagNumber(byte tag) => (byte)((tag >> 4) & 0x0f);

    /// <summary>
    /// Tag class: application or context-specific
    /// </summary>
    /// <param name="tag">tag</param>
    /// <returns>0 for application tagged (primitive) or 1 for context-specific tagged.</returns>
    public static byte Class(byte tag) => (byte)((tag >> 3) & 0x1);

    /// <summary>
    /// Length/value/type field held in the lower three bits.
    /// </summary>
    /// <param name="tag">tag</param>
    /// <returns>Length/value/type, 0 to 7.</returns>
    public static byte LenValType(byte tag) => (byte)(tag & 0x7);
}
