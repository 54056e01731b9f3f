/*
 * Single-method contract that produces display text; FormatAsText is one implementation.
 */
namespace FENTATIA.Assets
{
    public interface IAssetFormatter
    {
        string ToFromattedText();
    }
}
