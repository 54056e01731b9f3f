using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    /// <summary>
    /// Row of the plain link page: one signal with the link it has in the local group, whatever
    /// its link type.
    /// </summary>
    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        private BaseLink _link;

        public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm)
            : base(iEle, vm)
        {
        }

        public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm)
            : base(iSig, priority, optf, vm)
        {
        }

        /// <summary>
        /// Null until the row is loaded from a stored link or checked; save creates a default one.
        /// </summary>
        public BaseLink Link
        {
            get { return _link; }
            set
            {
                if (Equals(_link, value))
                    return;

                _link = value;
                OnPropertyChanged("Link");
            }
        }

        /// <summary>
        /// Set when the link was reset, so its editor starts from the defaults.
        /// </summary>
        public bool RequireDefault { get; set; }
    }
}
