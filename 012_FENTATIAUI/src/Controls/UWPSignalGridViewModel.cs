using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Backs UWPSignalGrid: one row per signal that a FunctionItemSignal consumes, in the linker's
    /// order. Adds, removes and moves go to the function item's consumed-signal links, and the rows
    /// are read back from them.
    /// </summary>
    public class UWPSignalGridViewModel
    {
        private readonly FunctionItemSignal _functionItem;

        public UWPSignalGridViewModel(FunctionItemSignal functionItem)
        {
            _functionItem = functionItem;
            GridRowsCollection = new ObservableCollection<UWPSignalGridRowBaseViewModel>();
            Refresh();
        }

        public ObservableCollection<UWPSignalGridRowBaseViewModel> GridRowsCollection { get; private set; }

        /// <summary>Links the signal at the end of the item.</summary>
        public void AddToConsumedSignals(ISignal signal)
        {
            _functionItem.AddConsumedSignalTokenRequest(signal.UId, new List<Option>());
            Refresh();
        }

        /// <summary>Links the signal and moves it to the given place.</summary>
        public void AddToConsumedSignalsInPredefinitedPosition(ISignal signal, int position)
        {
            var link = _functionItem.AddConsumedSignalTokenRequest(signal.UId, new List<Option>());
            link.EditSequenceOptions(null, null, position, link.Ordinal);
            Refresh();
        }

        /// <summary>Links the signal as a sequence step (requested state, delay in seconds) at the given place.</summary>
        public void AddToConsumedSignalsInPredefinitedPositionV2(ISignal signal, int position, double requestedState, int delaySeconds)
        {
            var link = _functionItem.AddConsumedSignalTokenRequest(signal.UId, new List<Option>(), requestedState, delaySeconds);
            link.EditSequenceOptions(null, null, position, link.Ordinal);
            Refresh();
        }

        /// <summary>Unlinks the signal wherever it stands.</summary>
        public void RemoveFromSource(ISignal signal)
        {
            _functionItem.RemoveConsumedSignal(signal);
            Refresh();
        }

        /// <summary>Unlinks every signal of the item.</summary>
        public void Reset()
        {
            _functionItem.RemoveFunctionItemSignalsTokenRequest();
            Refresh();
        }

        /// <summary>Moves the row to the place of <paramref name="destination"/>.</summary>
        public void MoveGridRows(UWPSignalGridRowBaseViewModel row, UWPSignalGridRowBaseViewModel destination, IList<UWPSignalGridRowBaseViewModel> rows)
        {
            var consumed = row as UWPSignalGridRowSignalConsumedViewModel;
            if (consumed == null || destination == null || row == destination)
            {
                return;
            }
            consumed.IModel.EditSequenceOptions(null, null, destination.Ordinal, row.Ordinal);
            Refresh();
        }

        private void Refresh()
        {
            GridRowsCollection.Clear();
            foreach (var link in _functionItem.ConsumedSignals().Where(l => l.GetConsumedSignal() != null))
            {
                GridRowsCollection.Add(new UWPSignalGridRowSignalConsumedViewModel(link));
            }
        }
    }
}
