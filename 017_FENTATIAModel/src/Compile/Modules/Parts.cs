/*
 * Holds string constants whose values equal their names, so code can compare a part number against
 * Parts members instead of writing literals. Because they are const, their values are copied into
 * every assembly that uses them at compile time. Changing a value therefore has no effect on those
 * assemblies until they are rebuilt. Comparisons against them are plain string comparisons, so the
 * text must match exactly.
 */
namespace FENTATIA.Model.Compile.Modules;

/// <summary>
/// Part numbers of the wireless modules the bus compilers treat one by one, as the modules'
/// GetPartNumber returns them.
/// </summary>
public static class Parts
{
    public const string SBP2WREP230 = "SBP2WREP230";
    public const string SHA4XWLS4 = "SHA4XWLS4";
    public const string SHDWWISEN = "SHDWWISEN";
    public const string SHDWWISENIN1 = "SHDWWISENIN1";
    public const string SHE5XWLS4 = "SHE5XWLS4";
    public const string SHE5XWLS4BF = "SHE5XWLS4BF";
    public const string SHE5XWLS4BFT = "SHE5XWLS4BFT";
    public const string SHE5XWLS4WF = "SHE5XWLS4WF";
    public const string SHE5XWLS4WFT = "SHE5XWLS4WFT";
    public const string SHJWD200WE115 = "SHJWD200WE115";
    public const string SHJWD200WE230 = "SHJWD200WE230";
    public const string SHJWD200WEBLS230 = "SHJWD200WEBLS230";
    public const string SHJWD200WEWLS230 = "SHJWD200WEWLS230";
    public const string SHJWEM16A115 = "SHJWEM16A115";
    public const string SHJWEM16A230 = "SHJWEM16A230";
    public const string SHJWINS04115 = "SHJWINS04115";
    public const string SHJWINS04230 = "SHJWINS04230";
    public const string SHJWRE10AE115 = "SHJWRE10AE115";
    public const string SHJWRE10AE230 = "SHJWRE10AE230";
    public const string SHJWRE10AEBLS230 = "SHJWRE10AEBLS230";
    public const string SHJWRE10AEWLS230 = "SHJWRE10AEWLS230";
}
