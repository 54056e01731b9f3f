/*
 * Drives the page where a temperature-zone function is linked to project modules whose object type
 * matches one of the controlled-zone type codes below. OnInit0 builds one row per matching module,
 * flags modules already linked to a temperature display, then checks the rows that match the local
 * group's stored LinkTemdis entries. OnSave0 rebuilds the local group's link list from the checked
 * rows, and OnRefresh0 narrows each row's mode choices to the zone's control type. Both do nothing
 * until OnInit0 has set Loaded. Selecting a row, or checking one, creates that row's global
 * property editor on first use and shows it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.UI.Common;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkTemdis
{
	using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

	public class LinkPageViewModel : LinkPageVm
	{
		/// <summary>
		/// Object type codes compared against (int)ObjectType, both when collecting modules in
		/// OnInit0 and in LinkPageViewModelRow.ReloadMode.
		/// </summary>
		internal const int MOD_CONTROLLED_ZONE_THERMOSTAT = 1183;
		internal const int MOD_CONTROLLED_ZONE_MIXING = 1187;
		internal const int MOD_CONTROLLED_ZONE_COOLING = 1191;
		internal const int MOD_CONTROLLED_ZONE_ELECTRIC = 1195;
		internal const int MOD_CONTROLLED_ZONE_GLYCOL = 1205;
		internal const int MOD_CONTROLLED_ZONE_POOLHEATING = 1215;
		internal const int MOD_CONTROLLED_ZONE_BOILER = 1225;
		internal const int MOD_CONTROLLED_ZONE_ASHP = 1454;
		internal const int MOD_CONTROLLED_ZONE_SOLARBOILER = 1465;
		internal const int MOD_CONTROLLED_ZONE_ASHP_MAGICOM = 1476;
		internal const int MOD_CONTROLLED_ZONE_ASHP_MAGICOM_ECO = 1489;

		/// <summary>
		/// Fmvm may be null, and then Fun is null too, because the constructor reads it with ?.
		/// </summary>
		protected FunctionManagerBaseViewModel Fmvm;
		protected LocalGroupOptions LocalGroup;
		protected FnBase Fun;

		/// <summary>
		/// Set only at the end of OnInit0, so the init runs once and save and refresh stay inert
		/// before it.
		/// </summary>
		protected bool Loaded = false;
		/// <summary>
		/// Working set used during init, where rows are looked up by module Id so that a UId
		/// collected twice gives a single row.
		/// </summary>
		protected HashSet<LinkPageViewModelRow> Rows;
		public LinkPageViewModel(LocalGroupOptions localGroup, FunctionManagerBaseViewModel fmvm)
		{
			Fmvm = fmvm;
			Fun = Fmvm?.FxBaseModel;
			LocalGroup = localGroup;
			RowsList = new AsyncObservableCollection<LinkPageViewModelRow>();
			// The editor panel stays hidden until LinkSelected gets a row with an editor.
			VisibilityPanelEditorGlobal = Visibility.Collapsed;
		}

		private AsyncObservableCollection<LinkPageViewModelRow> _rowsList;
		public AsyncObservableCollection<LinkPageViewModelRow> RowsList
		{
			get { return _rowsList; }
			set
			{
				if (Equals(_rowsList, value)) return;
				_rowsList = value;
				OnPropertyChanged("RowsList");
			}
		}

		private bool _searchPanel = false;
		public bool SearchPanel
		{
			get { return _searchPanel; }
			set
			{
				if (_searchPanel == value) return;
				_searchPanel = value;
				OnPropertyChanged("SearchPanel");
			}
		}

		/// <summary>
		/// Builds the rows once, and does nothing when no local group was given. Stored links are
		/// loaded before LinksList is read, so the restored check state reflects the saved data.
		/// </summary>
		protected override void OnInit0()
		{
			if (Loaded) return;

			if (LocalGroup == null) return;

			LocalGroup.LoadLinks();

			if (Rows == null) Rows = new HashSet<LinkPageViewModelRow>();
			// Holding this flag while rows are checked below keeps each Checked change from
			// recomputing LinkSelected, which would build an editor per row. Selection is set once
			// after the loops.
			_disableUpdate = true;
			Rows.Clear();
			// modules
			var validTypesInt = new List<int>();

			// Each query adds the UIds of one module type, so the list holds all thermostat ids
			// first, then mixing ids, and so on in the order of the constants.
			validTypesInt.AddRange(Project.GetAllModules()
														.Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_THERMOSTAT)
														.Select(o=> o.UId)
														.ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_MIXING)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_COOLING)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_ELECTRIC)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_GLYCOL)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_POOLHEATING)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_BOILER)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_ASHP)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_SOLARBOILER)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														 .Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_ASHP_MAGICOM)
														 .Select(o => o.UId)
														 .ToList());
			validTypesInt.AddRange(Project.GetAllModules()
														.Where(o => (int)o.ObjectType == MOD_CONTROLLED_ZONE_ASHP_MAGICOM_ECO)
														.Select(o => o.UId)
														.ToList());

			foreach (var id in validTypesInt)
			{
				var obj = Project.GetModule(id);
				if (!(obj is Model.Core.Modules.IModule iMod)) return;
				// Asks OptionManager whether this module's temperature display is already linked,
				// passing this function's UId along with the module's.
				var already = OptionManager.Instance.IsTemperatureDisplayAlreadyLinked(iMod.UId, Fun.RawFunction.UId);

				// Reuses an existing row for the same Id, so repeated UIds only refresh its flags.
				var row = Rows.FirstOrDefault(o => o.Id == iMod.UId);
				if (row == null)
				{
					row = new LinkPageViewModelRow(iMod, this);
					Rows.Add(row);
				}
				row.AlreadyLinked = already;
				// A row linked elsewhere hides its checkbox, so the user cannot pick it here.
				row.CheckedVisibility = already ? Visibility.Collapsed : Visibility.Visible;
			}
			// links assignment
			foreach (var link in LocalGroup.LinksList)
			{
				// Only LinkTemdis links whose Id matches a row restore that row's Checked, Link
				// and Mode. Other link types and unknown ids are skipped.
				var typedLink = link as LinkTemdis;
				if (typedLink == null) continue;
				var row = Rows.FirstOrDefault(o => o.Id == link.Id);
				if (row == null) continue;
				// A module already linked elsewhere stays unchecked even if this group still
				// stores a link to it.
				if (!row.AlreadyLinked)
				{
					row.Checked = true;
					row.Link = typedLink;
					row.Mode = typedLink.Mode;
				}
			}

			RowsList.AddRange(Rows);
			// The first checked row becomes the selection, which builds and shows its editor.
			// Refresh then narrows the mode lists before the update flag is released.
			LinkSelected = RowsList.FirstOrDefault(o => o.Checked);
			Loaded = true;
			Refresh();
			_disableUpdate = false;
		}


		/// <summary>
		/// With forceClean the group's links are cleared without looking at rows. Otherwise the
		/// list is rebuilt only after init, so an unopened page never wipes stored links.
		/// </summary>
		protected override void OnSave0(bool forceClean = false)
		{
			if (LocalGroup == null) return;
			if (forceClean) { LocalGroup.ClearLinks(); return; }
			if (Loaded)
			{
				// Clearing first and re-adding only the checked rows drops the links of rows the
				// user unchecked.
				LocalGroup.ClearLinks();
				foreach (var row in RowsList.Where(o=>o.Checked).ToList())
				{
					// Rows checked by the user have no link yet, so one is created. The row's
					// editor is saved before the row's Id and Mode are copied into the link.
					if (row.Link == null) row.Link = new LinkTemdis();
					if (row.EditorGlobal != null) row.EditorGlobal.GetViewModel().Save(false);
					row.Link.Id = row.Id;
					row.Link.Mode= row.Mode;
					LocalGroup.AddToLinks(row.Link);
				}

				LocalGroup.SaveLinks();
			}
		}

		protected override void OnRefresh0()
		{
			if (!Loaded) return;
			// The control type comes from the zone's ConfigFlags. If the dynamic settings are not
			// temperature-zone settings, the rows keep their current mode lists.
			var optfun = Fun.GetDynamicSettings() as Model.Core.Functions.v2.DynamicSettings.DynamicSettingsTemperatureZone;
			if (optfun == null) return;
			var type= TemperatureZoneEnum.GetControlType(optfun.ConfigFlags);
			foreach (var row in RowsList)
			{
				row.ReloadMode((int)type);
			}
		}

		/// <summary>
		/// Returns true as soon as any checked row's editor reports GetManual, and stops there.
		/// Editors, and links where missing, are created on demand. Returns false when no row is
		/// checked.
		/// </summary>
		public bool GetManual()
		{
			var updatedRows = RowsList.Where(o => o.Checked).ToList();
			foreach (var row in updatedRows)
			{
				if (row.Link == null) row.Link = new LinkTemdis();
				if (row.EditorGlobal == null)
				{
					row.EditorGlobal = GlobalPanelEditorHelper.GetEditor(row.Module, row.Module.GetGlobalProperty(), Fun.RawFunction, Fmvm);
				}
				// properties
				if (row.EditorGlobal.GetViewModel().GetManual()) return true;
			}

			return false;
		}

		/// <summary>
		/// Guards UpdateRowChecked against running during init and against re-entering while it
		/// sets LinkSelected.
		/// </summary>
		private bool _disableUpdate;

		/// <summary>
		/// Called from a row's Checked setter. The selection is always recomputed as the first
		/// checked row in RowsList, so checking row B while an earlier row A is checked keeps A
		/// selected.
		/// </summary>
		public void UpdateRowChecked(LinkPageViewModelRow row)
		{
			if (_disableUpdate) return;
			if (row == null) return;
			_disableUpdate = true;
			LinkSelected = RowsList.FirstOrDefault(o => o.Checked);
			_disableUpdate = false;
		}

		private IGlobalEditorPanel _panelEditorGlobal;
		public IGlobalEditorPanel PanelEditorGlobal
		{
			get { return _panelEditorGlobal;}
			set
			{
				if (Equals(_panelEditorGlobal, value)) return;
				_panelEditorGlobal = value;
				OnPropertyChanged("PanelEditorGlobal");
			}
		}

		private Visibility _visibilityPanelEditorGlobal;
		public Visibility VisibilityPanelEditorGlobal
		{
			get { return _visibilityPanelEditorGlobal; }
			set
			{
				if (_visibilityPanelEditorGlobal == value) return;
				_visibilityPanelEditorGlobal = value;
				OnPropertyChanged("VisibilityPanelEditorGlobal");
			}
		}

		private LinkPageViewModelRow _linkSelected;
		/// <summary>
		/// On a change, a non-null row gets its editor built once and stored on the row for reuse,
		/// and that editor is shown. Panel visibility follows whether PanelEditorGlobal holds an
		/// editor.
		/// </summary>
		public LinkPageViewModelRow LinkSelected
		{
			get => _linkSelected;
			set
			{
				if (_linkSelected != value)
				{
					_linkSelected = value;
					OnPropertyChanged(nameof(LinkSelected));
					if (_linkSelected != null)
					{
						if (_linkSelected.EditorGlobal == null)
						{
							_linkSelected.EditorGlobal = GlobalPanelEditorHelper.GetEditor(_linkSelected.Module, _linkSelected.Module.GetGlobalProperty(), Fun.RawFunction, Fmvm);
						}
						PanelEditorGlobal = _linkSelected.EditorGlobal;
					}
					VisibilityPanelEditorGlobal = PanelEditorGlobal != null ? Visibility.Visible : Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Resolved from the project singleton on every access.
		/// </summary>
		protected Model.Project.Project Project => Model.Project.Project.GetInstance();
	}

	/// <summary>
	/// One selectable module on the link page, with display data, link state, the stored link and
	/// the mode chosen for it.
	/// </summary>
	public class LinkPageViewModelRow:BaseViewModel
	{
		private LinkPageViewModel _vm;

		/// <summary>
		/// Sin is filled and shown only for SmartDupline and WiDupline modules. The checkbox starts
		/// hidden until OnInit0 sets CheckedVisibility, and the initial mode list is replaced
		/// whenever ReloadMode runs.
		/// </summary>
		public LinkPageViewModelRow(Model.Core.Modules.IModule iMod, LinkPageViewModel vm)
		{
			_vm = vm;
			Module = iMod;
			Name = Module.Name;
			Path = Module.Path;
			ImagePath = ObjectTypeManager.Instance.GetIconPath(Module);
			Id = Module.UId;
			if (Module.NetFamily == NetworkFamilies.SmartDupline || Module.NetFamily == NetworkFamilies.WiDupline)
			{
				Sin = Module.GetSinTxt();
				SinVisibility = Visibility.Visible;
			}
			else
			{
				Sin = "";
				SinVisibility = Visibility.Collapsed;
			}
			CheckedVisibility = Visibility.Collapsed;
			ModeList = new Dictionary<int, string>();
			ModeList.Add(0, "Heating");
			ModeList.Add(1, "Cooling");
			ModeList.Add(2, "Shared");
		}

		private Model.Core.Modules.IModule _module;
		public Model.Core.Modules.IModule Module
		{
			get => _module;
			set
			{
				if (Equals(_module, value)) return;
				_module = value;
				OnPropertyChanged("Module");
			}
		}

		private Model.Core.Locations.ILocation _location;
		public Model.Core.Locations.ILocation Location
		{
			get => _location;
			set
			{
				if (Equals(_location, value)) return;
				_location = value;
				OnPropertyChanged("Location");
			}
		}
		private int _id;
		public int Id
		{
			get { return _id; }
			set
			{
				if (_id == value) return;
				_id = value;
				OnPropertyChanged("Id");
			}
		}

		private bool _isUsed = false;
		public bool IsUsed
		{
			get { return _isUsed; }
			set
			{
				if (_isUsed == value) return;
				_isUsed = value;
				OnPropertyChanged("IsUsed");
			}
		}

		private string _name;
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					OnPropertyChanged("Name");
					// Renaming the row also renames the wrapped module.
					if (this.Module!=null) this.Module.Name = _name;
				}
			}
		}

		private string _path;

		public string Path
		{
			get => _path;
			set
			{
				if (_path == value) return;
				_path = value;
				OnPropertyChanged("Path");
			}
		}

		private string _sin;

		public string Sin
		{
			get => _sin;
			set
			{
				if (_sin == value) return;
				_sin = value;
				OnPropertyChanged("Sin");
			}
		}

		private System.Windows.Media.ImageSource _imagePath;

		public System.Windows.Media.ImageSource ImagePath
		{
			get => _imagePath;
			set
			{
				if (Equals(_imagePath, value)) return;
				_imagePath = value;
				OnPropertyChanged("ImagePath");
			}
		}

		private Visibility _sinVisibility;
		public Visibility SinVisibility
		{
			get => _sinVisibility;
			set
			{
				if (_sinVisibility == value) return;
				_sinVisibility = value;
				OnPropertyChanged("SinVisibility");
			}
		}

		private Visibility _checkedVisibility;
		public Visibility CheckedVisibility
		{
			get => _checkedVisibility;
			set
			{
				if (_checkedVisibility == value) return;
				_checkedVisibility = value;
				OnPropertyChanged("CheckedVisibility");
			}
		}

		private bool _alreadyLinked;

		public bool AlreadyLinked
		{
			get => _alreadyLinked;
			set
			{
				if (_alreadyLinked == value) return;
				_alreadyLinked = value;
				OnPropertyChanged("AlreadyLinked");
			}
		}

		private bool _checked;

		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked != value)
				{
					_checked = value;
					OnPropertyChanged("Checked");
					// Notifies the page so it can recompute its selection.
					if (_vm!=null) _vm.UpdateRowChecked(this);
				}
			}
		}

		private LinkTemdis _link;
		public LinkTemdis Link
		{
			get => _link;
			set
			{
				if (Equals(_link, value)) return;
				_link = value;
				OnPropertyChanged("Link");
			}
		}

		private IGlobalEditorPanel _editorGlobal;
		public IGlobalEditorPanel EditorGlobal
		{
			get => _editorGlobal;
			set
			{
				if (Equals(_editorGlobal, value)) return;
				_editorGlobal = value;
				OnPropertyChanged("EditorGlobal");
			}
		}

		private IDictionary<int, string> _modeList;
		public IDictionary<int, string> ModeList
		{
			get => _modeList;
			set
			{
				if (Equals(_modeList, value)) return;
				_modeList = value;
				OnPropertyChanged("ModeList");
			}
		}

		private int _mode;
		/// <summary>
		/// Key into ModeList, and the value copied into the link's Mode on save.
		/// </summary>
		public int Mode
		{
			get => _mode;
			set
			{
				if (_mode == value) return;
				_mode = value;
				OnPropertyChanged("Mode");
			}
		}

		/// <summary>
		/// Rebuilds the allowed modes for the zone's control type and keeps Mode if its key is
		/// still allowed, else uses that type's default. Example: Mode 1 with control type Heat
		/// gives the list {0: Heating}, so Mode becomes 0. For HeatCool, key 2 is offered only to
		/// thermostat, mixing and cooling module types. A value matching none of the four cases
		/// leaves the list empty and sets Mode to 0.
		/// </summary>
		public void ReloadMode(int mode)
		{
			var mod = (TemperatureZoneEnum.ControlTypeEnum)mode;
			var localModeDictionary = new Dictionary<int, string>();
			int newMode = 0;
			switch (mod)
			{
				case TemperatureZoneEnum.ControlTypeEnum.Heat:
					localModeDictionary.Add(0, "Heating");
					newMode = 0;
					break;
				case TemperatureZoneEnum.ControlTypeEnum.Cool:
					localModeDictionary.Add(1, "Cooling");
					newMode = 1;
					break;
				case TemperatureZoneEnum.ControlTypeEnum.HeatCool:
					localModeDictionary.Add(0, "Heating");
					localModeDictionary.Add(1, "Cooling");
					if ((int)Module.ObjectType == LinkPageViewModel.MOD_CONTROLLED_ZONE_THERMOSTAT ||
							(int)Module.ObjectType == LinkPageViewModel.MOD_CONTROLLED_ZONE_MIXING ||
							(int)Module.ObjectType == LinkPageViewModel.MOD_CONTROLLED_ZONE_COOLING)
					{
						localModeDictionary.Add(2, "Heating & Cooling");
					}
					newMode = 0;
					break;
				case TemperatureZoneEnum.ControlTypeEnum.Shared:
					localModeDictionary.Add(3, "Shared");
					newMode = 3;
					break;
			}

			// A new dictionary is assigned rather than edited, so the setter raises a change
			// notification.
			this.ModeList = localModeDictionary;
			if (!ModeList.ContainsKey(this.Mode)) Mode = newMode;
		}
	}
}
