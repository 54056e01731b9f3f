/*
 * Moves the selected consumed-signal rows from the first grid view model into the second,
 * mirroring MoveLeftCommand. Execute drops the selected rows that the second grid already lists.
 * It asks the first grid whether any remaining row would change another function, and if so a
 * yes/no warning must be accepted first. MoveItems records each move on the first grid, appends
 * the rows to the second grid, then removes them from the first grid and renumbers it. CanExecute
 * follows the first grid's current selection, and any property change on that grid raises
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
	public class MoveRightCommand : ICommand
	{
		private static Installation CurrInstallation => Installation.GetInstance();
		private readonly UwpSignalGridMzcViewModel _uwpSignalGridViewModelFirst;
		private readonly UwpSignalGridMzcViewModel _uwpSignalGridViewModelSecond;
		private readonly FentatiaFunctionSignalDoubleMzcViewModel _uwpFunctionSignalDoubleViewModel;

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			// Enabled only while a first grid exists and has a current selected item.
			return _uwpSignalGridViewModelFirst != null && _uwpSignalGridViewModelFirst.CurrentSelectedItem != null;
		}
		
		public MoveRightCommand(UwpSignalGridMzcViewModel uwpSignalGridViewModelFirst, UwpSignalGridMzcViewModel uwpSignalGridViewModelSecond, FentatiaFunctionSignalDoubleMzcViewModel uwpFunctionSignalDoubleViewModel)
		{
			_uwpSignalGridViewModelFirst = uwpSignalGridViewModelFirst;
			_uwpSignalGridViewModelSecond = uwpSignalGridViewModelSecond;
			_uwpFunctionSignalDoubleViewModel = uwpFunctionSignalDoubleViewModel;
			// Only the first grid is observed, because CanExecute reads only its selection.
			_uwpSignalGridViewModelFirst.PropertyChanged += OnUwpSignalGridViewModelFirstCollectionChanged;
		}

		private void OnUwpSignalGridViewModelFirstCollectionChanged(object sender, PropertyChangedEventArgs e)
		{
			CanExecuteChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Move first to second signal grid marked object.
		/// </summary>
		/// <param name="parameter"></param>
		public void Execute(object parameter)
		{
			var rows = _uwpSignalGridViewModelFirst.SelectedItems.ToList();
			var dialogMessage = false;
			//verify if rows has SelectedItem in ConsumedSignalGrid
			var lstDifferentRows = new List<ConsumedSignalRow>();
			// Filters out the rows already on the right. If all selected rows are already there,
			// the list is empty and Execute does nothing.
			foreach (var row in _uwpSignalGridViewModelFirst.SelectedItems)
			{
				if (!_uwpSignalGridViewModelSecond.ConsumedSignalsRowSource.Contains(row))
				{
					lstDifferentRows.Add(row);
				}
			}
			if (lstDifferentRows.Any())
			{
				//verify if Other Function must be changed
				foreach (var itemRow in lstDifferentRows)
				{
					// Stops at the first row that would change another function; one such row is
					// enough to show the warning.
					if (_uwpSignalGridViewModelFirst.CheckIfOtherFunctionMustBeChanged(itemRow.Uid,
																						_uwpSignalGridViewModelFirst.FiSignal.Name,
																						_uwpSignalGridViewModelFirst.ViewModelSecondary.FiSignal.Name,
																						_uwpSignalGridViewModelFirst.ViewModelSecondary.FiSignal.OwnerFunction.PartNumber))
					{
						dialogMessage = true;
						break;
					}
				}
				//If dialog exists, inform Warning
				if (dialogMessage)
				{
					var dialogResult = ConfigurationModel.Dialog.ShowDialogWarning((string)FENTATIA.Localization.Keys.Configuration.UserMessages.Warnings.ChangeWillAffectOtherFunctions, DialogChoices.YesNo);
					// A null or false dialog result cancels the whole move.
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
		/// The passes run in order: record, add to the second grid, remove from the first. A row
		/// whose Uid does not map to an ISignal in the installation is skipped in each pass.
		/// </summary>
		private void MoveItems(List<ConsumedSignalRow> lstObjToMove)
		{
			//Fill MoveToOtherConsumedSignals
			foreach (var rowLstObj in lstObjToMove)
			{
				if (CurrInstallation[rowLstObj.Uid] is ISignal signal)
				{
					// The call goes to the first grid's view model, which is the source here. It
					// passes the secondary view model's signal name before the first grid's own
					// name, the reverse of the order used in the check above.
					_uwpSignalGridViewModelFirst.MoveToOtherConsumedSignal(rowLstObj.Uid, _uwpSignalGridViewModelFirst.ViewModelSecondary.FiSignal.Name,
																								_uwpSignalGridViewModelFirst.FiSignal.Name,
																								_uwpSignalGridViewModelFirst.ViewModelSecondary.FiSignal.OwnerFunction.PartNumber);
				}
			}
			//Add consumed Signal into bindingList
			foreach (var rowLstObj in lstObjToMove)
			{
				if (CurrInstallation[rowLstObj.Uid] is ISignal signal)
				{
					// Appends at one past the second grid's current consumed-signal count, read
					// again for each row; with no consumed signals yet, the first moved row gets
					// 1.
					_uwpSignalGridViewModelSecond.AddConsumedSignal(signal, _uwpSignalGridViewModelSecond.FiSignal.ConsumedSignalsCount() + 1);
				}
			}
			//Remove consumed Signal grid
			foreach (var rowLstObj in lstObjToMove)
			{
				if (CurrInstallation[rowLstObj.Uid] is ISignal signal)
				{
					_uwpSignalGridViewModelFirst.RemoveConsumedSignal(signal);
					// Every removed signal renumbers the first grid once for each row in the list,
					// so three rows cause nine UpdateIndexAfterRemove calls.
					foreach (var rowLstObj2 in lstObjToMove)
					{
						_uwpSignalGridViewModelFirst.UpdateIndexAfterRemove(rowLstObj2);
					}
				}
			}
			CanExecute(null);
		}

		private ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;
	}
}
