/*
 * One row of the zone-link grid. It holds only the BaseLink that the view model loads and saves
 * for the row's signal. PropertyChanged is raised only when a different link is assigned.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages.LinkTemperatureZones
{
    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        #region Constructor
        public LinkPageViewModelRow(Model.Core.IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm)
        {
        }

        public LinkPageViewModelRow(
            Model.Core.Signals.ISignal iSig, int priority, Model.Common.OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm)
        {
        }
        #endregion

        #region Properties ============================================================================================


        /// <summary>
        /// Null until a link is loaded. On save, a missing link is replaced with a new BaseLink
        /// whose Id is the signal's UId.
        /// </summary>
        private BaseLink _link;
        public BaseLink Link
        {
            get => _link;
            set
            {
                if (Equals(_link, value))
                    return;
                _link = value;
                OnPropertyChanged();
            }
        }
        #endregion

    }
}
