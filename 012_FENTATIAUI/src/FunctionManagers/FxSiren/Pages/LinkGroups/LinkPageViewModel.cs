/*
 * Edits siren input-group links: each row pairs a signal with a chosen input group index and an
 * inverted flag. The overrides shuttle those two values between the editable row and its
 * LinkGroups model object. Load copies from the model into the row, save writes back, sets the
 * link id and registers it with the local group, and undo reloads from the model. Paste copies
 * from one row to another, and default resets. Rows of any other type are ignored by every
 * override except the load and save casts.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Pages.LinkGroups
{
    /// <summary>
    /// LinkPageViewModel
    /// </summary>
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// Maps group index to the label shown for it; the indices are the values stored in a row's
        /// InputGroup.
        /// </summary>
        private IDictionary<int, string> mInputGroupList;

        #endregion Fields

        #region Properties & commands

        public IDictionary<int, string> InputGroupList
        {
            get => mInputGroupList;
            set
            {
                // Dictionaries compare by reference, so assigning a new dictionary with equal
                // content still raises the notification.
                if (Equals(mInputGroupList, value))
                {
                    return;
                }

                mInputGroupList = value;
                OnPropertyChanged();
            }
        }
    
        #endregion Properties & commands

        #region Constructors

        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm, bool showLocal = true, bool showGlobal = true ) : base(localGroup, signalGroup, fmvm, showLocal, showGlobal)
        {
            // Indices 0 to 2 show as "Group 1" to "Group 3"; for example, InputGroup 1 displays
            // "Group 2".
            InputGroupList = new Dictionary<int, string>
            {
                {0, "Group 1"},
                {1, "Group 2"},
                {2, "Group 3"},
            };
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Every row this page creates is a LinkPageViewModelRow, which the casts in the other
        /// overrides depend on.
        /// </summary>
        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            // A direct cast of null gives null and returns below, but a row of another type
            // throws.
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
            {
                return;
            }

            // A link that is not LinkGroups leaves Link null, and the row keeps its current group
            // and inverted values.
            row.Link = link as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkGroups;
            if (row.Link != null)
            {
                row.InputGroup = row.Link.Group;
                row.Inverted = row.Link.Inverted;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
            {
                return;
            }

            // Rows without a saved link get a fresh model object, so a row added in the grid is
            // persisted on its first save.
            if (row.Link == null)
            {
                row.Link = new FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkGroups();
            }

            row.Link.Group = row.InputGroup;
            row.Link.Inverted = row.Inverted;
            // The link is keyed by the signal's UId, which ties the stored link back to the row's
            // signal.
            row.Link.Id = row.Signal.UId;
            LocalGroup.AddToLinks(row.Link);

        }

        protected override void OnLocalPaste(LinkPageViewModelRowBase source, LinkPageViewModelRowBase dest)
        {
            var srcRow = source as LinkPageViewModelRow;
            var destRow = dest as LinkPageViewModelRow;
            if (srcRow == null)
            {
                return;
            }

            if (destRow == null)
            {
                return;
            }

            // Only the edited values are copied; the destination keeps its own signal and Link.
            destRow.InputGroup = srcRow.InputGroup;
            destRow.Inverted = srcRow.Inverted;
        }

        protected override void OnLocalUndo(LinkPageViewModelRowBase row)
        {
            var thisRow = row as LinkPageViewModelRow;
            if (thisRow == null)
            {
                return;
            }

            // A row that was never saved has no Link to restore from and is left unchanged.
            if (thisRow.Link != null)
            {
                thisRow.InputGroup = thisRow.Link.Group;
                thisRow.Inverted = thisRow.Link.Inverted;
            }
        }

        protected override void OnLocalDefault(LinkPageViewModelRowBase row)
        {
            var thisRow = row as LinkPageViewModelRow;
            if (thisRow == null)
            {
                return;
            }

            // Group index 0 is the first entry in InputGroupList, shown as "Group 1".
            thisRow.InputGroup = 0;
            thisRow.Inverted = false;
        }

        #endregion Methods

    }
}
