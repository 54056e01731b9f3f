/*
 * Edits the state values and labels of a signal. StateContent supplies the ISig, a SigProp whose
 * StateLabel holds the stored states, and a panel view model, and Reload then copies those states
 * into StateList as StateRow items. Add, Delete, Restore and Undo change only StateList. Close
 * writes StateList back into SigProp.StateLabel.States, and for a GlobalPanelBaseSignalViewModel
 * it also sets the default value and valid range from those states. Each StateRow reports
 * IsDefault changes to UpdateDefault, which keeps one default among rows with distinct keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.Controls.LogComponents.StateEditor
{
    public class StateEditorViewModel : BaseViewModel
    {
        AsyncObservableCollection<StateRow> _StateList;
        StateRow _CurrentState;
        StateRow _DefaultState;
        AsyncObservableCollection<StateRow> _SelectedRows;

        /// <summary>
        /// Comes from StateContent; Reload and Restore do nothing while it is null, and Undo also
        /// needs _SigProp.
        /// </summary>
        ISignal _iSig;
        SignalProperty _SigProp;
        GlobalPanelBaseViewModel _pbvm;

        bool _AddDeleteEnabled;
        /// <summary>
        /// Set while Reload fills the list and while UpdateDefault adjusts rows, so the IsDefault
        /// changes made then do not re-enter UpdateDefault.
        /// </summary>
        bool _disableUpdate;

        public StateEditorViewModel()
        {
            PanelCmd = new PanelCommand(this);

            StateList = new AsyncObservableCollection<StateRow>();
            SelectedRows = new AsyncObservableCollection<StateRow>();
        }

        public AsyncObservableCollection<StateRow> StateList
        {
            get { return _StateList; }
            set
            {
                if (Equals(_StateList, value))
                    return;

                _StateList = value;
                OnPropertyChanged("StateList");
            }
        }
        public StateRow CurrentState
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
        public StateRow DefaultState
        {
            get { return _DefaultState; }
            set
            {
                if (Equals(_DefaultState, value))
                    return;

                _DefaultState = value;
                OnPropertyChanged("DefaultState");
            }
        }
        public AsyncObservableCollection<StateRow> SelectedRows
        {
            get { return _SelectedRows; }
            set
            {
                if (Equals(_SelectedRows, value))
                    return;

                _SelectedRows = value;
                OnPropertyChanged("SelectedRows");
            }
        }

        public bool AddDeleteEnabled
        {
            get { return _AddDeleteEnabled; }
            set
            {
                if (_AddDeleteEnabled == value)
                    return;

                _AddDeleteEnabled = value;
                OnPropertyChanged("AddDeleteEnabled");
            }
        }


        StateEditorContent _StateContent;
        public StateEditorContent StateContent
        {
            get { return _StateContent; }
            set
            {
                // Null and the same reference are ignored. A new content registers this view model
                // and replaces the signal, property and panel references before Reload rebuilds
                // the list.
                if (!ReferenceEquals(_StateContent, value) && value != null)
                {
                    _StateContent = value;
                    OnPropertyChanged("StateContent");

                    _StateContent.SetViewModel(this);
                    _iSig = StateContent.ISig;
                    _SigProp = StateContent.SigProp;
                    _pbvm = StateContent.PanelBaseViewModel;

                    Reload();
                }
            }
        }

        /// <summary>
        /// Returns early, leaving the list as it was, unless both _iSig and _SigProp are set.
        /// Stored states are loaded only for signals flagged Binary, Packed, Multistate,
        /// Accumulator or Regulator; any other type ends with an empty list.
        /// </summary>
        public void Reload()
        {
            if (_iSig == null)
                return;
            if (_SigProp == null)
                return;

            // Each new row's IsDefault assignment calls UpdateDefault, and the flag makes it
            // return at once. Loading therefore keeps every stored IsDefault as it is, and
            // DefaultState is then taken from the first row marked default.
            _disableUpdate = true;

            DefaultState = null;
            StateList.Clear();

            if (_SigProp.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Binary)
                || _SigProp.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Packed)
                || _SigProp.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Multistate)
                || _SigProp.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Accumulator)
                || _SigProp.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Regulator)
                )
            {
                foreach (MultistateItem item in _SigProp.StateLabel.States)
                {
                    var row = new StateRow(item.State, item.Label, this);
                    row.IsDefault = item.IsDefault;
                    StateList.Add(row);
                }

                DefaultState = StateList.FirstOrDefault(o => o.IsDefault);
            }

            // Evaluated for every signal type, including types that load no rows.
            AddDeleteEnabled = !_SigProp.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.ExpressionMultistate);

            _disableUpdate = false;
        }

        PanelCommand _PanelCmd;
        public PanelCommand PanelCmd
        {
            get { return _PanelCmd; }
            set
            {
                if (Equals(_PanelCmd, value))
                    return;

                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        bool _ShowPanel;
        public bool ShowPanel
        {
            get { return _ShowPanel; }
            set
            {
                if (_ShowPanel == value)
                    return;

                _ShowPanel = value;
                OnPropertyChanged("ShowPanel");
            }
        }

        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            switch(cmd)
            {
                default:
                    break;

                case "Open":
                    {
                        ShowPanel = true;
                        break;
                    }

                // Replaces all stored states with the current rows, in list order. The Any check
                // keeps Min and Max off an empty list, where they would throw. For keys 0, 1 and
                // 5, ValidMin becomes 0 and ValidMax becomes 5.
                case "Close":
                    {
                        ShowPanel = false;

                        if (_SigProp != null)
                        {
                            _SigProp.StateLabel.States.Clear();

                            foreach(var o in StateList)
                            {
                                _SigProp.StateLabel.States.Add(new ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset.MultistateItem(o.Key, o.Label, o.IsDefault));
                            }

                            if (_pbvm is GlobalPanelBaseSignalViewModel gsvm && _SigProp.StateLabel.States.Any())
                            {
                                // When no default state is returned, DefaultValue keeps its old
                                // value, but the range is still updated.
                                var dstate = _SigProp.StateLabel.GetDefaultState();
                                if (dstate != null)
                                    gsvm.DefaultValue = dstate.State;
                                gsvm.ValidMin = _SigProp.StateLabel.States.Min(o => o.State);
                                gsvm.ValidMax = _SigProp.StateLabel.States.Max(o => o.State);
                            }
                        }
                        break;
                    }

                case "Add":
                    {
                        // Build new state key
                        int nmax = 0;
                        // The new key is one more than the highest key, or 0 for an empty list.
                        // Keys 0, 3 and 1 give 4, so keys freed by Delete below the highest are
                        // not reused.
                        var last = StateList.OrderBy(o => o.Key).ToList().LastOrDefault();
                        if (last != null)
                        {
                            nmax = last.Key + 1;
                        }

                        StateList.Add(new StateRow(nmax, "new", this));
                        break;
                    }

                case "Restore":
                    {
                        // Replaces the rows with the Value and Desc pairs from
                        // DctVar.DigitalWarnings. Notifications are switched off while the list is
                        // rebuilt, and RefreshBoundData is called once afterwards.
                        if (_iSig != null && _iSig.DctVar != null && _iSig.DctVar.DigitalWarnings != null)
                        {
                            StateList.IsNotificationEnabled = false;
                            StateList.Clear();

                            foreach (var value in _iSig.DctVar.DigitalWarnings)
                            {
                                StateList.Add(new StateRow(value.Value, value.Desc, this));
                            }

                            StateList.IsNotificationEnabled = true;
                            StateList.RefreshBoundData();
                        }
                        break;
                    }

                // Drops unsaved edits by rebuilding the rows from SigProp.StateLabel.States, as
                // last loaded by Reload or written by Close. Unlike Reload, it applies no
                // signal-type check.
                case "Undo":
                    {
                        if (_iSig != null && _SigProp != null)
                        {
                            StateList.IsNotificationEnabled = false;
                            StateList.Clear();

                            foreach (var item in _SigProp.StateLabel.States)
                            {
                                StateList.Add(new StateRow(item.State, item.Label, this));
                            }

                            StateList.IsNotificationEnabled = true;
                            StateList.RefreshBoundData();
                        }
                        break;
                    }

                // The selection is copied and cleared before any row is removed, so the loop runs
                // over a fixed snapshot.
                case "Delete":
                    {
                        StateList.IsNotificationEnabled = false;

                        var selist = SelectedRows.ToList();
                        SelectedRows.Clear();

                        foreach (var row in selist)
                        {
                            StateList.Remove(row);
                        }

                        StateList.IsNotificationEnabled = true;
                        StateList.RefreshBoundData();
                        break;
                    }
            }
        }

        /// <summary>
        /// When a row becomes default, every other default row with a different Key is cleared, and
        /// the row becomes DefaultState. A row sharing the same Key keeps its flag. Clearing a
        /// row's default leaves DefaultState unchanged.
        /// </summary>
        public void UpdateDefault(StateRow row)
        {
            if (_disableUpdate)
                return;

            _disableUpdate = true;
            if (row.IsDefault)
            {
                foreach (var o in StateList.Where(o => o.IsDefault && o.Key != row.Key).ToList())
                {
                    o.IsDefault = false;
                }
            }

            if (row.IsDefault)
            {
                DefaultState = row;
            }
            _disableUpdate = false;
        }

    }

    /// <summary>
    /// One editable state: an integer Key, a text Label and a default flag, with each IsDefault
    /// change passed to the owning StateEditorViewModel.
    /// </summary>
    public class StateRow : BaseViewModel
    {
        StateEditorViewModel _vm;

        /// <summary>
        /// vm must not be null, because the IsDefault setter calls it.
        /// </summary>
        public StateRow(int key, string label, StateEditorViewModel vm)
        {
            _vm = vm;
            Key = key;
            Label = label;
        }

        int _Key;
        public int Key
        {
            get { return _Key; }
            set
            {
                if (_Key == value)
                    return;

                _Key = value;
                OnPropertyChanged("Key");
            }
        }

        string _Label;
        public string Label
        {
            get { return _Label; }
            set
            {
                if (string.Equals(_Label, value, StringComparison.Ordinal))
                    return;

                _Label = value;
                OnPropertyChanged("Label");
            }
        }

        bool _IsDefault;
        public bool IsDefault
        {
            get { return _IsDefault; }
            set
            {
                if (value == _IsDefault)
                    return;

                _IsDefault = value;
                OnPropertyChanged("IsDefault");
                // Runs only on a real change, including when UpdateDefault itself clears the flag.
                // In that case the guard makes the nested call return.
                _vm.UpdateDefault(this);
            }
        }


    }
}
