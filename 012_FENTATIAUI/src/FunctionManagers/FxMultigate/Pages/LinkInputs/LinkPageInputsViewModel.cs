/*
 * Input-link view model for the multigate function; the base class asks it to create, load and
 * save rows. Each row pairs a stored LinkTestBool with an integer TestInt that the grid can edit.
 * Loading turns the link's TestBool into 1 or 0. Saving turns any positive TestInt back into true,
 * stamps the row's signal UId on the link and adds it to the local group. Two list builders report
 * either the selected rows or all linked rows as LinkPageSignalInfo.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Formula;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LinkInputs
{
    public class LinkPageViewModel:LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm, bool showLocal = true, bool showGlobal = true) : base(localGroup, signalGroup, fmvm, showLocal, showGlobal)
        {
        }
        private FormulaViewModel _pageFormulaCurrent;

        /// <summary>
        /// Formula page view model tied to this link page; in this file it is only stored and
        /// change-notified.
        /// </summary>
        public FormulaViewModel PageFormulaCurrent
        {
            get { return _pageFormulaCurrent; }
            set
            {
                // The equality guard stops repeated assignments from raising PropertyChanged.
                if (Equals(_pageFormulaCurrent, value)) return;
                _pageFormulaCurrent = value;
                OnPropertyChanged(nameof(PageFormulaCurrent));
            }
        }

        protected override LinkPageViewModelRowBase OnCreateRow(Model.Core.Signals.ISignal iSig, int priority, Model.Common.OptionFamilies optf)
        {
            // Rows created here are this file's LinkPageViewModelRow; the load, save and list
            // methods skip rows of any other type.
            return new LinkPageViewModelRow(iSig, priority, optf, this);  
        }

        protected override void OnUpdateList()
        {
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            if (rowBase is not LinkPageViewModelRow linkRow) return;

            // A link of another type becomes null here, and TestInt keeps its current value.
            linkRow.Link= link as LinkTestBool;
            if (linkRow.Link != null)
            {
                if (linkRow.Link.TestBool)
                    linkRow.TestInt=1;
                else
                    linkRow.TestInt=0;
                
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            if(rowBase is not LinkPageViewModelRow  linkRow) return;
            // A row without a stored LinkTestBool gets a new one, so saving also creates links
            // that did not exist before.
            if (linkRow.Link == null)
                linkRow.Link=new LinkTestBool();
            // Any positive value counts as true. TestInt 2 saves true and reloads as 1; zero or a
            // negative value saves false.
            if (linkRow.TestInt>0)
            {
                linkRow.Link.TestBool=true;
            }
            else
            {
                linkRow.Link.TestBool=false;
            }
            // The link is keyed by the row's signal UId, which is written again on every save.
            linkRow.Link.Id=linkRow.Signal.UId;
            LocalGroup.AddToLinks(linkRow.Link);
        }

        protected override IList<LinkPageSignalInfo> OnGetSelectedSignals()
        {
            IList<LinkPageSignalInfo> currentList=new List<LinkPageSignalInfo>();
            // With no selection the result is an empty list, not null.
            if (LinkedSelectedRows == null)
                return currentList;
            foreach (var row in LinkedSelectedRows)
            {
                // Selected rows report only id and index, with the flag fixed at false and the
                // value at 0, unlike OnGetAllSignals.
                if (row is LinkPageViewModelRow linkPageViewModelRow)
                    currentList.Add(new LinkPageSignalInfo(row.Id,  linkPageViewModelRow.Index, false,0));
            }

            return currentList;
        }

        protected override IList<LinkPageSignalInfo> OnGetAllSignals()
        {
            IList<LinkPageSignalInfo> currentList=new List<LinkPageSignalInfo>();
            if (LinkedList != null)
            {
                foreach (var row in LinkedList)
                {
                    if (row is LinkPageViewModelRow linkPageViewModelRow)
                    {
                        // This uses the same positive-means-true rule as OnSaveRow. TestInt 0
                        // gives false with value 0; TestInt 3 gives true with value 3.
                        bool test=false;
                        if (linkPageViewModelRow.TestInt>0)
                            test = true;
                        currentList.Add(new LinkPageSignalInfo(row.Id,  linkPageViewModelRow.Index, test,linkPageViewModelRow.TestInt));
                    }
                }
            }

            return currentList;
        }
    }

    /// <summary>
    /// Grid row for one input signal, holding the persisted LinkTestBool and TestInt, the editable
    /// integer form of its boolean.
    /// </summary>
    public class LinkPageViewModelRow:LinkPageViewModelRowBase
    {
        /// <summary>
        /// Element-based constructor; OnCreateRow in the view model uses the signal-based one
        /// below.
        /// </summary>
        public LinkPageViewModelRow(Model.Core.IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm)
        {
            
        }
        
        public LinkPageViewModelRow(Model.Core.Signals.ISignal iSig, int priority, Model.Common.OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm)
        {
            
        }
        
        private LinkTestBool _link;

        public LinkTestBool Link
        {
            get { return _link; }
            set
            {
                if (Equals(_link, value)) return;
                _link = value;
                OnPropertyChanged(nameof(Link));
            }
        }

        private int _testInt;

        public int TestInt
        {
            get { return _testInt; }
            set
            {
                if (_testInt == value) return;
                _testInt = value;
                OnPropertyChanged(nameof(TestInt));
            }
        }
    }
}
