/*
 * One row of the output-link grid. It holds the stored temperature-system link and three editable
 * booleans. The view model copies Heat, Cool and Inverted from Link into the row on load, and
 * copies them back into Link on save. Each setter returns early on an unchanged value, so
 * PropertyChanged is raised only when a value actually changes.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages.LinkOutputs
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
        /// Null until a link is loaded or a save creates one.
        /// </summary>
        private LinkOutputTemperatureSystem _link;
        public LinkOutputTemperatureSystem Link
        {
            get => _link;
            set
            {
                // Equals compares with the link type's equality, which is reference equality
                // unless that type overrides it.
                if (Equals(_link, value))
                    return;
                _link = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Edited in the row and copied into Link.Inverted only when the row is saved.
        /// </summary>
        private bool _inverted;
        public bool Inverted
        {
            get => _inverted;
            set
            {
                if (_inverted == value)
                    return;
                _inverted = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors Link.Heat between load and save.
        /// </summary>
        private bool _heat;
        public bool Heat
        {
            get => _heat;
            set
            {
                if (_heat == value)
                    return;
                _heat = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors Link.Cool between load and save.
        /// </summary>
        private bool _cool;
        public bool Cool
        {
            get => _cool;
            set
            {
                if (_cool == value)
                    return;
                _cool = value;
                OnPropertyChanged();
            }
        }

        #endregion

    }
}
