/*
 * Decides whether a candidate version string counts as a new release against WorkSpace.Release,
 * using the operator from an update rule. It returns the parsed ToolRelease when the rule holds.
 * It returns null otherwise, including for empty input, an invalid version or an unknown operator.
 */
namespace FENTATIA.Model.WorkSpace.Upgrade
{
    public static class ToolReleaseHelper
    {

        // return NUOVA release... se niente null
        public static ToolRelease GetNewRelease(string newVer, string compare)
        {
            if (string.IsNullOrEmpty(newVer)) return null;
            if (string.IsNullOrEmpty(compare)) return null;

            var rel = new ToolRelease(newVer);
            if (!rel.Valid) return null;

            switch (compare)
            {
                case "<":

                    if (WorkSpace.Release.Major > rel.Major) return null;

                    if (WorkSpace.Release.Major < rel.Major) return rel;

                    if (WorkSpace.Release.Minor > rel.Minor) return null;

                    if (WorkSpace.Release.Minor < rel.Minor) return rel;

                    if (WorkSpace.Release.Update > rel.Update) return null;

                    if (WorkSpace.Release.Update < rel.Update) return rel;

                    if (WorkSpace.Release.Target > rel.Target) return null;

                    if (WorkSpace.Release.Target < rel.Target) return rel;

                    if (WorkSpace.Release.ValDate > rel.ValDate) return null;

                    if (WorkSpace.Release.ValDate < rel.ValDate) return rel;

                    if (WorkSpace.Release.ValTime > rel.ValTime) return null;

                    if (WorkSpace.Release.ValTime < rel.ValTime) return rel;

                    if (WorkSpace.Release.MS > rel.MS) return null;

                    if (WorkSpace.Release.MS < rel.MS) return rel;

                    if (WorkSpace.Release.RC > rel.RC) return null;

                    if (WorkSpace.Release.RC < rel.RC) return rel;

                    break;

                // Same field order, but once Major through ValDate match, the candidate is
                // returned whenever the installed ValTime is not greater. An identical version
                // therefore counts as new here.
                case "<=":

                    if (WorkSpace.Release.Major > rel.Major) return null;

                    if (WorkSpace.Release.Major < rel.Major) return rel;

                    if (WorkSpace.Release.Minor > rel.Minor) return null;

                    if (WorkSpace.Release.Minor < rel.Minor) return rel;

                    if (WorkSpace.Release.Update > rel.Update) return null;

                    if (WorkSpace.Release.Update < rel.Update) return rel;

                    if (WorkSpace.Release.Target > rel.Target) return null;

                    if (WorkSpace.Release.Target < rel.Target) return rel;

                    if (WorkSpace.Release.ValDate > rel.ValDate) return null;

                    if (WorkSpace.Release.ValDate < rel.ValDate) return rel;

                    if (WorkSpace.Release.ValTime > rel.ValTime) return null;

                    if (WorkSpace.Release.ValTime <= rel.ValTime) return rel;

                    if (WorkSpace.Release.MS > rel.MS) return null;

                    if (WorkSpace.Release.MS <= rel.MS) return rel;

                    if (WorkSpace.Release.RC > rel.RC) return null;

                    if (WorkSpace.Release.RC <= rel.RC) return rel;

                    break;

                case "=":

                    if ((WorkSpace.Release.Major != rel.Major) ||
                       (WorkSpace.Release.Minor != rel.Minor) ||
                       (WorkSpace.Release.Update != rel.Update) ||
                       (WorkSpace.Release.MS != rel.MS) ||
                       (WorkSpace.Release.RC != rel.RC))
                    {
                        rel = null;

                        break;
                    }

                    return rel;
                default:
                    return null;
            }

            // Reached after a break: equal versions under < or a mismatch under =.
            return null;
        }

        private static WorkSpace WorkSpace => WorkSpace.Instance;
    }

}
