/*
 * Edits the database function's three signal groups (data event, data history and analogue
 * variables) and its logging interval. On load the window binds each group to its own signal
 * control and snapshots the signals each group consumes. On closing it detaches the controls,
 * takes a second snapshot and works out, per group, which signals to refresh through
 * Installation.Update. The interval combo box is filled from a fixed list; its selection is read
 * from the document's DatabaseLoggingInterval when the options tab becomes visible and written
 * back when it is hidden. Bind must run before closing, because closing reads the begin snapshots
 * that Bind fills.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using System.Collections.ObjectModel;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Windows.Databases
{
    public partial class DatabaseManagementWindow : DXWindow
    {
        /// <summary>
        /// Static, so every window of this type shares one list once it has been built.
        /// </summary>
        private static ObservableCollection<ComboBoxItemInt> _dmdTimes;

        /// <summary>
        /// Fixed choices for the logging interval combo box; each item shows its integer through
        /// ComboBoxItemInt.ToString.
        /// </summary>
        public ObservableCollection<ComboBoxItemInt> DmdTimesCollection
        {
            get
            {
                // Built on the first get only; later gets return the same instance, so a selected
                // item found here keeps its identity across calls.
                if (_dmdTimes == null)
                {
                    _dmdTimes = new ObservableCollection<ComboBoxItemInt>();
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 1 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 2 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 3 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 5 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 6 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 10 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 12 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 15 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 20 });
                    _dmdTimes.Add(new ComboBoxItemInt() { ValueInt = 30 });
                }
                return _dmdTimes;
            }
        }

      

        #region Constructors

        public DatabaseManagementWindow()
        {
            InitializeComponent();
            LocalizeComponent();
            //Configuro le tabvab
            uwpDataHistorySignals.tabOptions.Visibility = uwpDataEventSignals.tabOptions.Visibility = uwpAnaglogueVariables.tabOptions.Visibility = Visibility.Collapsed;

            // Marks all three signal controls as editing a database function rather than a generic
            // one.
            uwpDataHistorySignals.IsDatabaseFunction = uwpDataEventSignals.IsDatabaseFunction = uwpAnaglogueVariables.IsDatabaseFunction = true;
                       
            // Binding waits for Loaded, so the grids and tabs exist when CurrentFunctionItem is
            // set.
            Loaded += OnWindowLoaded;
        }

        #endregion

        /// <summary>
        /// UTC time stamped when the window finished loading.
        /// </summary>
        private DateTime _started;

        /// <summary>
        /// Begin snapshots, filled by Bind; each pairs with the End list of the same group that
        /// closing fills.
        /// </summary>
        private List<ConsumedSignalObject> _eventConsumedBegin;
        private List<FunctionItemSignalConsumed> _eventDismissedBegin;
        private List<ConsumedSignalObject> _historyConsumedBegin;
        private List<FunctionItemSignalConsumed> _hystoryDismissedBegin;
        private List<ConsumedSignalObject> _analogueVariablesConsumedBegin;
        private List<FunctionItemSignalConsumed> _analogueVariablesDismissedBegin;

        /// <summary>
        /// End snapshots, filled during closing after the controls are unbound.
        /// </summary>
        private List<ConsumedSignalObject> _eventConsumedEnd;
        private List<FunctionItemSignalConsumed> _eventDismissedEnd;
        private List<ConsumedSignalObject> _historyConsumedEnd;
        private List<FunctionItemSignalConsumed> _hystoryDismissedEnd;
        private List<ConsumedSignalObject> _analogueVariablesConsumedEnd;
        private List<FunctionItemSignalConsumed> _analogueVariablesDismissedEnd;


        #region Event handlers

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The timestamp is taken before binding, so it marks the moment the grids were
            // populated.
            _started = DateTime.UtcNow;
            Bind(Installation.FnDataBase);
        }

        #endregion

        /// <summary>
        /// Resolves the singleton on every access rather than caching it in a field.
        /// </summary>
        private Installation Installation => Installation.GetInstance();

        #region Private members

        /// <summary>
        /// The title comes from the function type; the other labels come from localization keys or
        /// Localize calls.
        /// </summary>
        private void LocalizeComponent()
        {
            Title = Function.Database.FunctionType;
            btnClose.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            tabOptionsUser.Header = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
            tabDataEvent.Header = UILabels.DataEvent.Localize();
            tabAnaglogueVariables.Header = UILabels.AnalogueVariables.Localize();
            lblDmd.Content = UILabels.DataloggingTimeIntervalMin.Localize();
        }

        #endregion

        #region Event handlers

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Unbind all grids.
        /// </summary>
        public void UnBind()
        {
            // Setting CurrentFunctionItem to null detaches each control from its function item.
            uwpDataHistorySignals.CurrentFunctionItem = uwpAnaglogueVariables.CurrentFunctionItem = uwpDataEventSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// (Re)populates all grids.
        /// </summary>
        /// <param name="fnDatabase001">A valid instance of function.</param>
        public void Bind(FnDatabase001 fnDatabase001)
        {
            // Each of the three groups goes to its own control; fnDatabase001 must not be null, or
            // these reads throw.
            uwpDataEventSignals.CurrentFunctionItem = fnDatabase001.DataEvent;
            uwpDataHistorySignals.CurrentFunctionItem = fnDatabase001.DataHistory;
            uwpAnaglogueVariables.CurrentFunctionItem = fnDatabase001.AnalogueVariables;

            // Snapshots are taken after the controls are bound, so they record the consumed
            // signals before any edit made in this window.
            _eventConsumedBegin = PopulateConsumedBeginCache(fnDatabase001.DataEvent);
            _eventDismissedBegin = PopulateDismissedBeginCache(fnDatabase001.DataEvent);
            _historyConsumedBegin = PopulateConsumedBeginCache(fnDatabase001.DataHistory);
            _hystoryDismissedBegin = PopulateDismissedBeginCache(fnDatabase001.DataHistory);
            _analogueVariablesConsumedBegin = PopulateConsumedBeginCache(fnDatabase001.AnalogueVariables);
            _analogueVariablesDismissedBegin = PopulateDismissedBeginCache(fnDatabase001.AnalogueVariables);

            // Only the item list is set here; the selected item is set when the options tab
            // becomes visible.
            sldTime.ItemsSource = DmdTimesCollection;

        }

        /// <summary>
        /// New values are populate into the combobox
        /// </summary>
        private void tabOptionsUser_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (tabOptionsUser.IsVisible)
            {
                // Convert.ToInt32 turns a null string into 0 and throws FormatException on
                // non-numeric text; a stored value not in the list, such as "4", gives null, so
                // nothing is selected.
                sldTime.SelectedItem = DmdTimesCollection.SingleOrDefault(d => d.ValueInt == Convert.ToInt32(Installation.Document.DatabaseLoggingInterval));
            }
            else
            {
                // On hiding, the selection is stored as invariant-culture text, e.g. 15 becomes
                // "15"; with no selection the stored value is left unchanged.
                if (sldTime.SelectedItem is ComboBoxItemInt selectedTime)
                    Installation.Document.DatabaseLoggingInterval = selectedTime.ValueInt.ToString(CultureInfo.InvariantCulture);
            }
        }

        protected void SetupConsumedAndDismissedSignals(FunctionItemSignal fSignals)
        {
        }

        #region Private methods

        /// <summary>
        /// Keeps one copy of each consumed signal in first-seen order, using Contains and so the
        /// type's Equals; with n signals this costs about n² comparisons.
        /// </summary>
        private List<ConsumedSignalObject> PopulateConsumedBeginCache(FunctionItemSignal fSignals)
        {
            var result = new List<ConsumedSignalObject>();
            foreach (var consumedSignal in fSignals.ConsumedSignals())
            {
                if (!result.Contains(consumedSignal))
                {
                    result.Add(consumedSignal);
                }
            }
            return result;
        }

        private List<FunctionItemSignalConsumed> PopulateDismissedBeginCache(FunctionItemSignal fSignals)
        {
            var result = new List<FunctionItemSignalConsumed>();
            return result;
        }

        /// <summary>
        /// Same collection rule as the begin snapshot, but it is called during closing to capture
        /// the state after editing.
        /// </summary>
        private List<ConsumedSignalObject> PopulateConsumedEndCache(FunctionItemSignal fSignals)
        {
            var result = new List<ConsumedSignalObject>();
            foreach (var consumedSignal in fSignals.ConsumedSignals())
            {
                if (!result.Contains(consumedSignal))
                {
                    result.Add(consumedSignal);
                }
            }
            return result;
        }

        private List<FunctionItemSignalConsumed> PopulateDismissedEndCache(FunctionItemSignal fSignals)
        {
            var result = new List<FunctionItemSignalConsumed>();
            return result;
        }
        #endregion



        /// <summary>
        /// Removed the hook on property changed in order to avoid to store signals all times a property is changed 
        /// </summary>
        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            // The controls are unbound first, so the end snapshot reflects the function items and
            // not the live grids.
            UnBind();

            // End snapshots read Installation.FnDataBase, not the object given to Bind; the two
            // compare meaningfully only when Bind received that same object, as OnWindowLoaded
            // does.
            _eventConsumedEnd = PopulateConsumedEndCache(Installation.FnDataBase.DataEvent);
            _eventDismissedEnd = PopulateDismissedEndCache(Installation.FnDataBase.DataEvent);
            _historyConsumedEnd = PopulateConsumedEndCache(Installation.FnDataBase.DataHistory);
            _hystoryDismissedEnd = PopulateDismissedEndCache(Installation.FnDataBase.DataHistory);
            _analogueVariablesConsumedEnd = PopulateConsumedEndCache(Installation.FnDataBase.AnalogueVariables);
            _analogueVariablesDismissedEnd = PopulateDismissedEndCache(Installation.FnDataBase.AnalogueVariables);

            SetupConsumedAndDismissedSignals(Installation.FnDataBase.DataEvent);
            SetupConsumedAndDismissedSignals(Installation.FnDataBase.DataHistory);
            SetupConsumedAndDismissedSignals(Installation.FnDataBase.AnalogueVariables);

            // Each group is compared on its own, so a signal that changed in two groups appears in
            // two result lists.
            List<ISignal> changedEventSignals = ManageIntersectForSignalToBeUpdate(_eventDismissedBegin, _eventDismissedEnd, _eventConsumedBegin, _eventConsumedEnd);
            List<ISignal> changedHistorySignals = ManageIntersectForSignalToBeUpdate(_hystoryDismissedBegin, _hystoryDismissedEnd, _historyConsumedBegin, _historyConsumedEnd);
            List<ISignal> changedAnalogueSignals = ManageIntersectForSignalToBeUpdate(_analogueVariablesDismissedBegin, _analogueVariablesDismissedEnd, _analogueVariablesConsumedBegin, _analogueVariablesConsumedEnd);
            // Each changed signal is passed to Update with null and both flags false; a signal
            // listed in several groups is updated once per group.
            foreach (var signal in changedEventSignals)
                Installation.Update(signal, null, false, false);
            foreach (var signal in changedHistorySignals)
                Installation.Update(signal, null, false, false);
            foreach (var signal in changedAnalogueSignals)
                Installation.Update(signal, null, false, false);
        }

        /// <summary>
        /// Return the list of signals that have been modified
        /// </summary>
        private List<ISignal> ManageIntersectForSignalToBeUpdate(List<FunctionItemSignalConsumed> beginDismissed, List<FunctionItemSignalConsumed> endDismissed, List<ConsumedSignalObject> consumedBegin, List<ConsumedSignalObject> consumedEnd)
        {
            List<ISignal> to_be_notified_end = new List<ISignal>();
            List<ISignal> to_be_notified_begin = new List<ISignal>();
            // Collects the distinct signals behind the begin-dismissed items; several items that
            // share a signal yield one entry.
            foreach (var dismissedObject in beginDismissed)
            {
                if (!to_be_notified_begin.Contains(dismissedObject.Signal))
                {
                    to_be_notified_begin.Add(dismissedObject.Signal);
                }
            }
            foreach (var dismissedObject in endDismissed)
            {
                if (!to_be_notified_end.Contains(dismissedObject.Signal))
                {
                    to_be_notified_end.Add(dismissedObject.Signal);
                }
            }

            // Union minus intersection keeps signals found in exactly one list: begin {A, B} and
            // end {B, C} give {A, C}, while B, present in both, is dropped.
            List<ISignal> signals_changed = to_be_notified_begin.Union(to_be_notified_end).Except(to_be_notified_begin.Intersect(to_be_notified_end)).ToList();

            to_be_notified_begin = new List<ISignal>();
            to_be_notified_end = new List<ISignal>();

            List<ISignal> signals_not_changed = new List<ISignal>();
            return signals_changed.Union(signals_not_changed).ToList();
        }

        /// <summary>
        /// Wraps an int for the combo box so that the list shows the number as text.
        /// </summary>
        public class ComboBoxItemInt
        {
            public int ValueInt { get; set; }
            public override string ToString()
            {
                // Uses the current culture with no format, so 30 is shown as "30".
                return ValueInt.ToString();
            }
        }
    }
}
