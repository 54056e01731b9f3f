/*
 * Builds the link page for picking the glass dimmer input linked to a smart light local group, and
 * writes the choice back to that group. OnInit0 gathers every dimmer module in the project and
 * gives each one a module row plus up to four input rows. It then checks the rows named by the
 * group's saved links and selects the first checked row. CurrentSelected builds the global editor
 * panel for a row once and shows it. UpdateRowChecked keeps at most one row checked, and OnSave0
 * rebuilds the group's links from the checked input rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.SHG;
using FENTATIA.UI.Common;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.ModuleManager;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkIGlass;

public class LinkPageIGlassViewModel : LinkPageVm
{
	/// <summary>
	/// The function manager passed in at construction. Its FxBaseModel gives Fun, and it is handed
	/// to every editor this page builds.
	/// </summary>
	protected FunctionManagerBaseViewModel Fmvm;

	/// <summary>
	/// The group whose links are loaded and saved here. When it is null, both OnInit0 and OnSave0
	/// do nothing.
	/// </summary>
	protected LocalGroupOptions LocalGroup;

	protected FnBase Fun;

	private AsyncObservableCollection<LinkPageIGlassViewModelRow> _rowsList;

	/// <summary>
	/// Working set used while OnInit0 builds rows. AddRow looks rows up here by Id so that the same
	/// signal is never added twice.
	/// </summary>
	protected HashSet<LinkPageIGlassViewModelRow> Rows;

	/// <summary>
	/// Set once by OnInit0, so later calls return early. OnSave0 writes links only when this is
	/// true.
	/// </summary>
	protected bool Loaded;

	private bool _searchPanel;

	/// <summary>
	/// While true, UpdateRowChecked returns at once. This lets OnInit0 restore several checked rows
	/// without them unchecking each other, and stops nested calls made while UpdateRowChecked
	/// clears the other rows.
	/// </summary>
	private bool _disableUpdate;

	private IGlobalEditorPanel _panelEditorGlobal;

	private Visibility _visibilityPanelEditorGlobal;

	private LinkPageIGlassViewModelRow _currentSelected;

	protected FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

	public AsyncObservableCollection<LinkPageIGlassViewModelRow> RowsList
	{
		get
		{
			return _rowsList;
		}
		set
		{
			if (!object.Equals(_rowsList, value))
			{
				_rowsList = value;
				OnPropertyChanged("RowsList");
			}
		}
	}

	public bool SearchPanel
	{
		get
		{
			return _searchPanel;
		}
		set
		{
			if (_searchPanel != value)
			{
				_searchPanel = value;
				OnPropertyChanged("SearchPanel");
			}
		}
	}

	public IGlobalEditorPanel PanelEditorGlobal
	{
		get
		{
			return _panelEditorGlobal;
		}
		set
		{
			if (!object.Equals(_panelEditorGlobal, value))
			{
				_panelEditorGlobal = value;
				OnPropertyChanged("PanelEditorGlobal");
			}
		}
	}

	public Visibility VisibilityPanelEditorGlobal
	{
		get
		{
			return _visibilityPanelEditorGlobal;
		}
		set
		{
			if (_visibilityPanelEditorGlobal != value)
			{
				_visibilityPanelEditorGlobal = value;
				OnPropertyChanged("VisibilityPanelEditorGlobal");
			}
		}
	}

	public LinkPageIGlassViewModelRow CurrentSelected
	{
		get
		{
			return _currentSelected;
		}
		set
		{
			// Setting the same row again does nothing, so no editor is rebuilt and no change event
			// is raised.
			if (_currentSelected == value)
			{
				return;
			}
			_currentSelected = value;
			OnPropertyChanged("CurrentSelected");
			if (_currentSelected != null)
			{
				// The editor is built only the first time a row is selected and is then cached on
				// the row. Rows with no Element get no editor.
				if (_currentSelected.Element != null && _currentSelected.EditorGlobal == null)
				{
					if (_currentSelected.Signal != null)
					{
						_currentSelected.EditorGlobal = GlobalPanelEditorHelper.GetEditor(_currentSelected.Signal, Fun.RawFunction, Fmvm, null, null);
					}
					else
					{
						// Module rows have no Signal, so their editor is built from the element
						// and the module's global property instead.
						_currentSelected.EditorGlobal = GlobalPanelEditorHelper.GetEditor(_currentSelected.Element, _currentSelected.Module.GetGlobalProperty(), Fun.RawFunction, Fmvm, null, null);
					}
				}
				PanelEditorGlobal = _currentSelected.EditorGlobal;
			}
			// Setting null leaves PanelEditorGlobal as it was, so the panel stays visible if an
			// editor was shown before.
			VisibilityPanelEditorGlobal = ((PanelEditorGlobal != null) ? Visibility.Visible : Visibility.Collapsed);
		}
	}

	public LinkPageIGlassViewModel(LocalGroupOptions localGroup, FunctionManagerBaseViewModel fmvm)
	{
		RowsList = new AsyncObservableCollection<LinkPageIGlassViewModelRow>();
		VisibilityPanelEditorGlobal = Visibility.Collapsed;
		Fmvm = fmvm;
		// fmvm must not be null, because it is dereferenced here.
		Fun = Fmvm.FxBaseModel;
		LocalGroup = localGroup;
	}

	protected override void OnInit0()
	{
		if (Loaded || LocalGroup == null)
		{
			return;
		}
		// Links are loaded before the rows are built, because the loop below reads LinksList to
		// check rows.
		LocalGroup.LoadLinks();
		if (Rows == null)
		{
			Rows = new HashSet<LinkPageIGlassViewModelRow>();
		}
		_disableUpdate = true;
		Rows.Clear();
		List<int> list = new List<int>();
		// The glass dimmer modules, by their family as the bus compile lists them.
		list.AddRange((from o in Project.GetAllModules().Where((IModule o) => o.Family == Model.Common.ElementFamilies.Module__IGlassDimmer)
			select o.UId).ToList());
		HashSet<int> igd = OptionManager.Instance.GetIGlassDimmerAlreadyLinked(Fun.RawFunction.UId);
		foreach (int item in list)
		{
			IModule iMod = Project.GetModule(item) as IModule;
			if (iMod != null)
			{
				// The module row comes first, followed by its input rows for the indices "000" to
				// "003".
				Rows.Add(new LinkPageIGlassViewModelRow(iMod, this));
				AddRow(iMod, "000", igd);
				AddRow(iMod, "001", igd);
				AddRow(iMod, "002", igd);
				AddRow(iMod, "003", igd);
			}
		}
		foreach (BaseLink link in LocalGroup.LinksList)
		{
			// A saved link checks only a signal row with a visible checkbox. A link with no such
			// row is not restored, so OnSave0 will not write it back.
			LinkPageIGlassViewModelRow linkPageIGlassViewModelRow = Rows.FirstOrDefault((LinkPageIGlassViewModelRow o) => o.Signal != null && o.Id == link.Id && o.CheckedVisibility == Visibility.Visible);
			if (linkPageIGlassViewModelRow != null)
			{
				linkPageIGlassViewModelRow.Checked = true;
			}
		}
		RowsList.AddRange(Rows);
		// Selects the first checked row, or null when no link matched.
		CurrentSelected = RowsList.FirstOrDefault((LinkPageIGlassViewModelRow o) => o.Checked);
		_disableUpdate = false;
		Loaded = true;
	}

	private void AddRow(IModule iMod, string index, HashSet<int> linked)
	{
		if (iMod == null || string.IsNullOrEmpty(index) || linked == null)
		{
			return;
		}
		ISignal signal = iMod.SignalList[index];
		if (signal == null)
		{
			return;
		}
		SignalProperty signalProperty = signal.GetSignalProperty();
		// The signal is skipped unless it has a signal property and its advance property is an
		// SHGDimmerInput.
		if (signalProperty == null || !(signal.GetSignalAdvanceProperty() is SHGDimmerInput sHGDimmerInput) || sHGDimmerInput == null)
		{
			return;
		}
		LinkPageIGlassViewModelRow linkPageIGlassViewModelRow = Rows.FirstOrDefault((LinkPageIGlassViewModelRow o) => o.Id == signal.UId);
		if (linkPageIGlassViewModelRow == null)
		{
			linkPageIGlassViewModelRow = new LinkPageIGlassViewModelRow(signal, iMod, sHGDimmerInput.Dimmer.Value, this);
			Rows.Add(linkPageIGlassViewModelRow);
			// Only inputs with a nonzero WorkMode can be checked. For those, the already-linked
			// marker is shown when the signal UId is in the set returned for this function.
			if (signalProperty.WorkMode.Value != 0)
			{
				linkPageIGlassViewModelRow.CheckedVisibility = Visibility.Visible;
				linkPageIGlassViewModelRow.AlreadyLinkedVisibility = (linked.Contains(signal.UId) ? Visibility.Visible : Visibility.Collapsed);
			}
		}
	}

	protected override void OnSave0(bool forceClean = false)
	{
		if (LocalGroup == null)
		{
			return;
		}
		// forceClean empties the links without calling SaveLinks, even if the page was never
		// loaded.
		if (forceClean)
		{
			LocalGroup.ClearLinks();
		}
		else if (Loaded)
		{
			LocalGroup.ClearLinks();
			foreach (LinkPageIGlassViewModelRow item in from o in RowsList
				where o.Checked && o.Signal != null
				select o)
			{
				BaseLink link = new BaseLink
				{
					Id = item.Signal.UId
				};
				LocalGroup.AddToLinks(link);
			}
			LocalGroup.SaveLinks();
		}
	}

	public void UpdateRowChecked(LinkPageIGlassViewModelRow row)
	{
		if (_disableUpdate || row == null)
		{
			return;
		}
		_disableUpdate = true;
		// Unchecking a row changes nothing else. Checking a row unchecks every other row and
		// selects it. The list is copied with ToList before any row is changed.
		if (row.Checked)
		{
			foreach (LinkPageIGlassViewModelRow item in RowsList.Where((LinkPageIGlassViewModelRow o) => o.Checked && o.Id != row.Id).ToList())
			{
				item.Checked = false;
			}
			CurrentSelected = row;
		}
		_disableUpdate = false;
	}
}
