/*
 * Reasons a link was skipped: output not copied, or exclusive target not copied.
 */
namespace FENTATIA.Model.Helpers
{
    public enum SkippedLinkReason
    {
        OutputNotCopied,
        ExclusiveTargetNotCopied
    }
}
