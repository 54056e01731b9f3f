/*
 * Sub-row for an additional function state that sets SystemName to
 * DiagnosticFamily.AdditionalState when constructed.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    public class SubRowFunctionStateAdditionalViewModel : SubRowFunctionStateBaseViewModel
    {
        public SubRowFunctionStateAdditionalViewModel()
        {
            this.SystemName = DiagnosticFamily.AdditionalState;
        }
    }
}
