/*
 * View model for the counter-alarm output links page, where each row pairs a signal with an output
 * type and an inverted flag. The OnCreateRow, OnLoadRow and OnSaveRow overrides copy those two
 * values between a row and its LinkOutputCounterAlarm. OutputTypeList maps each stored OutputType
 * integer to a label, and OnReloadViewModel rebuilds it from the function's dynamic settings.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Core;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages.LinkOutputs {
    public class LinkPageViewModel : LinkPageViewModelBase {
        public LinkPageViewModel(
            LocalGroupOptions localGroup,
            LocalGroupSignals signalGroup,
            FunctionManagerBaseViewModel fmvm) : base(localGroup, signalGroup, fmvm) {
            // Starts with all four entries, 0 to 3; OnReloadViewModel may later drop entry 3.
            OutputTypeList = new Dictionary<int, string>();
            OutputTypeList.Add(0, "Alarm");
            OutputTypeList.Add(1, "Warning");
            OutputTypeList.Add(2, "Enable");
            OutputTypeList.Add(3, "Input not connected");
        }

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, Model.Common.OptionFamilies optf) {
            // Creates this page's own row type, because OnLoadRow and OnSaveRow ignore rows of any
            // other type.
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link) {
            if (!(rowBase is LinkPageViewModelRow row)) return;

            // A link of another type leaves Link null, so the row keeps its current OutputType and
            // Inverted values.
            row.Link = link as LinkOutputCounterAlarm;
            if (row.Link is not null) {
                row.OutputType = row.Link.OutputType;
                row.Inverted = row.Link.Inverted;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase) {
            if (!(rowBase is LinkPageViewModelRow row)) return;

			// A row that was loaded without a matching link gets a new one here.
			row.Link ??= new LinkOutputCounterAlarm();

			row.Link.OutputType = row.OutputType;
			row.Link.Inverted = row.Inverted;

			// Ties the link to the row's signal through the signal's UId.
			row.Link.Id = row.Signal.UId;

			LocalGroup.AddToLinks(row.Link);
        }

        private IDictionary<int, string> outputTypeList;
        public IDictionary<int, string> OutputTypeList {
            get => outputTypeList;
            set {
                // Dictionaries compare by reference, so every newly built list still raises a
                // change notification.
                if (Equals(outputTypeList, value)) {
                    return;
                }

                outputTypeList = value;
                OnPropertyChanged(nameof(OutputTypeList));
            }
        }

        protected override void OnReloadViewModel() {
            // Entry 3 is added only when the function is an FnCounterAlarm whose dynamic settings
            // have Mode 6 or higher. For example, Mode 5 gives entries 0 to 2 and Mode 6 gives 0
            // to 3.
            var fl = new Dictionary<int, string>();
            fl.Add(0, "Alarm");
            fl.Add(1, "Warning");
            fl.Add(2, "Enable");

            if (Fun is FnCounterAlarm f) {
                if (f.GetDynamicSettings() is DynamicSettingsCounterAlarm dsca) {
                    if (dsca.Mode >= 6) {
                        fl.Add(3, "Input not connected");
                    }
                }
            }

            OutputTypeList = fl;
        }
    }

    /// <summary>
    /// Grid row for one output signal. It holds its LinkOutputCounterAlarm plus editable copies of
    /// OutputType and Inverted, which OnSaveRow writes back to the link.
    /// </summary>
    public class LinkPageViewModelRow : LinkPageViewModelRowBase {
        /// <summary>
        /// Neither constructor adds state; both forward to the base row.
        /// </summary>
        public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm) {
        }

        public LinkPageViewModelRow(ISignal iSig, int priority, Model.Common.OptionFamilies optf,
            LinkPageViewModelBase vm) : base(iSig, priority, optf, vm) {
        }

        private LinkOutputCounterAlarm link;
        public LinkOutputCounterAlarm Link {
            get => link;
            set {
                if (Equals(link, value)) return;
                link = value;
                OnPropertyChanged(nameof(Link));
            }
        }

        private int outputType;
        public int OutputType {
            get => outputType;
            set {
                if (outputType == value) return;
                outputType = value;
                OnPropertyChanged(nameof(OutputType));
            }
        }

        private bool inverted;
        public bool Inverted {
            get => inverted;
            set {
                if (inverted == value) return;
                inverted = value;
                OnPropertyChanged(nameof(Inverted));
            }
        }
    }
}
