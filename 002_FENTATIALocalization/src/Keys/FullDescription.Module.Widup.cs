/*
 * Declares the Key values of the Widup group under FullDescription.Module, adding one more nested
 * static class to the shared partial types; each field is set once from a literal identical to its
 * name.
 */
namespace FENTATIA.Localization.Keys;

public static partial class FullDescription
{
    public static partial class Module
    {
        public static class Widup
        {
            public static readonly ResourceLoader.Keys.Key SHA4XWLS4 = "SHA4XWLS4";
            public static readonly ResourceLoader.Keys.Key SHE5XWLS4 = "SHE5XWLS4";
            public static readonly ResourceLoader.Keys.Key SHDWWISEN = "SHDWWISEN";
            public static readonly ResourceLoader.Keys.Key SHDWWISENIN1 = "SHDWWISENIN1";
            public static readonly ResourceLoader.Keys.Key SHDWEM16A230 = "SHDWEM16A230";
            public static readonly ResourceLoader.Keys.Key SHDWRE16AE230 = "SHDWRE16AE230";
            /// <summary>
            /// The four SHE5XWLS4 variants here differ only in their final letters (BFT, WFT, BF,
            /// WF). Each literal is written out in full, so none of them depends on SHE5XWLS4.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SHE5XWLS4BFT = "SHE5XWLS4BFT";
            public static readonly ResourceLoader.Keys.Key SHE5XWLS4WFT = "SHE5XWLS4WFT";
            public static readonly ResourceLoader.Keys.Key SHE5XWLS4BF = "SHE5XWLS4BF";
            public static readonly ResourceLoader.Keys.Key SHE5XWLS4WF = "SHE5XWLS4WF";
            public static readonly ResourceLoader.Keys.Key SBP2WREP230 = "SBP2WREP230";
            /// <summary>
            /// Several names come in 115 and 230 forms, such as SHJWINS04115 and SHJWINS04230. The
            /// number is ordinary text in the literal, and each form needs its own line.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SHJWINS04115 = "SHJWINS04115";
            public static readonly ResourceLoader.Keys.Key SHJWINS04230 = "SHJWINS04230";
            public static readonly ResourceLoader.Keys.Key SHJWD200WE115 = "SHJWD200WE115";
            public static readonly ResourceLoader.Keys.Key SHJWD200WE230 = "SHJWD200WE230";
            public static readonly ResourceLoader.Keys.Key SHJWD200WEBLS230 = "SHJWD200WEBLS230";
            public static readonly ResourceLoader.Keys.Key SHJWD200WEWLS230 = "SHJWD200WEWLS230";
            public static readonly ResourceLoader.Keys.Key SHJWEM16A115 = "SHJWEM16A115";
            public static readonly ResourceLoader.Keys.Key SHJWEM16A230 = "SHJWEM16A230";
            public static readonly ResourceLoader.Keys.Key SHJWRE10AE115 = "SHJWRE10AE115";
            public static readonly ResourceLoader.Keys.Key SHJWRE10AE230 = "SHJWRE10AE230";
            public static readonly ResourceLoader.Keys.Key SHJWRE10AEBLS230 = "SHJWRE10AEBLS230";
            /// <summary>
            /// SHJWRE10AEWLS230 mirrors SHJWRE10AEBLS230 above, with W in place of B.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key SHJWRE10AEWLS230 = "SHJWRE10AEWLS230";
        }

    }
}
