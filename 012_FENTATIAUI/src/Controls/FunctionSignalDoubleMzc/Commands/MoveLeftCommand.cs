/*
 * Moves the selected consumed-signal rows from the second grid view model into the first. Execute
 * keeps only the selected rows of the second grid that the first grid does not already list. It
 * asks the second grid whether any of them would change another function, and if so it shows a
 * yes/no warning. MoveItems then runs three passes in a fixed order: record the move, append the
 * rows to the first grid, then remove them from the second grid and renumber it. CanExecute
 * follows the second grid's current selection, and every property change on that grid raises
 * CanExecuteChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using ISignal = FENTATIA.Model.Interfaces.ISignal;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Localization;
using FENTATIA.UI.Controls.UwpSignalGridMzc;

namespace FENTATIA.UI.Controls.FunctionSignalDoubleMzc.Commands
{
	public class MoveLeftCommand : ICommand
	{
		private static Installation CurrInstallation => Installation.GetInstance();
		private readonly UwpSignalGridMzcViewModel _uwpSignalGridViewModelFirst;
		private readonly UwpSignalGridMzcViewModel _uwpSignalGridViewModelSecond;
		private readonly FentatiaFunctionSignalDoubleMzcViewModel _uwpFunctionSignalDoubleViewModel;

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			// Enabled only while a second grid exists and has a current selected item.
			return _uwpSignalGridViewModelSecond != null && _uwpSignalGridViewModelSecond.CurrentSelectedItem != null;
		}

		public MoveLeftCommand(UwpSignalGridMzcViewModel uwpSignalGridViewModelFirst, UwpSignalGridMzcViewModel uwpSignalGridViewModelSecond, FentatiaFunctionSignalDoubleMzcViewModel uwpFunctionSignalDoubleViewModel)
		{
			_uwpSignalGridViewModelFirst = uwpSignalGridViewModelFirst;
			_uwpSignalGridViewModelSecond = uwpSignalGridViewModelSecond;
			_uwpFunctionSignalDoubleViewModel = uwpFunctionSignalDoubleViewModel;
			// Any property change on the second grid raises CanExecuteChanged, so WPF asks
			// CanExecute again after the selection moves.
			_uwpSignalGridViewModelSecond.PropertyChanged += OnUwpSignalGridViewModelFirstCollectionChanged;
		}

		private void OnUwpSignalGridViewModelFirstCollectionChanged(object sender, PropertyChangedEventArgs e)
		{
			CanExecuteChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Move second to first signal grid marked object.
		/// </summary>
		/// <param name="parameter"></param>
		public void Execute(object parameter)
		{
			var rows = _uwpSignalGridViewModelSecond.SelectedItems.ToList();
			//verify if rows has SelectedItem in ConsumedSignalGrid
			var lstDifferentRows = new List<ConsumedSignalRow>();
			// Keeps only the selected rows missing from the first grid. For example, three
			// selected rows with one already on the left leave two; if none are left, nothing
			// happens.
			foreach (var row in _uwpSignalGridViewModelSecond.SelectedItems)
			{
				if (!_uwpSignalGridViewModelFirst.ConsumedSignalsRowSource.Contains(row))
				{
					lstDifferentRows.Add(row);
				}
			}
			if (lstDifferentRows.Any())
			{
				var dialogMessage = false;
				foreach (var itemRow in lstDifferentRows)
				{
					// The first row that would change another function is enough to require the
					// warning, so the loop stops there.
					if (_uwpSignalGridViewModelSecond.CheckIfOtherFunctionMustBeChanged(itemRow.Uid,
																						_uwpSignalGridViewModelSecond.FiSignal.Name,
																						_uwpSignalGridViewModelSecond.ViewModelSecondary.FiSignal.Name,
																						_uwpSignalGridViewModelSecond.ViewModelSecondary.FiSignal.OwnerFunction.PartNumber))
					{
						dialogMessage = true;
						break;
					}
				}
				//If dialog exists, inform Warning
				if (dialogMessage)
				{
					var dialogResult = ConfigurationModel.Dialog.ShowDialogWarning((string)FENTATIA.Localization.Keys.Configuration.UserMessages.Warnings.ChangeWillAffectOtherFunctions, DialogChoices.YesNo);
					// If the dialog returns null or false, both grids stay untouched.
					if (dialogResult != null && (bool)dialogResult)
					{
						MoveItems(lstDifferentRows);
					}
				}
				else
				{
					MoveItems(lstDifferentRows);
				}
			}
		}

		/// <summary>
		/// Three separate passes run in order: record the move, add the rows to the first grid,
		/// then remove them from the second. In each pass, a row whose Uid does not resolve to an
		/// ISignal in the installation is skipped.
		/// </summary>
		private void MoveItems(List<ConsumedSignalRow> lstObjToMove)
		{
			//Fill MoveToOtherConsumedSignals
			foreach (var rowLstObj in lstObjToMove)
			{
				if (CurrInstallation[rowLstObj.Uid] is ISignal signal)
				{
					// The two signal names go in the reverse order from the one given to
					// CheckIfOtherFunctionMustBeChanged: the secondary view model's name first,
					// then the second grid's own name.
					_uwpSignalGridViewModelFirst.MoveToOtherConsumedSignal(rowLstObj.Uid, _uwpSignalGridViewModelSecond.ViewModelSecondary.FiSignal.Name,
																								_uwpSignalGridViewModelSecond.FiSignal.Name,
																								_uwpSignalGridViewModelSecond.ViewModelSecondary.FiSignal.OwnerFunction.PartNumber);
				}
			}
			//Add consumed Signal into bindingList
			foreach (var rowLstObj in lstObjToMove)
			{
				if (CurrInstallation[rowLstObj.Uid] is ISignal signal)
				{
					// The new position is one past the first grid's consumed-signal count, read
					// again for each row; with four consumed signals, the first moved row is given
					// 5.
					_uwpSignalGridViewModelFirst.AddConsumedSignal(signal, _uwpSignalGridViewModelFirst.FiSignal.ConsumedSignalsCount() + 1);
				}
			}
			//Remove consumed Signal grid
			foreach (var rowLstObj in lstObjToMove)
			{
				if (CurrInstallation[rowLstObj.Uid] is ISignal signal)
				{
					_uwpSignalGridViewModelSecond.RemoveConsumedSignal(signal);
					// Each removed signal triggers an index update for every row in the list, so
					// moving two rows makes four UpdateIndexAfterRemove calls.
					foreach (var rowLstObj2 in lstObjToMove)
					{
						_uwpSignalGridViewModelSecond.UpdateIndexAfterRemove(rowLstObj2);
					}
				}
			}
			CanExecute(null);
		}

		private ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;
	}
}
