/*
 * A row of the link-outputs grid that adds an editable link, an inversion flag and an integer
 * output type to the shared row base. The two constructors only forward either an element or a
 * signal with its priority and option family to that base. Each setter raises a change
 * notification only when the new value differs, so bound views are not refreshed for a repeated
 * assignment.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs
{
    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        private LinkOutputType link;
        private bool inverted;
        private int outputType;

        public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm) {}
        public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm) {}

        public LinkOutputType Link
        {
            get { return link; }
            set
            {
                // The static Equals accepts a null current or new value, so assigning null when
                // the link is already null raises no notification.
                if (Equals(link, value)) return;
                link = value;
                OnPropertyChanged("Link");
            }
        }

        public bool Inverted
        {
            get { return inverted; }
            set
            {
                if (inverted == value) return;
                inverted = value;
                OnPropertyChanged("Inverted");
            }
        }

        public int OutputType
        {
            get { return outputType; }
            set
            {
                if (outputType == value) return;
                outputType = value;
                OnPropertyChanged("OutputType");
            }
        }
    }
}
