/*
 * Shows a multigate function's configured logic mode as text in the row's first additional label,
 * and leaves the icons untouched. The mode is read from the function's parameters in the
 * installation; the event is only checked for its type.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy;
using System.Windows;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class MultigateFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {

        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionMultigate)) return;

            IFunction fx = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;
            if (fx == null) return;

            var fn = new FnMultigate001(fx);

            // Functions with any other part number return here with the label unchanged.
            if (fx.PartNumber != "FN__Multigate001") return;

            rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;

            // These checks have no else branches, so when several flags are true the last one
            // wins, Nor taking precedence. When none is true, the label is made visible but keeps
            // its previous content.
            if (fn.PortMode.And.CurrentValue)
            {
                rowToUpdate.AdditionalLabel1Content = "And";
            }
            if (fn.PortMode.Or.CurrentValue)
            {
                rowToUpdate.AdditionalLabel1Content = "Or";
            }
            if (fn.PortMode.Xor.CurrentValue)
            {
                rowToUpdate.AdditionalLabel1Content = "Xor";
            }
            if (fn.PortMode.Not.CurrentValue)
            {
                rowToUpdate.AdditionalLabel1Content = "Not";
            }
            if (fn.PortMode.Nand.CurrentValue)
            {
                rowToUpdate.AdditionalLabel1Content = "Nand";
            }
            if (fn.PortMode.Nor.CurrentValue)
            {
                rowToUpdate.AdditionalLabel1Content = "Nor";
            }
        }
    }
}
