/*
 * Reports whether any consumed signal of a function item comes from a module with one specific
 * part number.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;

namespace FENTATIA.Model.Extensions
{
    public static class FunctionItemSignalExtensions
    {
        public static bool IsDimmer0v10v(this FunctionItemSignal fi)
        {
            var ret = false;

            foreach (var consSign in fi.ConsumedSignals())
            {
                // A signal without a module gives a null part number, which never equals the
                // string. The loop stops at the first match.
                ret = consSign.GetConsumedSignalsModule()?.PartNumber == "SH2D10V424";

                if (ret)
                    break;
            }

            return ret;
        }
    }
}
