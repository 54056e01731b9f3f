/*
 * Fills the link grid's rows with LinkMessage data: the row factory makes LinkPageViewModelRow
 * instances, OnLoadRow copies a stored link into the row's editable fields, and OnSaveRow writes
 * them back into the link and registers it with LocalGroup. Paste, undo and default change only
 * the row's fields and leave the stored link untouched until the next save. Load, undo and save
 * map Link.Ordinal to the base row's Index, while paste and default set the row's own Ordinal.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.Model.Core.Functions.LocalGroup;

namespace FENTATIA.UI.FunctionManagers.FxSmsMail.Pages.LinkMessage
{
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(
            LocalGroupOptions localGroup,
            LocalGroupSignals signalGroup,
            FunctionManagerBaseViewModel fmvm,
            bool showLocal = true,
            bool showGlobal = true)
            : base(localGroup, signalGroup, fmvm, showLocal, showGlobal)
        {
        }

        protected override LinkPageViewModelRowBase OnCreateRow(
            FENTATIA.Model.Core.Signals.ISignal iSig,
            int priority,
            FENTATIA.Model.Common.OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            if (row == null) return;

            // A link of another type yields null, and the row then keeps whatever field values it
            // already had.
            row.Link = link as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMessage;

            if (row.Link != null)
            {
                row.FrontText = row.Link.FrontText;
                row.PostText = row.Link.PostText;
                row.Val = row.Link.Val;
                row.Lc = row.Link.Lc;
                row.Index = row.Link.Ordinal;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            LinkPageViewModelRow row = (LinkPageViewModelRow)rowBase;
            if (row == null) return;

            // A row with no stored link gets a new LinkMessage here, so saving always leaves
            // row.Link set.
            if (row.Link == null)
                row.Link =
                    new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMessage();

            row.Link.FrontText = row.FrontText;
            row.Link.PostText = row.PostText;
            row.Link.Val = row.Val;
            row.Link.Lc = row.Lc;
            row.Link.Ordinal = row.Index;
            // The link is keyed to the row's signal by its UId.
            row.Link.Id = row.Signal.UId;

            LocalGroup.AddToLinks(row.Link);
        }

        protected override void OnLocalPaste(
            LinkPageViewModelRowBase source,
            LinkPageViewModelRowBase dest)
        {
            LinkPageViewModelRow s = source as LinkPageViewModelRow;
            LinkPageViewModelRow d = dest as LinkPageViewModelRow;
            // Both rows must be message rows; otherwise nothing is copied.
            if (s == null) return;
            if (d == null) return;

            d.FrontText = s.FrontText;
            d.PostText = s.PostText;
            d.Val = s.Val;
            d.Lc = s.Lc;
            d.Ordinal = s.Ordinal;
        }

        protected override void OnLocalUndo(LinkPageViewModelRowBase row)
        {
            LinkPageViewModelRow r = row as LinkPageViewModelRow;
            if (r == null) return;

            // A row that has never been loaded from a link or saved has no Link, so undo leaves it
            // as it is.
            if (r.Link != null)
            {
                r.FrontText = r.Link.FrontText;
                r.PostText = r.Link.PostText;
                r.Val = r.Link.Val;
                r.Lc = r.Link.Lc;
                r.Index = r.Link.Ordinal;
            }
        }

        protected override void OnLocalDefault(LinkPageViewModelRowBase row)
        {
            LinkPageViewModelRow r = row as LinkPageViewModelRow;
            if (r == null) return;

            // Resets to empty texts, false flags and ordinal 0; the stored link keeps its values
            // until the row is saved.
            r.FrontText = "";
            r.PostText = "";
            r.Val = false;
            r.Lc = false;
            r.Ordinal = 0;
        }
    }
}
