/*
 * Lets the user pick a tag for a driver variable from three single-choice lists (name, type and
 * index), filled from ObjectTypeManager. Setting TagContent links this view model to the content,
 * takes the row panel view model from it and calls Reload, which checks the rows matching the
 * panel's stored defaults, joins their keys into the part number and sets the tag visibilities.
 * The UpdateChecked methods uncheck the other rows of a list, with guard flags blocking re-entry.
 * The Close command rebuilds the result, writes the label to the driver variable and stores the
 * chosen keys back as panel defaults.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.Data.Filtering;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.TagSelector
{
    public class TagSelectorViewModel : BaseViewModel
    {
        #region property

        /// <summary>
        /// Keys of the current choice: Reload fills them from the panel defaults, UpdateResult from
        /// the checked rows.
        /// </summary>
        private string _VarName = "";
        private string _VarType = "";
        private string _VarIndex = "";
        private readonly string _PartNumberInit = "";
        private string _DefaultName = "";

        #endregion property

        public TagSelectorViewModel()
        {
            PanelCmd = new PanelCommand(this);
            VarNameList = new ObservableCollection<TagSelectorRow>();
            VarTypeList = new ObservableCollection<TagSelectorRow>();
            VarIndexList = new ObservableCollection<TagSelectorRow>();
            // Selection stays hidden until Reload finds a tag that can be changed.
            SelectVisibility = Visibility.Hidden;

            // Design-time instances get empty lists and never call ObjectTypeManager.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // While the flag is raised, any UpdateCheckedVarName call made during loading
                // returns at once.
                _disableUpdateVarName = true;
                var colIn = ObjectTypeManager.Instance.GetVarNameList();
                foreach (var item in colIn)
                {
                    // Only visible names are offered; the type and index lists take every item.
                    if (item.Visible)
                    {
                        // The second argument is 0, 1 or 2 for rows of the name, type and index
                        // lists respectively.
                        VarNameList.Add(new TagSelectorRow(item, 0, this));
                    }
                }
                _disableUpdateVarName = false;

                _disableUpdateVarType = true;
                var colOut = ObjectTypeManager.Instance.GetVarTypeList();
                foreach (var item in colOut)
                {
                    VarTypeList.Add(new TagSelectorRow(item, 1, this));
                }

                _disableUpdateVarType = false;

                _disableUpdateVarType = true;

                var colIndex = ObjectTypeManager.Instance.GetVarIndexList();
                foreach (var item in colIndex)
                {
                    VarIndexList.Add(new TagSelectorRow(item, 2, this));
                }
                _disableUpdateVarType = false;
            }
        }

        #region VarName

        private ObservableCollection<TagSelectorRow> _VarNameList;
        public ObservableCollection<TagSelectorRow> VarNameList { get { return _VarNameList; } set { if (Equals(_VarNameList, value)) return; _VarNameList = value; OnPropertyChanged("VarNameList"); } }

        /// <summary>
        /// In this class only Reload sets the Selected properties; UpdateResult reads the Checked
        /// flags instead.
        /// </summary>
        private TagSelectorRow _SelectedVarName;
        public TagSelectorRow SelectedVarName { get { return _SelectedVarName; } set { if (Equals(_SelectedVarName, value)) return; _SelectedVarName = value; OnPropertyChanged("SelectedVarName"); } }

        #endregion
        #region VarType
        private ObservableCollection<TagSelectorRow> _VarTypeList;
        public ObservableCollection<TagSelectorRow> VarTypeList { get { return _VarTypeList; } set { if (Equals(_VarTypeList, value)) return; _VarTypeList = value; OnPropertyChanged("VarTypeList"); } }

        private TagSelectorRow _SelectedVarType;
        public TagSelectorRow SelectedVarType { get { return _SelectedVarType; } set { if (Equals(_SelectedVarType, value)) return; _SelectedVarType = value; OnPropertyChanged("SelectedVarType"); } }

        #endregion

        #region VarIndex

        private ObservableCollection<TagSelectorRow> _VarIndexList;

        public ObservableCollection<TagSelectorRow> VarIndexList { get { return _VarIndexList; } set { if (Equals(_VarIndexList, value)) return; _VarIndexList = value; OnPropertyChanged("VarIndexList"); } }

        private TagSelectorRow _SelectedVarIndex;
        public TagSelectorRow SelectedVarIndex { get { return _SelectedVarIndex; } set { if (Equals(_SelectedVarIndex, value)) return; _SelectedVarIndex = value; OnPropertyChanged("SelectedVarIndex"); } }

        #endregion

        #region TagContent

        private TagSelectorContent _TagContent;

        /// <summary>
        /// Null and the same instance are ignored. Otherwise Reload runs at once, so whenever the
        /// content has a DrvVar its PanelBaseViewModel must be non-null, because Reload reads the
        /// defaults from it.
        /// </summary>
        public TagSelectorContent TagContent { get { return _TagContent; } set { if (ReferenceEquals(_TagContent, value) || value == null) return; _TagContent = value; OnPropertyChanged("TagContent"); _TagContent.SetViewModel(this); _pbvm = TagContent.PanelBaseViewModel; Reload(); } }
        private PanelRowVarViewModel _pbvm = null;
        #endregion
        public void Reload()
        {
            // With no driver variable nothing is cleared and the visibilities keep their previous
            // values.
            _DrvVar = TagContent.DrvVar;
            if (_DrvVar == null)
                return;
            // Names are cleared under the guard so UpdateCheckedVarName, if reached, returns at
            // once and never starts its re-check task.
            _disableUpdateVarName = true;
            foreach (TagSelectorRow tsr in VarNameList.Where(o => o.Checked).ToList())
                tsr.Checked = false;
            _disableUpdateVarName = false;
            foreach (TagSelectorRow tsr in VarTypeList.Where(o => o.Checked).ToList())
                tsr.Checked = false;
            foreach (TagSelectorRow tsr in VarIndexList.Where(o => o.Checked).ToList())
                tsr.Checked = false;
            string partNumberIn = string.Empty;

            // Example: defaults "A", "B" and "1" all found give PartNumber "AB1"; if name "A" is
            // not in the list, PartNumber comes from the driver variable and the type and index
            // defaults are not looked at.
            _VarName = _pbvm.DefaultNameTagVarName;
            //cerca nel tag la figura
            var figIn = VarNameList.FirstOrDefault(o => o.Key == _VarName);
            if (figIn == null)
            {
                PartNumber = _DrvVar.GetPartNumber();
            }
            else
            {
                SelectedVarName = figIn;
                figIn.Checked = true;
                partNumberIn = partNumberIn + figIn.Key;

                //imposta il filtro per VarType
                LoadFilterCriteria();

                _VarType = _pbvm.DefaultNameTagVarType;

                var figOut = VarTypeList.FirstOrDefault(o => o.Key == _VarType);
                // A type or index default missing from its list is skipped and adds nothing to the
                // part number.
                if (figOut != null)
                {
                    SelectedVarType = figOut;
                    figOut.Checked = true;
                    partNumberIn = partNumberIn + figOut.Key;
                }

                _VarIndex = _pbvm.DefaultNameTagVarIndex;

                var figIndex = VarIndexList.FirstOrDefault(o => o.Key == _VarIndex);
                if (figIndex != null)
                {
                    SelectedVarIndex = figIndex;
                    figIndex.Checked = true;
                    partNumberIn = partNumberIn + figIndex.Key;
                }

                PartNumber = partNumberIn;
            }
            // Tag1 visibility depends on the object type found from the variable's name and
            // function, Tag2 on the name key alone; in the not-found branch _VarName still holds
            // the unmatched default.
            var objEnum=ObjectTypeManager.Instance.GetObjectTypeFromDctVarName(_DrvVar.Name, _DrvVar.FuncRForView);
            Tag1Visibility = ObjectTypeManager.Instance.CanChangeSignalTag1(objEnum) ? Visibility.Visible : Visibility.Hidden;
            Tag2Visibility = ObjectTypeManager.Instance.CanChangeSignalTag2(_VarName) ? Visibility.Visible : Visibility.Hidden;

            // Selection is shown when either tag can be changed.
            SelectVisibility = (Tag1Visibility == Visibility.Visible || Tag2Visibility == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden;
        }
        #region Flitro

        private CriteriaOperator _FilterCriteria;
        public CriteriaOperator FilterCriteria { get { return _FilterCriteria; } set { if (Equals(_FilterCriteria, value)) return; _FilterCriteria = value; OnPropertyChanged("FilterCriteria"); } }

        private void LoadFilterCriteria()
        {
            // An empty or null filter list clears the filter; otherwise only rows whose Key is in
            // the list pass.
            var listIn = VarNameHelper.GetFilterList(_VarName);
            if (listIn != null && listIn.Count()>0)
            {

                var colCrit = new List<CriteriaOperator>();
                colCrit.Add(new InOperator("Key", listIn));

                // CriteriaOperator's & with a null operand yields the other operand, so with this
                // single criterion op ends as the InOperator itself.
                CriteriaOperator op = null;
                foreach (var crit in colCrit)
                {
                    op = op & crit;
                }
                FilterCriteria = op;
            }
            else
            {
                FilterCriteria = null;
            }
        }

        #endregion

        #region command selection VarName

        /// <summary>
        /// Each list has its own guard flag, so unchecking rows inside an update cannot recurse
        /// into the same method.
        /// </summary>
        private bool _disableUpdateVarName = false;
        /// <summary>
        /// Keeps at most one name checked. If the change leaves no name checked and previous is
        /// true, row is checked again so the last name cannot be cleared; this happens
        /// asynchronously on a Task rather than inline.
        /// </summary>
        public void UpdateCheckedVarName(TagSelectorRow row, bool previous)
        {
            if (_disableUpdateVarName)
                return;
            _disableUpdateVarName = true;

            if (row.Checked)
            {
                // Rows are compared by Key, so a row sharing row's key stays checked.
                foreach (TagSelectorRow tsr in VarNameList.Where(o => o.Checked && o.Key != row.Key).ToList())
                {
                    tsr.Checked = false;
                }
            }

            if (!VarNameList.Any(o => o.Checked) && previous)
            {
                var t = new Task(() => { row.Checked = true; });
                t.Start();
            }
            _disableUpdateVarName = false;
        }

        #endregion
        #region command selection VarType

        private bool _disableUpdateVarType = false;
        /// <summary>
        /// Same single-choice rule as for names, but with no re-check, so unchecking the only
        /// checked type leaves none.
        /// </summary>
        public void UpdateCheckedVarType(TagSelectorRow row)
        {
            if (_disableUpdateVarType)
                return;
            _disableUpdateVarType = true;

            if (row.Checked)
            {
                foreach (TagSelectorRow tsr in VarTypeList.Where(o => o.Checked && o.Key != row.Key).ToList())
                {
                    tsr.Checked = false;
                }
            }
            _disableUpdateVarType = false;
        }

        #endregion

        #region command selection for VarIndex

        private bool disableUpdateVarIndex = false;

        /// <summary>
        /// Same rule for the index list, under its own flag.
        /// </summary>
        public void UpdateCheckedVarIndex(TagSelectorRow row)
        {
            if (disableUpdateVarIndex)
                return;
            disableUpdateVarIndex = true;

            if (row.Checked)
            {
                foreach (TagSelectorRow tsr in VarIndexList.Where(o => o.Checked && o.Key != row.Key).ToList())
                {
                    tsr.Checked = false;
                }
            }
            disableUpdateVarIndex = false;
        }

        #endregion

        #region Testo per EdItem

        /// <summary>
        /// Rebuilds part number and label from the checked rows. The label joins row names with
        /// spaces, keys are joined with nothing. Without _DrvVar only the part number is rebuilt.
        /// </summary>
        private void UpdateResult()
        {
            string partNumberIn = string.Empty;
            _DefaultName = string.Empty;
            _VarName = string.Empty;
            _VarType = string.Empty;
            _VarIndex = string.Empty;
            var varNameIn = VarNameList.FirstOrDefault(o => o.Checked);
            var varTypeIn = VarTypeList.FirstOrDefault(o => o.Checked);
            var varIndexIn = VarIndexList.FirstOrDefault(o => o.Checked);

            // Example: name key "A" named "Alpha", type key "B" named "Bool" and no index give
            // PartNumber "AB" and label "Alpha Bool"; with no name checked the label starts with a
            // space.
            if (varNameIn != null)
            {
                _VarName = varNameIn.Key;
                partNumberIn = partNumberIn + varNameIn.Key;
                _DefaultName = _DefaultName + varNameIn.Name;
            }
            if (varTypeIn != null)
            {
                _VarType = varTypeIn.Key;
                partNumberIn = partNumberIn + varTypeIn.Key;
                _DefaultName = _DefaultName + " " + varTypeIn.Name;
            }
            if (varIndexIn != null)
            {
                _VarIndex = varIndexIn.Key;
                partNumberIn = partNumberIn + _VarIndex;
                _DefaultName = _DefaultName + " " + varIndexIn.Name;
            }

            PartNumber = partNumberIn;

            if (_DrvVar == null)
                return;
            _DrvVar.Label = _DefaultName;

            //aggiorna default nome sul pannello
            //aggiorna il default nome varname
            if (_VarName != "")
            {
                // Empty keys leave the panel defaults as they were, so an unchecked list keeps its
                // earlier default for the next Reload.
                _pbvm.DefaultNameTagVarName = _VarName;
            }
            //aggiorna il default nome vartype
            if (_VarType != "")
            {
                _pbvm.DefaultNameTagVarType = _VarType;
            }
            //aggiorna il default nome varindex
            if (_VarIndex != "")
            {
                _pbvm.DefaultNameTagVarIndex = _VarIndex;
            }

            var objEnum = ObjectTypeManager.Instance.GetObjectTypeFromDctVarName(_DrvVar.Name, _DrvVar.FuncRForView);
            // The unit is refreshed from the signal info only when Tag1 can change for this object
            // type.
            if (ObjectTypeManager.Instance.CanChangeSignalTag1(objEnum))
            {
                var sigInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(_DrvVar.Name);
                _DrvVar.Unit = sigInfo.sigProp.LabelUnit;
            }

            // The panel receives the new label and part number last, after the defaults are
            // stored.
            _pbvm?.UpdateFromTagSelector(_DefaultName, PartNumber);
        }



        #endregion


        #region PartNumber
        private string _PartNumber;
        public string PartNumber
        {
            get
            {
                return _PartNumber;
            }
            set
            {
                // The comparison is ordinal, so a change in letter case alone counts as a change
                // and is raised.
                if (string.Equals(_PartNumber, value, System.StringComparison.Ordinal))
                    return;
                _PartNumber = value;
                OnPropertyChanged("PartNumber");
            }
        }
        #endregion

        #region control for visibility


        private Visibility _SelectVisibility;

        public Visibility SelectVisibility
        {
            get { return _SelectVisibility; }
            set
            {
                if (_SelectVisibility == value) return;
                _SelectVisibility = value;
                OnPropertyChanged("SelectVisibility");
            }
        }

        /// <summary>
        /// Tag1Visibility and Tag2Visibility start as Visible, the enum default, until Reload sets
        /// them.
        /// </summary>
        private Visibility _Tag1Visibility;

        public Visibility Tag1Visibility
        {
            get { return _Tag1Visibility; }
            set
            {
                if (_Tag1Visibility == value) return;
                _Tag1Visibility = value;
                OnPropertyChanged("Tag1Visibility");
            }
        }

        private Visibility _Tag2Visibility;

        public Visibility Tag2Visibility
        {
            get { return _Tag2Visibility; }
            set
            {
                if (_Tag2Visibility == value) return;
                _Tag2Visibility = value;
                OnPropertyChanged("Tag2Visibility");
            }
        }
        #endregion


        #region property

        /// <summary>
        /// Set only by Reload, from TagContent.DrvVar; while it is null, UpdateResult skips the
        /// label, unit and panel updates.
        /// </summary>
        private FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverVar _DrvVar = null;

        #endregion

        #region command for button

        private PanelCommand _PanelCmd;
        public PanelCommand PanelCmd { get { return _PanelCmd; } set { if (Equals(_PanelCmd, value)) return; _PanelCmd = value; OnPropertyChanged("PanelCmd"); } }

        private bool _ShowPanel;
        public bool ShowPanel { get { return _ShowPanel; } set { if (_ShowPanel == value) return; _ShowPanel = value; OnPropertyChanged("ShowPanel"); } }

        public void PanelCmdExecute(string cmd)
        {
            // Null or empty commands are ignored, as are unknown ones; "DefaultType" does nothing.
            if (string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                case "Open":
                    ShowPanel = true;
                    break;

                case "Close":
                    ShowPanel = false;
                    UpdateResult();
                    // When the part number differs from the initial value, the label UpdateResult
                    // wrote from the joined row names is replaced by the default name looked up
                    // from the three keys.
                    if (PartNumber != _PartNumberInit)
                    {
                        if (_DrvVar != null)
                        {
                            //cerca la var in dict
                            var label = ObjectTypeManager.Instance.GetDefaultNameFromVarNameVarType(_VarName, _VarType, _VarIndex);
                            _DrvVar.Label = label;
                        }
                    }
                    break;

                case "DefaultType":
                    break;
            }
        }

        #endregion
    }
}
