/*
 * Editable grid row for one siren group link. It holds the persisted LinkGroups object separately
 * from working copies of its group index and inverted flag. The view model fills the copies on
 * load and writes them back on save. Each setter raises a change notification only when the value
 * really changes.
 */
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Pages.LinkGroups
{
    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        #region Fields

        /// <summary>
        /// Model object this row was loaded from or saved into; it stays null until a link is
        /// loaded or the row is first saved.
        /// </summary>
        private FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkGroups mLink;
        /// <summary>
        /// Index into the view model's InputGroupList, 0 to 2 for the groups defined there.
        /// </summary>
        private int mInputGroup;
        private bool mInverted;

        #endregion Fields

        #region Properties & commands

        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkGroups Link
        {
            get => mLink;
            set
            {
                if (Equals(mLink, value))
                {
                    return;
                }

                mLink = value;
                OnPropertyChanged();
            }
        }

        public int InputGroup
        {
            get => mInputGroup;
            set
            {
                if (mInputGroup == value)
                {
                    return;
                }

                mInputGroup = value;
                OnPropertyChanged();
            }
        }

        public bool Inverted
        {
            get => mInverted;
            set
            {
                if (mInverted == value)
                {
                    return;
                }

                mInverted = value;
                OnPropertyChanged();
            }
        }
        #endregion Properties & commands

        /// <summary>
        /// Row built from an element; it only forwards to the base constructor.
        /// </summary>
        public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm)
        {
        }

        /// <summary>
        /// Row built from a signal with a priority and option family; this is the form OnCreateRow
        /// uses.
        /// </summary>
        public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm)
        {
        }
    }

}
