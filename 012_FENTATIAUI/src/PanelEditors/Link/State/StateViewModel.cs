/*
 * Edits a state link as a list of rows, one per state label defined on the signal's property. Each
 * row pairs a state value and its label with the action the link stores for that state, and the
 * action is wrapped in a panel. Save rebuilds the link's action collection only from rows whose
 * panel is non-empty, keyed by the row's Index. Reload rebuilds the rows from the signal and the
 * link. Default and refresh are passed on to each row's panel, and copying from another panel does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.PanelEditors.Link.State
{
    public class StateViewModel : LinkPanelBaseViewModel
    {
        public StateViewModel(BaseLink link, FnBase fun) : base(link, fun, null)
        {
            // The list is created before the type check, so it is never null even when the link is
            // not a LinkState.
            ActionList = new AsyncObservableCollection<StateRow>();

            if (_LinkBase is not LinkState state) return;
            // Without a signal or state labels, the list stays empty.
            if (_iSig?.GetSignalProperty().StateLabel.States != null)
            {
                foreach (MultistateItem s in _iSig.GetSignalProperty().StateLabel.States)
                {
                    // A state with no stored action yields the default pair, so its row gets a
                    // null action. For example, labels for states 0 and 1 with an action stored
                    // only for 0 give row 1 a null action.
                    KeyValuePair<int, BaseAction> action = state.Actions.FirstOrDefault(o => o.Key == s.State);
                    StateRow sr = new StateRow(s.State, s.Label, action.Value);
                    sr.ActionPanel = LinkEditorHelper.LoadCommand(_fun, sr.CmdBase);
                    ActionList.Add(sr);
                }
            }
        }



        protected override void OnReload()
        {
            if (_LinkBase is not LinkState state) return;
            if (_iSig?.GetSignalProperty().StateLabel.States != null)
            {
                // Old rows are discarded only when labels exist. Otherwise the previous rows stay
                // as they were.
                ActionList.Clear();
                foreach (MultistateItem s in _iSig.GetSignalProperty().StateLabel.States)
                {
                    KeyValuePair<int, BaseAction> action = state.Actions.FirstOrDefault(o => o.Key == s.State);

                    var sr = new StateRow(s.State, s.Label, action.Value);
                    sr.ActionPanel = LinkEditorHelper.LoadCommand(_fun, sr.CmdBase);
                    ActionList.Add(sr);
                }
            }
        }


        protected override void OnDefault()
        {
            // Each row's panel resets itself to its own default, not to a default from the
            // function.
            foreach (StateRow sr in ActionList)
            {
                sr.ActionPanel.Default();
            }
        }



        protected override void OnRefresh()
        {
            foreach (StateRow sr in ActionList)
            {
                sr.ActionPanel.Refresh();
            }
        }


        protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
        {
        }


        protected override void OnSave()
        {
            if (_LinkBase is not LinkState state) return;

            // Clearing first means a state whose panel is empty loses its entry instead of keeping
            // a stale action.
            state.Actions.Clear();
            foreach (StateRow sr in ActionList)
            {
                // Rows without a panel, or with an empty action, are left out and come back with
                // no action on the next reload.
                if (sr.ActionPanel != null && !sr.ActionPanel.IsActionEmty())
                {
                    state.Actions.Add(sr.Index, sr.ActionPanel.SaveAndGetCommand());
                }
            }
        }



        private AsyncObservableCollection<StateRow> _actionList;
        public AsyncObservableCollection<StateRow> ActionList
        {
            get => _actionList;
            set
            {
                // Assigning the same collection raises no notification.
                if (Equals(_actionList, value)) return;
                _actionList = value;
                OnPropertyChanged();
            }
        }


    }
}
