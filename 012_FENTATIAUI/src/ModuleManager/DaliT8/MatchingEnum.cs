/*
 * Matching results with MatchingEmpty at zero; the Sa errors are split into a field case and a
 * project case.
 */
namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public enum MatchingEnum
    {
        MatchingEmpty,
        Matching,
        MatchingError,
        MatchingReadyFor,
        MatchingWas,
        MatchingSaFieldError,
        MatchingSaProjectError

    }
}
