/*
 * Moves the selected item one place down in IntelligentLlpAddressingItems. It also keeps this
 * command's enabled state, and that of its MoveUp partner, current. CanExecute allows a move only
 * when a selected item exists in the list and has an item after it. Selection or IsWorking changes
 * re-query the command through the captured dispatcher.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.IntelligentLlpAddressing.Commands
{
    public class MoveDownCommand : ICommand
    {
        private readonly UcIntelligentLlpAddressingViewModel _intelligentLlpAddressingVm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        public bool CanExecute(object parameter)
        {
            if (_intelligentLlpAddressingVm == null)
                return false;
            var index = _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.IndexOf(_intelligentLlpAddressingVm.SelectedLocationsItem);
            // With three items, index 1 gives true and index 2 gives false. A selection not in the
            // list gives -1 and also false.
            return _intelligentLlpAddressingVm.SelectedLocationsItem != null && index >= 0 && index < _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.Count - 1;
        }

        public MoveDownCommand(UcIntelligentLlpAddressingViewModel intelligentLlpAddressingViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _intelligentLlpAddressingVm = intelligentLlpAddressingViewModel;
            _intelligentLlpAddressingVm.PropertyChanged += _intelligentLlpAddressingViewModel_PropertyChanged;
        }

        private void _intelligentLlpAddressingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The selection is watched as well, because its position alone decides whether moving
            // down is possible.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsItem"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged.Invoke(this, new EventArgs());
                });
            }
        }
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            var index = _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.IndexOf(_intelligentLlpAddressingVm.SelectedLocationsItem);

            // The bounds are checked again because Execute can be called without CanExecute. Out
            // of range, nothing moves, but the refresh below still runs.
            if (index >= 0 && index < _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.Count - 1)
            {
                var aux = index + 1;
                // The indices are adjacent, so this swaps the selected item with its neighbour;
                // for index 1, Move(1, 2).
                _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.Move(index, aux);
            }

            Dispatcher.InvokeIfRequired(() =>
            {
                if (CanExecuteChanged != null)
                    CanExecuteChanged.Invoke(this, new EventArgs());
                // Moving down can take the item off index 0 and enable MoveUp. MoveUp does not
                // watch the collection, so it is re-queried here.
                _intelligentLlpAddressingVm.MoveUp.UpdateButton();
            });

        }

        /// <summary>
        /// Lets the partner command force a re-query after it reorders the list.
        /// </summary>
        internal void UpdateButton()
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                if (CanExecuteChanged != null)
                    CanExecuteChanged.Invoke(this, new EventArgs());
            });
        }
    }
}
