/*
 * Edits which installation functions a local group links to through text-command links, and the
 * command each one sends. OnInit0 builds one FunctionRow per function of a fixed set of object
 * types. It matches the group's stored LinkTxtCmds to those rows by Id, ticks the matched rows and
 * loads their action panels, then publishes the rows in AvailableFunctions and sets Loaded.
 * OnSave0 rebuilds the group's links from the ticked rows, but only once OnInit0 has run.
 * FunctionRow holds per-row state and builds its own action panel when its tick changes, and
 * PanelCommand is the ICommand exposed as PanelCmd.
 */
using DevExpress.Xpf.Core;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link;

namespace FENTATIA.UI.FunctionManagers.FxSmsMail.CmdEditor
{
    public class CmdEditorViewModel : LinkPageVm
    {
        #region Construction and Destruction

        /// <summary>
        /// Set at the end of OnInit0. OnSave0 rewrites the group's links only when it is true.
        /// </summary>
        protected bool Loaded;

        public CmdEditorViewModel(LocalGroupOptions group, FunctionManagerBaseViewModel fmvm)
        {
            _group = group;
            PanelCmd = new PanelCommand(this);
            // Starts empty and is filled by OnInit0 with a single AddRange once every row is set
            // up.
            AvailableFunctions = new AsyncObservableCollection<FunctionRow>();
        }

        #endregion

        /// <summary>
        /// The group whose links OnInit0 reads and OnSave0 clears and rewrites.
        /// </summary>
        private readonly LocalGroupOptions _group;


        #region Data structures

        private PanelCommand _panelCmd;

        public PanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        private AsyncObservableCollection<FunctionRow> _availableFunctions;

        public AsyncObservableCollection<FunctionRow> AvailableFunctions
        {
            get => _availableFunctions;
            set
            {
                if (Equals(_availableFunctions, value)) return;
                _availableFunctions = value;
                OnPropertyChanged("AvailableFunctions");
            }
        }

        /// <summary>
        /// Working list that OnInit0 rebuilds on each call and then copies into AvailableFunctions.
        /// </summary>
        private IList<FunctionRow> _rows;

        #endregion

        #region Functions Methods

        protected override void OnInit0()
        {
            _rows = new List<FunctionRow>();
            var fn = new List<IFunction>();
            // Functions are gathered type by type, so rows come out grouped in this order of
            // object types. Each line calls CurrInstallation, and with it Project.GetInstance and
            // GetAllFunctions, again.
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnAlarm).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnAnalogOutput10V).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnDctOutputAnalog).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnCarHeating).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnComparator).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnCounter).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnIntruderMain).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnIntruderZone).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnMath).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnMultigate).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnSiren).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnSmartLight).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnSwitch).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnTemperatureSystem).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(fun => fun.ObjectType == ObjectTypes.ObjEnum.FnTemperatureZone).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnTimerDelay).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnTimerInterval).ToList());
            fn.AddRange(CurrInstallation.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnTimerRecycle).ToList());


            foreach (var f in fn)
            {
                var fr = new FunctionRow(f, this);
                // A row is kept only when AvailableFunctions has no row with the same Id, which is
                // the function's UId.
                if (AvailableFunctions.FirstOrDefault(o => o.Id == fr.Id) == null)
                    _rows.Add(fr);
            }

            // Links are loaded from the group before matching. Only LinkTxtCmds entries are
            // considered, and a link whose Id matches no row is ignored.
            _group.LoadLinks();
            //inserisco il valore sulla riga

            foreach (var link in _group.LinksList)
            {
                if (link is LinkTxtCmds item)
                {
                    var row = _rows.FirstOrDefault(o => o.Id == link.Id);
                    if (row != null)
                    {
                        // Link and ActionPanel are set before IsChecked. The IsChecked setter
                        // builds a panel only when ActionPanel is null, so this order keeps the
                        // panel built here from the stored Act.
                        row.Link = item;
                        var function = row.Function.GetAsPredefinedFunction();
                        row.ActionPanel = LinkEditorHelper.LoadCommand(function, row.Link.Act, null, false);
                        row.IsChecked = true;
                    }
                }
            }


            // Rows are published only after they are fully set up, and Loaded is set only after
            // that, which lets OnSave0 go ahead.
            AvailableFunctions.AddRange(_rows);
            Loaded = true;
        }

        protected override void OnSave0(bool forceClean = false)
        {
            if (_group == null) return;
            // forceClean empties the group's links and returns without calling SaveLinks and
            // without looking at any row.
            if (forceClean)
            {
                _group.ClearLinks();
                return;
            }

            // Before OnInit0 has run, saving leaves the group untouched, since AvailableFunctions
            // would hold no rows to re-add after ClearLinks.
            if (Loaded)
            {
                // Links are rebuilt from scratch. A row that is unticked, has no Function or has
                // no ActionPanel ends up with no link.
                _group.ClearLinks();
                foreach (var row in AvailableFunctions.Where(o => o.IsChecked && o.Function != null && o.ActionPanel != null))
                {
                    if (row.Link == null) row.Link = new LinkTxtCmds();
                    // The link Id is set to the function's UId, the same key that OnInit0 uses to
                    // match links back to rows.
                    row.Link.Id = row.Function.UId;
                    // An empty action leaves Act as it was, so an existing link keeps its stored
                    // command and a new LinkTxtCmds keeps the Act it was constructed with.
                    if (!row.ActionPanel.IsActionEmty())
                    {
                        row.Link.Act = row.ActionPanel.SaveAndGetCommand();
                    }

                    _group.AddToLinks(row.Link);
                }

                _group.SaveLinks();
            }
        }

        public void AvailableFunctionCommand(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            var rif = cmd == "AddAllSelected";
        }


        #endregion

        #region Utility Props

        /// <summary>
        /// Each image getter calls ImageCache.SvgToImage with a 20 by 20 size on every read.
        /// </summary>
        public ImageSource ImageMarkCurrentRowForCopy =>
            ResourceLoader.Images.ImageCache.SvgToImage("Generic/MarkCurrentRowForCopy.svg", 20, 20);

        public ImageSource ImageRemoveMark =>
            ResourceLoader.Images.ImageCache.SvgToImage("Generic/RemoveMark.svg", 20, 20);

        public ImageSource ImagePasteOnSelectedRow =>
            ResourceLoader.Images.ImageCache.SvgToImage("Generic/PasteOnSelectedRow.svg", 20, 20);

        public ImageSource ImageTrash => ResourceLoader.Images.ImageCache.SvgToImage("Generic/Trash.svg", 20, 20);

        /// <summary>
        /// Each brush getter asks CustomColor.GetColor for the named colour on every read.
        /// </summary>
        public SolidColorBrush ColorRowForCopyBackground =>
            ResourceLoader.Images.CustomColor.GetColor("CalmetoGreen");

        public SolidColorBrush ColorRowForCopyForeground =>
            ResourceLoader.Images.CustomColor.GetColor("CalmetoWhite");

        /// <summary>
        /// Resolved through Project.GetInstance on every access rather than stored, so OnInit0
        /// reads whatever project is current when it runs.
        /// </summary>
        public FENTATIA.Model.Project.Project CurrInstallation => FENTATIA.Model.Project.Project.GetInstance();

        #endregion
    }


    public class FunctionRow : BaseViewModel
    {
        #region cstor/dest

        /// <summary>
        /// Builds a row for an object type with no function. Id and ObjectId are both the negated
        /// enum value, so a value of 7 gives -7 for both. VidibilityFunction stays Collapsed.
        /// </summary>
        public FunctionRow(ObjectTypes.ObjEnum obj, CmdEditorViewModel vm)
        {
            _vm = vm;
            Function = null;
            Id = -(int)obj;
            ObjectId = Id;
            ImagePath = ObjectTypeManager.Instance.GetIconFromObjectEnum((int)obj);
            PartNumberName = ObjectTypeManager.Instance.GetPartNumberName((int)obj);
            IsExpanded = "true";
            IsChecked = false;
        }

        /// <summary>
        /// Builds a row for one function. Id is the function's UId, which OnInit0 and OnSave0 match
        /// against link Ids. ObjectId is the negated object type, so it equals the Id of the type
        /// row built by the other constructor: a type value of 7 gives ObjectId -7 here and Id -7
        /// there.
        /// </summary>
        public FunctionRow(IFunction iFun, CmdEditorViewModel vm)
        {
            _vm = vm;
            Function = iFun;
            Id = iFun.UId;
            PartNumberName = iFun.GetPartNumber();
            ObjectId = -(int)iFun.ObjectType;
            Name = Function.Name;
            Path = Function.Path;
            ImagePath = ObjectTypeManager.Instance.GetIconPath(Function);
            IsExpanded = "true";
            VidibilityFunction = Visibility.Visible;
            IsChecked = false;
        }

        private readonly CmdEditorViewModel _vm;

        #endregion

        #region Properties

        private IFunction _function;

        public IFunction Function
        {
            get => _function;
            set
            {
                if (Equals(_function, value)) return;
                _function = value;
                OnPropertyChanged("Function");
            }
        }

        private int _id;

        public int Id
        {
            get => _id;
            set
            {
                if (_id == value) return;
                _id = value;
                OnPropertyChanged("Id");
            }
        }


        private int _objectId;

        public int ObjectId
        {
            get => _objectId;
            set
            {
                if (_objectId == value) return;
                _objectId = value;
                OnPropertyChanged("ObjectId");
            }
        }

        private string _partNumberName;

        public string PartNumberName
        {
            get => _partNumberName;
            set
            {
                if (_partNumberName == value) return;
                _partNumberName = value;
                OnPropertyChanged("PartNumberName");
            }
        }

        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged("Name");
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

        private ImageSource _imagePath;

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

        /// <summary>
        /// Holds the text "true" rather than a bool, and both constructors set it that way.
        /// </summary>
        private string _isExpanded;

        public string IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded == value) return;
                _isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        private bool _IsChecked;

        public bool IsChecked
        {
            get => _IsChecked;
            set
            {
                // Work happens only on an actual change, so setting the same value twice builds
                // nothing.
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    OnPropertyChanged("IsChecked");
                    // VidibilityChecked follows the tick, Visible when ticked and Collapsed
                    // otherwise.
                    VidibilityChecked = IsChecked ? Visibility.Visible : Visibility.Collapsed;
                    // The panel is built once, from the function and the link's stored Act, or
                    // from null when there is no link. Unticking keeps the panel, so ticking again
                    // restores earlier edits, and OnSave0 skips unticked rows in any case.
                    if (ActionPanel == null)
                    {
                        var function = Function.GetAsPredefinedFunction();
                        var act = Link != null ? Link.Act : null;
                        ActionPanel = LinkEditorHelper.LoadCommand(function, act, null, false);
                    }
                }
            }
        }

        private LinkTxtCmds _cmd;

        /// <summary>
        /// Stays null for a function without a stored link until OnSave0 creates one for a ticked
        /// row.
        /// </summary>
        public LinkTxtCmds Link
        {
            get => _cmd;
            set
            {
                if (Equals(_cmd, value)) return;
                _cmd = value;
                OnPropertyChanged("Link");
            }
        }


        private ActionPanelViewModel _actionPanel;

        /// <summary>
        /// Set by OnInit0 for linked rows or by the IsChecked setter. OnSave0 reads its command
        /// through SaveAndGetCommand unless IsActionEmty reports it empty.
        /// </summary>
        public ActionPanelViewModel ActionPanel
        {
            get => _actionPanel;
            set
            {
                if (Equals(_actionPanel, value)) return;
                _actionPanel = value;
                OnPropertyChanged("ActionPanel");
            }
        }

        /// <summary>
        /// Collapsed by default. Only the function constructor makes it Visible, so type rows keep
        /// it hidden.
        /// </summary>
        private Visibility _VidibilityFunction = Visibility.Collapsed;

        public Visibility VidibilityFunction
        {
            get => _VidibilityFunction;
            set
            {
                if (_VidibilityFunction == value) return;
                _VidibilityFunction = value;
                OnPropertyChanged("VidibilityFunction");
            }
        }

        private Visibility _VidibilityChecked = Visibility.Collapsed;

        public Visibility VidibilityChecked
        {
            get => _VidibilityChecked;
            set
            {
                if (_VidibilityChecked == value) return;
                _VidibilityChecked = value;
                OnPropertyChanged("VidibilityChecked");
            }
        }

        #endregion
    }

    public class PanelCommand : ICommand
    {
        private readonly CmdEditorViewModel _vm;

        /// <summary>
        /// Returns true for any parameter, so a control bound to PanelCmd stays enabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public PanelCommand(CmdEditorViewModel fnViewModel)
        {
            _vm = fnViewModel;
        }

        public void Execute(object parameter)
        {
        }

        public event EventHandler CanExecuteChanged;
    }
}
