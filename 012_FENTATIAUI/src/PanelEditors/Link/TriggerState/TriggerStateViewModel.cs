/*
 * Edits a state-trigger link as a list of rows, one per state that the signal defines, each
 * flagged if that state triggers. OnReload and OnDefault rebuild the rows from the signal's state
 * labels, and OnCopyFrom copies only the flags. OnSave writes the numbers of the flagged rows into
 * the link's StateList. The rows are built only from the signal, never from the link's own list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.PanelEditors.Link.TriggerState
{
    public class TriggerStateViewModel : LinkPanelBaseViewModel
    {
        #region Fields

        private AsyncObservableCollection<TriggerStateRow> _ActionList;
        private TriggerStateRow _CurrentState;
        private ObservableCollection<TriggerStateRow> _SelectedState;


        #endregion

        #region Constructor Function      
        public TriggerStateViewModel(BaseLink link, FnBase fun,ISignal iSig):base(link,fun,iSig)
        {
            // ActionList must exist before Reload runs, because OnReload clears and refills it.
            ActionList = new AsyncObservableCollection<TriggerStateRow>();
            Reload();
        }

        #endregion

        #region Protected Functions

        protected override void OnReload()
        {
            LinkTriggerState obj = _LinkBase as LinkTriggerState;
            if (obj == null)
            {
                return;
            }

            // With no signal or no state list, the rows are left as they were instead of being
            // cleared.
            if ((_iSig?.GetSignalProperty().StateLabel.States) != null)
            {
                ActionList.Clear();

                foreach (MultistateItem state in _iSig.GetSignalProperty().StateLabel.States)
                {
                    TriggerStateRow ca = new TriggerStateRow(state.State,state.Label);                    
                    // Example: states 0, 1 and 2 with StateList [2] give three rows, with only row
                    // 2 enabled. Numbers in StateList that the signal does not define get no row.
                    ca.IsEnabled = obj.StateList.Contains(state.State);
                    ActionList.Add(ca);
                }
            }
        }

        protected override void OnDefault()
        {
            // Does not look at the link: every state of the signal is rebuilt as a disabled row.
            if ((_iSig?.GetSignalProperty().StateLabel.States) != null)
            {
                ActionList.Clear();

                foreach (MultistateItem state in _iSig.GetSignalProperty().StateLabel.States)
                {
                    TriggerStateRow ca = new TriggerStateRow(state.State, state.Label);
                    ca.IsEnabled = false;
                    ActionList.Add(ca);
                }
            }
        }

        protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
        {
            TriggerStateViewModel cvb = vb as TriggerStateViewModel;
            if (cvb == null)
            {
                return;
            }

            // Only the enabled flags are copied, matched by state number, so each panel keeps its
            // own rows.
            foreach (TriggerStateRow row in ActionList)
            {
                // Example: with rows 1, 2 and 3 here and a source that has 2 and 4 enabled, only
                // row 2 ends up enabled, and rows 1 and 3 are cleared.
                row.IsEnabled = cvb.ActionList.Any(o => o.Index == row.Index && o.IsEnabled);
            }
        }

        protected override void OnSave()
        {
            LinkTriggerState obj = _LinkBase as LinkTriggerState;
            if (obj == null)
            {
                return;
            }

            // The existing list object is emptied before the property is pointed at a new list of
            // enabled numbers, in row order. Example: StateList [2, 7] on a signal with states 0
            // to 3 reloads with row 2 enabled and saves back as [2]. With no signal states, it
            // saves an empty list.
            obj.StateList.Clear();
            obj.StateList = ActionList.Where(o => o.IsEnabled).Select(o => o.Index).ToList();
        }
        #endregion

        #region Public Property

        public AsyncObservableCollection<TriggerStateRow> ActionList
        {
            get { return _ActionList; }
            set
            {
                if (Equals(_ActionList, value))
                    return;
                _ActionList = value;

                OnPropertyChanged("ActionList");
            }
        }

        public TriggerStateRow CurrentState
        {
            get { return _CurrentState; }
            set
            {
                if (Equals(_CurrentState, value))
                    return;
                _CurrentState = value;

                OnPropertyChanged("CurrentState");
            }
        }

        public ObservableCollection<TriggerStateRow> SelectedState
        {
            get { return _SelectedState; }
            set
            {
                if (Equals(_SelectedState, value))
                    return;
                _SelectedState = value;

                OnPropertyChanged("SelectedState");
            }
        }



        #endregion
    }
}
