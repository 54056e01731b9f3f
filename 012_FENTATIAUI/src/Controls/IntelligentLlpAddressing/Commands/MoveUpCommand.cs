/*
 * Moves the selected item one place up in IntelligentLlpAddressingItems. It re-queries both itself
 * and MoveDown afterwards, because the move can change whether either applies. CanExecute allows a
 * move only for a selected item past the first position. IsWorking and selection changes raise
 * CanExecuteChanged through the dispatcher captured in the constructor.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.IntelligentLlpAddressing.Commands
{
    public class MoveUpCommand : ICommand
    {
        private readonly UcIntelligentLlpAddressingViewModel _intelligentLlpAddressingVm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        public bool CanExecute(object parameter)
        {
            if (_intelligentLlpAddressingVm == null)
                return false;
            // index > 0 rules out the first item and the -1 that IndexOf returns for a selection
            // not in the list.
            return _intelligentLlpAddressingVm.SelectedLocationsItem != null && _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.IndexOf(_intelligentLlpAddressingVm.SelectedLocationsItem) > 0;
        }

        public MoveUpCommand(UcIntelligentLlpAddressingViewModel intelligentLlpAddressingViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _intelligentLlpAddressingVm = intelligentLlpAddressingViewModel;
            _intelligentLlpAddressingVm.PropertyChanged += _intelligentLlpAddressingViewModel_PropertyChanged;
        }

        private void _intelligentLlpAddressingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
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
            // Checked again here because Execute can run without CanExecute. Out of range, nothing
            // moves but the refresh still runs.
            if (index > 0 && index <= _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.Count - 1)
            {
                var aux = index - 1;
                // Adjacent indices, so this swaps the item with the one above; index 2 becomes
                // Move(2, 1).
                _intelligentLlpAddressingVm.IntelligentLlpAddressingItems.Move(index, aux);
            }

            Dispatcher.InvokeIfRequired(() =>
            {
                if (CanExecuteChanged != null)
                    CanExecuteChanged.Invoke(this, new EventArgs());
                // Moving up can take the item off the last position and enable MoveDown. MoveDown
                // does not watch the collection, so it is re-queried here.
                _intelligentLlpAddressingVm.MoveDown.UpdateButton();
            });
        }

        /// <summary>
        /// Called by MoveDown after it reorders the list, so this command's enabled state follows
        /// the new position.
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
