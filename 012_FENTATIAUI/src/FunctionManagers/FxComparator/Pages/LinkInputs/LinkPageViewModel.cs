/*
 * Link page for comparator inputs, where each row pairs a signal with an input type taken from a
 * fixed three-entry list. Loading copies the type from the row's LinkComparatorInputs link, if it
 * has one. Saving creates a link when the row has none, writes the row's type and the signal's UId
 * into it, and adds it to the local group.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages.LinkInputs
{
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm) : base(localGroup, signalGroup, fmvm, true, true)
        {
            // Keys 0, 1 and 2 are the InputType values stored on rows and links, and the strings
            // are their labels.
            InputTypeList = new Dictionary<int, string>();
            InputTypeList.Add(0, "Input");
            InputTypeList.Add(1, "High reference");
            InputTypeList.Add(2, "Low reference");
        }

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            // Rows on this page are always LinkPageViewModelRow, and the load and save overrides
            // depend on this for their casts.
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            var row = (LinkPageViewModelRow)rowBase;
            // An explicit cast throws on a row of the wrong type instead of giving null, so this
            // check only catches a null row.
            if (row == null) return;

            // A link of another type leaves Link null and InputType unchanged, which is 0 for a
            // new row.
            row.Link = link as LinkComparatorInputs;
            if (row.Link != null)
            {
                row.InputType = row.Link.InputType;
            }

        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null) return;

            if (row.Link == null)
            {
                // A row loaded without a comparator link gets a new one here, so saving always
                // yields a link for the row.
                row.Link = new LinkComparatorInputs();
            }

            row.Link.InputType = row.InputType;
            row.Link.Id = row.Signal.UId;
            LocalGroup.AddToLinks(row.Link);
        }

        private IDictionary<int, string> _inputTypeList;
        public IDictionary<int, string> InputTypeList
        {
            get => _inputTypeList;
            set
            {
                if (Equals(_inputTypeList, value)) return;
                _inputTypeList = value;
                OnPropertyChanged("InputTypeList");
            }
        }
    }

    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {

        public LinkPageViewModelRow(Model.Core.IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm)
        {
        }

        public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm)
        {
        }


        private LinkComparatorInputs _link;
        public LinkComparatorInputs Link
        {
            get => _link;
            set
            {
                if (Equals(_link, value)) return;
                _link = value;
                OnPropertyChanged("Link");
            }
        }

        private int _inputType;
        public int InputType
        {
            get => _inputType;
            set
            {
                if (_inputType == value) return;
                _inputType = value;
                OnPropertyChanged("InputType");
            }
        }
    }
}
