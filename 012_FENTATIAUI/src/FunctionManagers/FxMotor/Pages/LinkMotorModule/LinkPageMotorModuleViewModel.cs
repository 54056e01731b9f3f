/*
 * Lists every smart motor module in the project as a row and lets the user link at most one of
 * them to the current function's local group. OnInit0 loads the group's links once and builds one
 * row per module. It hides the check box of modules that OptionManager reports as already linked
 * and pre-checks the row matching the first stored link. Each row's Checked setter calls
 * UpdateRowChecked, which keeps the selection single and drives LinkSelected. LinkSelected lazily
 * builds and shows the module's global property editor. OnSave0 replaces the group's links with a
 * single link holding the selected module's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkMotorModule
{
    public class LinkPageMotorModuleViewModel : LinkPageVm
    {
        protected FunctionManagerBaseViewModel Fmvm;
        protected LocalGroupOptions LocalGroup;
        protected FnBase Fun;
        /// <summary>
        /// Loaded is set at the end of OnInit0. It makes later OnInit0 calls return at once, and it
        /// lets OnSave0 overwrite links only after they were loaded.
        /// </summary>
        protected bool Loaded;

        private AsyncObservableCollection<LinkPageMotorModuleViewModelRow> _rowsList;
        /// <summary>
        /// Working set of rows; the lookups by Id in OnInit0 keep one row per module.
        /// </summary>
        protected HashSet<LinkPageMotorModuleViewModelRow> Rows;
        private bool _searchPanel;
        /// <summary>
        /// This flag is raised while rows are built and while UpdateRowChecked unchecks other rows.
        /// The Checked changes these cause are then not processed a second time.
        /// </summary>
        private bool _disableUpdate;
        private IGlobalEditorPanel _panelEditorGlobal;
        private Visibility _visibilityPanelEditorGlobal;
        private LinkPageMotorModuleViewModelRow _linkSelected;

        public LinkPageMotorModuleViewModel(LocalGroupOptions localGroup, FunctionManagerBaseViewModel fmvm)
        {
            RowsList = new AsyncObservableCollection<LinkPageMotorModuleViewModelRow>();
            VisibilityPanelEditorGlobal = Visibility.Collapsed;
            Fmvm = fmvm;
            // Fun comes from the manager's FxBaseModel; its RawFunction is used for the
            // already-linked check and for building editors.
            Fun = Fmvm.FxBaseModel;
            LocalGroup = localGroup;
        }

        public AsyncObservableCollection<LinkPageMotorModuleViewModelRow> RowsList
        {
            get => _rowsList;
            set
            {
                if (Equals(_rowsList, value)) return;
                _rowsList = value;
                OnPropertyChanged("RowsList");
            }
        }

        public bool SearchPanel
        {
            get => _searchPanel;
            set
            {
                if (_searchPanel == value)
                {
                    return;
                }
                _searchPanel = value;
                OnPropertyChanged("SearchPanel");
            }
        }

        protected override void OnInit0()
        {
            if (Loaded)
            {
                return;
            }
            if (LocalGroup == null)
            {
                return;
            }
            // Links must be loaded here because LinksList is read further down.
            LocalGroup.LoadLinks();

            if (Rows == null)
            {
                Rows = new HashSet<LinkPageMotorModuleViewModelRow>();
            }
            _disableUpdate = true;
            Rows.Clear();

            var allMotorModules = new List<int>();


            // The motor modules are gathered by their family, as the bus compile lists them.
            allMotorModules.AddRange(Project.GetAllModules().Where(o => o.Family == ElementFamilies.Module__MotorSmart).Select(o => o.UId).ToList());


            foreach (var id in allMotorModules)
            {
                var element = Project.GetModule(id);

                if (element is IModule module)
                {
                    // A null SignalList entry yields -1 for that id. Both ids go with the module
                    // and function ids to OptionManager.
                    int signalIdReverse = module.SignalList["001"]?.UId ?? -1;
                    int signalIdForward = module.SignalList["000"]?.UId ?? -1;

                    var alreadyLinked = OptionManager.Instance.IsMotorModuleAlreadyLinked(module.UId, Fun.RawFunction.UId, signalIdForward, signalIdReverse);

                    // An existing row with the same Id is reused instead of adding a second one.
                    LinkPageMotorModuleViewModelRow row = Rows.FirstOrDefault(o => o.Id == module.UId);

                    if (row == null)
                    {
                        row = new LinkPageMotorModuleViewModelRow(module, this);
                        Rows.Add(row);
                    }

                    row.AlreadyLinked = alreadyLinked;
                    // A module reported as already linked gets its check box hidden, so it cannot
                    // be selected on this page.
                    row.CheckedVisibility = alreadyLinked ? Visibility.Collapsed : Visibility.Visible;
                }
            }

            // Only the first stored link is used. For example, if it holds id 42 and the row for
            // module 42 is not already linked, that row starts checked. Because _disableUpdate is
            // still true, this change does not run the single-selection logic.
            var link = LocalGroup.LinksList.FirstOrDefault();

            if (link != null)
            {
                var row = Rows.FirstOrDefault(o => o.Id == link.Id);

                if (row != null)
                {
                    if (!row.AlreadyLinked)
                    {
                        row.Checked = true;
                    }
                }
            }

            // AddRange appends to RowsList, which starts empty and is filled once thanks to the
            // Loaded guard.
            RowsList.AddRange(Rows);
            // Setting LinkSelected builds and shows the editor of the pre-checked row, or leaves
            // the panel hidden when no row is checked.
            LinkSelected = RowsList.FirstOrDefault(o => o.Checked);

            Loaded = true;
            _disableUpdate = false;
        }

        protected override void OnSave0(bool forceClean = false)
        {
            if (LocalGroup == null)
            {
                return;
            }

            // forceClean empties the group's links and returns without calling SaveLinks.
            if (forceClean)
            {
                LocalGroup.ClearLinks();
                return;
            }

            // When Loaded is false the links were never read, so nothing is cleared or saved.
            if (Loaded)
            {
                LocalGroup.ClearLinks();

                if (LinkSelected != null)
                {
                    // The saved link holds only the module id. With no selection, the group is
                    // left with no links when SaveLinks runs.
                    BaseLink link = new BaseLink();
                    link.Id = LinkSelected.Id;
                    LocalGroup.AddToLinks(link);
                }

                LocalGroup.SaveLinks();
            }
        }

        /// <summary>
        /// Keeps single selection: checking a row unchecks all others. Unchecking the selected row
        /// clears LinkSelected and hides the editor, so no module is saved.
        /// </summary>
        public void UpdateRowChecked(LinkPageMotorModuleViewModelRow row)
        {
            // This is a re-entry guard: unchecking other rows below fires their Checked setters,
            // which call back here and return at once.
            if (_disableUpdate)
            {
                return;
            }
            if (row == null)
            {
                return;
            }

            _disableUpdate = true;

            if (row.Checked)
            {
                // ToList takes a snapshot before Checked is changed. For example, with rows A
                // (checked) and B, checking B unchecks A and makes B the selection.
                foreach (var o in RowsList.Where(o => o.Checked && o.Id != row.Id).ToList())
                {
                    o.Checked = false;
                }

                LinkSelected = row;
            }
            else if (LinkSelected == row)
            {
                LinkSelected = null;
                // The explicit collapse is needed because LinkSelected's setter keeps the previous
                // PanelEditorGlobal when given null, so its own visibility check would still show
                // the panel. Unchecking a row that is not selected changes nothing.
                VisibilityPanelEditorGlobal = Visibility.Collapsed;
            }

            _disableUpdate = false;
        }

        public IGlobalEditorPanel PanelEditorGlobal
        {
            get => _panelEditorGlobal;
            set
            {
                if (Equals(_panelEditorGlobal, value)) return;
                _panelEditorGlobal = value;
                OnPropertyChanged("PanelEditorGlobal");
            }
        }

        public Visibility VisibilityPanelEditorGlobal
        {
            get => _visibilityPanelEditorGlobal;
            set
            {
                if (_visibilityPanelEditorGlobal == value)
                {
                    return;
                }
                _visibilityPanelEditorGlobal = value;
                OnPropertyChanged("VisibilityPanelEditorGlobal");
            }
        }

        public LinkPageMotorModuleViewModelRow LinkSelected
        {
            get => _linkSelected;
            set
            {
                if (_linkSelected != value)
                {
                    _linkSelected = value;
                    OnPropertyChanged("LinkSelected");

                    if (_linkSelected != null)
                    {
                        if (_linkSelected.EditorGlobal == null)
                        {
                            // The editor is built once per row and cached on it, so later
                            // selections of the same row reuse it.
                            _linkSelected.EditorGlobal = GlobalPanelEditorHelper.GetEditor(_linkSelected.Module, _linkSelected.Module.GetGlobalProperty(), Fun.RawFunction, Fmvm);
                        }
                        PanelEditorGlobal = _linkSelected.EditorGlobal;
                    }
                    // Visibility follows PanelEditorGlobal, which is not cleared when the
                    // selection becomes null.
                    VisibilityPanelEditorGlobal = PanelEditorGlobal != null ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Each access calls Project.GetInstance() again.
        /// </summary>
        protected Project Project => Project.GetInstance();
    }

    public class LinkPageMotorModuleViewModelRow : BaseViewModel
    {
        private LinkPageMotorModuleViewModel _vm;

        private IModule _module;
        private ILocation _location;
        private int _id;
        private bool _isUsed;
        private string _name;
        private string _path;
        private string _sin;
        private ImageSource _imagePath;
        private Visibility _sinVisibility;
        private Visibility _checkedVisibility;
        private bool _alreadyLinked;

        private bool _checked;
        private IGlobalEditorPanel _editorGlobal;

        public LinkPageMotorModuleViewModelRow(IModule iMod, LinkPageMotorModuleViewModel vm)
        {
            _vm = vm;

            Module = iMod;
            // Assigning Name also writes it back to Module.Name through the setter; here that
            // value is the module's own name.
            Name = Module.Name;
            Path = Module.Path;
            ImagePath = ObjectTypeManager.Instance.GetIconPath(Module);
            Id = Module.UId;

            // The Sin text is shown only for the networks the link pages show it for (DALI and
            // EnOcean); other network families get an empty, hidden value.
            if (Module.NetFamily == NetworkFamilies.Dali2 || Module.NetFamily == NetworkFamilies.EnOcean)
            {
                Sin = Module.GetSinTxt();
                SinVisibility = Visibility.Visible;
            }
            else
            {
                Sin = "";
                SinVisibility = Visibility.Collapsed;
            }

            // The check box starts hidden; OnInit0 then sets its visibility from AlreadyLinked.
            CheckedVisibility = Visibility.Collapsed;
        }

        public IModule Module
        {
            get => _module;
            set
            {
                if (Equals(_module, value)) return;
                _module = value;
                OnPropertyChanged("Module");
            }
        }

        public ILocation Location
        {
            get => _location;
            set
            {
                if (Equals(_location, value)) return;
                _location = value;
                OnPropertyChanged("Location");
            }
        }

        public int Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        public bool IsUsed
        {
            get => _isUsed;
            set
            {
                if (_isUsed == value)
                {
                    return;
                }
                _isUsed = value;
                OnPropertyChanged("IsUsed");
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");

                    if (Module != null)
                    {
                        // Renaming a row renames its module as well.
                        Module.Name = _name;
                    }
                }
            }
        }

        public string Path
        {
            get => _path;
            set
            {
                if (string.Equals(_path, value, StringComparison.Ordinal))
                {
                    return;
                }
                _path = value;
                OnPropertyChanged("Path");
            }
        }

        public string Sin
        {
            get => _sin;
            set
            {
                if (string.Equals(_sin, value, StringComparison.Ordinal))
                {
                    return;
                }

                _sin = value;
                OnPropertyChanged("Sin");
            }
        }

        public ImageSource ImagePath
        {
            get => _imagePath;
            set
            {
                if (Equals(_imagePath, value)) return;
                _imagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public Visibility SinVisibility
        {
            get => _sinVisibility;
            set
            {
                if (_sinVisibility == value)
                {
                    return;
                }
                _sinVisibility = value;
                OnPropertyChanged("SinVisibility");
            }
        }

        public Visibility CheckedVisibility
        {
            get => _checkedVisibility;
            set
            {
                if (_checkedVisibility == value)
                {
                    return;
                }
                _checkedVisibility = value;
                OnPropertyChanged("CheckedVisibility");
            }
        }

        public bool AlreadyLinked
        {
            get => _alreadyLinked;
            set
            {
                if (_alreadyLinked == value)
                {
                    return;
                }
                _alreadyLinked = value;
                OnPropertyChanged("AlreadyLinked");
            }
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    OnPropertyChanged("Checked");

                    // The owning view model is notified after the change so it can keep the
                    // selection single; a row without a view model just stores the value.
                    if (_vm != null)
                    {
                        _vm.UpdateRowChecked(this);
                    }
                }
            }
        }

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
    }
}
