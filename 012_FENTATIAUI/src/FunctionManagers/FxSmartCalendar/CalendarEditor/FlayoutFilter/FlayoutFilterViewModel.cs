/*
 * Holds the state of the calendar editor's filter popup and turns the chosen mode index into two
 * settings on the editor: whether the search panel may filter the tree, and which
 * TreeListFilteringMode the tree uses. The mode list is loaded once, in the constructor. Settings
 * flow one way only, from this view model to the editor.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Grid;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.FlayoutFilter;

public class FlayoutFilterViewModel : BaseViewModel
{
	private readonly CalendarEditorViewModel _vm;

	private bool _isOpen;

	private int _filterMode;

	private IDictionary<int, string> _filterModeList;

	public bool IsOpen
	{
		get
		{
			return _isOpen;
		}
		set
		{
			if (_isOpen != value)
			{
				_isOpen = value;
				OnPropertyChanged("IsOpen");
			}
		}
	}

	public int FilterMode
	{
		get
		{
			return _filterMode;
		}
		set
		{
			if (_filterMode != value)
			{
				_filterMode = value;
				OnPropertyChanged("FilterMode");
				// The setter skips equal values, so the initial mode 0 is never pushed to the
				// editor until the mode changes away and back.
				UpdateFilterMode();
			}
		}
	}

	public IDictionary<int, string> FilterModeList
	{
		get
		{
			return _filterModeList;
		}
		set
		{
			if (!object.Equals(_filterModeList, value))
			{
				_filterModeList = value;
				OnPropertyChanged("FilterModeList");
			}
		}
	}

	public FlayoutFilterViewModel(CalendarEditorViewModel vm)
	{
		_vm = vm;
		FilterModeList = FENTATIA.ObjectModel.Settings.Data.FilterMode.GetFilterModeList();
	}

	private void UpdateFilterMode()
	{
		// Mode 0 turns tree filtering off. Mode 1 turns it on and keeps the default filtering
		// mode. Modes 2 to 4 turn it on and select TreeListFilteringMode values 1 to 3. Any other
		// value leaves the editor unchanged.
		switch (FilterMode)
		{
		case 0:
			_vm.SearchPanelAllowFilterTree = false;
			_vm.FilterMode = TreeListFilteringMode.Default;
			break;
		case 1:
			_vm.SearchPanelAllowFilterTree = true;
			_vm.FilterMode = TreeListFilteringMode.Default;
			break;
		case 2:
			_vm.SearchPanelAllowFilterTree = true;
			_vm.FilterMode = (TreeListFilteringMode)1;
			break;
		case 3:
			_vm.SearchPanelAllowFilterTree = true;
			_vm.FilterMode = (TreeListFilteringMode)2;
			break;
		case 4:
			_vm.SearchPanelAllowFilterTree = true;
			_vm.FilterMode = (TreeListFilteringMode)3;
			break;
		}
	}
}
