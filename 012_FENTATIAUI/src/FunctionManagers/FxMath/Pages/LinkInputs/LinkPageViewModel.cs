/*
 * Link page for a math function's inputs, where each linked signal row carries one double value.
 * It fills in the hooks of LinkPageViewModelBase. Created rows are LinkPageViewModelRow instances,
 * and loading copies a stored LinkTestDouble's value into its row. Saving writes each row's value
 * back into a link keyed by the signal's UId and adds that link to the local group. The two list
 * methods turn rows into LinkPageSignalInfo entries carrying Index and TestDouble.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.Formula;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.LinkInputs
{
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm,
            bool showLocal = true, bool showGlobal = true)
            : base(localGroup, signalGroup, fmvm, showLocal, showGlobal)
        {
        }

        private FormulaViewModel pageFormulaViewModel;
        /// <summary>
        /// The formula page tied to this link page; the setter raises a change notification only
        /// when the value actually changes.
        /// </summary>
        public FormulaViewModel PageFormulaCurrent
        {
            get { return pageFormulaViewModel; }
            set
            {
                if (Equals(pageFormulaViewModel, value))
                    return;

                pageFormulaViewModel = value;
                OnPropertyChanged("PageFormulaCurrent");
            }
        }

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, FENTATIA.Model.Common.OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnUpdateList()
        {
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // A stored link of another type leaves Link null, and TestDouble then keeps its
            // earlier value, which starts at 0.
            row.Link = link as LinkTestDouble;
            if (row.Link != null)
            {
                row.TestDouble = row.Link.TestDouble;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // A row saved for the first time gets a new link; after that the same link object is
            // updated on each save.
            if (row.Link == null)
                row.Link = new LinkTestDouble();

            row.Link.TestDouble = row.TestDouble;
            // The Id is taken from the signal's UId on every save, so the link always points at
            // the row's current signal.
            row.Link.Id = row.Signal.UId;

            LocalGroup.AddToLinks(row.Link);
        }

        protected override IList<LinkPageSignalInfo> OnGetSelectedSignals()
        {
            IList<LinkPageSignalInfo> lstResult = new List<LinkPageSignalInfo>();

            // With no selection, an empty list is returned instead of null.
            if (LinkedSelectedRows == null) return lstResult;

            // Rows that are not LinkPageViewModelRow are skipped, so the result can be shorter
            // than the selection.
            foreach (var f in LinkedSelectedRows)
            {
                var row = f as LinkPageViewModelRow;
                if (row != null)
                {
                    lstResult.Add(new LinkPageSignalInfo(f.Id, row.Index, false, row.TestDouble));
                }
            }

            return lstResult;
        }

        protected override IList<LinkPageSignalInfo> OnGetAllSignals()
        {
            IList<LinkPageSignalInfo> lstResult = new List<LinkPageSignalInfo>();
            // A null LinkedList also yields an empty list.
            if (LinkedList != null)
            {
                foreach (var f in LinkedList)
                {
                    var row = f as LinkPageViewModelRow;
                    if (row != null)
                    {
                        lstResult.Add(new LinkPageSignalInfo(f.Id, row.Index, false, row.TestDouble));
                    }
                }
            }
            return lstResult;
        }
    }
}
