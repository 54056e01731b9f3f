/*
 * Output-link view model for the multigate function; each row stores a LinkOutputType holding an
 * output type index and an inversion flag. Loading copies those two values from the stored link
 * into the row. Saving copies them back, stamps the signal UId and adds the link to the local
 * group. OutputTypeList maps output indices to localization keys. It starts with formula output 1
 * and is rebuilt on reload from the function's dynamic-settings flags.
 */
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LinkOutputs
{
    public class LinkPageViewModel:LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm, bool showLocal = true, bool showGlobal = true) : base(localGroup, signalGroup, fmvm, showLocal, showGlobal)
        {
            OutputTypeList = new Dictionary<int,string>();
            // Until a reload runs, only index 0 is offered.
            OutputTypeList.Add(0,Keys.Function.Multigate.Interface.FormulaOutput1);

        }

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);  
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            if (rowBase is not LinkPageViewModelRow linkRow) return;
            
            // A link of another type becomes null, and the row keeps its existing OutputType and
            // Inverted.
            linkRow.Link= link as LinkOutputType;
            if (linkRow.Link != null)
            {
                linkRow.OutputType= linkRow.Link.OutputType;
                linkRow.Inverted=linkRow.Link.Inverted;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            if(rowBase is not LinkPageViewModelRow  linkRow) return;
            // Rows without a stored link get a new LinkOutputType, so saving can add links that
            // did not exist before.
            if (linkRow.Link == null)
                linkRow.Link=new LinkOutputType();
            linkRow.Link.OutputType=linkRow.OutputType;
            linkRow.Link.Inverted=linkRow.Inverted;
            // The link is keyed by the row's signal UId, which is written again on every save.
            linkRow.Link.Id=linkRow.Signal.UId;
            LocalGroup.AddToLinks(linkRow.Link);
        }


        protected override void OnReloadViewModel()
        {
            // OutputTypeList stays unchanged unless the bound function is an FnMultigate whose
            // dynamic settings are a DynamicSettingsMultigate.
            if (Fun is not Model.Core.Functions.v2.FnMultigate multigate) return;
            if(multigate.GetDynamicSettings() is not DynamicSettingsMultigate dynamicSettings) return;

            // The raw Flags value is read as FlagEnable bits, and each set formula bit adds that
            // formula's output.
            var flags = (MultigateEnum.FlagEnable)dynamicSettings.Flags;
            // Each key is the formula number minus one, so keys can skip. With only
            // FN_MULTIGATE_FORMULA_3 set, the list holds keys 0 and 2.
            Dictionary<int, string> list = new Dictionary<int, string>();
            list.Add(0, Keys.Function.Multigate.Interface.FormulaOutput1);
            if (flags.HasFlag(MultigateEnum.FlagEnable.FN_MULTIGATE_FORMULA_2))
                list.Add(1, Keys.Function.Multigate.Interface.FormulaOutput2);
            if (flags.HasFlag(MultigateEnum.FlagEnable.FN_MULTIGATE_FORMULA_3))
                list.Add(2, Keys.Function.Multigate.Interface.FormulaOutput3);
            if (flags.HasFlag(MultigateEnum.FlagEnable.FN_MULTIGATE_FORMULA_4))
                list.Add(3, Keys.Function.Multigate.Interface.FormulaOutput4);
            // A new dictionary fails the reference-equality guard in the setter, so a reload that
            // gets this far raises PropertyChanged.
            OutputTypeList = list;

        }

        private IDictionary<int,string> _outputTypeList;

        public IDictionary<int, string> OutputTypeList
        {
            get { return _outputTypeList; }
            set
            {
                if (Equals(_outputTypeList, value)) return;
                _outputTypeList = value;
                OnPropertyChanged(nameof(OutputTypeList));
            }
        }
    }

    /// <summary>
    /// Grid row for one output signal, holding the persisted LinkOutputType and its editable
    /// OutputType and Inverted values.
    /// </summary>
    public class LinkPageViewModelRow:LinkPageViewModelRowBase
    {
        public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm)
        {
            
        }
        
        public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm)
        {
            
        }
        private LinkOutputType _link;

        public LinkOutputType Link
        {
            get { return _link; }
            set
            {
                if (Equals(_link, value)) return;
                _link = value;
                OnPropertyChanged(nameof(Link));
            }
        }

        private bool _inverted;

        public bool Inverted
        {
            get { return _inverted; }
            set
            {
                if (_inverted == value) return;
                _inverted = value;
                OnPropertyChanged(nameof(Inverted));
            }
        }

        private int _outputType;

        /// <summary>
        /// Copied to and from LinkOutputType.OutputType by the view model's save and load.
        /// </summary>
        public int OutputType
        {
            get { return _outputType; }
            set
            {
                if (_outputType == value) return;
                _outputType = value;
                OnPropertyChanged(nameof(OutputType));
            }
        }
    }
}
