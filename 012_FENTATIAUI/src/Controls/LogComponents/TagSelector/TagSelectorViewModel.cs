/*
 * Lets the user pick one variable name, one type and one index for a signal from three checkable
 * lists, and writes the choice back into the signal property. Assigning TagContent pulls in the
 * signal, the property and the panel view model and calls Reload. Reload clears every check,
 * re-checks the rows that match the stored values and rebuilds the part number. The UpdateChecked
 * methods uncheck the other rows of a list when one row becomes checked, guarded by reentrancy
 * flags. The "Close" panel command runs UpdateResult, which concatenates the checked keys into
 * PartNumber, stores them in the property and informs the panel view model.
 */
using DevExpress.Data.Filtering;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.Controls.LogComponents.TagSelector
{
    public class TagSelectorViewModel : BaseViewModel
    {
        private string _VarName = "";
        private string _VarType = "";
        private string _VarIndex = "";
        private readonly string _PartNumberInit = "";
        private string _DefaultName = "";

        #region Constructor

        /// <summary>
        /// Fills the three lists from ObjectTypeManager and skips variable names whose Visible flag
        /// is false. The rows of the name, type and index lists are built with 0, 1 and 2
        /// respectively. In design mode the method returns before filling, so the designer shows
        /// empty lists.
        /// </summary>
        public TagSelectorViewModel()
        {
            PanelCmd = new PanelCommand(this);
            VarNameList = new ObservableCollection<TagSelectorRow>();
            VarTypeList = new ObservableCollection<TagSelectorRow>();
            VarIndexList = new ObservableCollection<TagSelectorRow>();
            SelectVisibility = Visibility.Hidden;
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject())) { return; }
            // Raised while rows are created so that any UpdateCheckedVarName call made during
            // construction returns at once.
            _disableUpdateVarName = true;
            foreach (var varName in ObjectTypeManager.Instance.GetVarNameList())
            {
                if (!varName.Visible) { continue; }
                VarNameList.Add(new TagSelectorRow(varName, 0, this));
            }
            _disableUpdateVarName = false;
            _disableUpdateVarType = true;
            foreach (var varType in ObjectTypeManager.Instance.GetVarTypeList())
            {
                VarTypeList.Add(new TagSelectorRow(varType, 1, this));
            }
            _disableUpdateVarType = false;
            _disableUpdateVarType = true;
            foreach (var varIndex in ObjectTypeManager.Instance.GetVarIndexList())
            {
                VarIndexList.Add(new TagSelectorRow(varIndex, 2, this));
            }
            _disableUpdateVarType = false;
        }

        #endregion

        #region VarName

        private ObservableCollection<TagSelectorRow> _varNameList;
        public ObservableCollection<TagSelectorRow> VarNameList
        {
            get { return _varNameList; }
            set
            {
                if (Equals(_varNameList, value)) return;
                _varNameList = value;
                OnPropertyChanged("VarNameList");
            }
        }
        private TagSelectorRow _selectedVarName;
        public TagSelectorRow SelectedVarName
        {
            get { return _selectedVarName; }
            set
            {
                if (Equals(_selectedVarName, value)) return;
                _selectedVarName = value;
                OnPropertyChanged("SelectedVarName");
            }
        }

        #endregion

        #region VarType
        private ObservableCollection<TagSelectorRow> _varTypeList;
        public ObservableCollection<TagSelectorRow> VarTypeList
        {
            get { return _varTypeList; }
            set
            {
                if (Equals(_varTypeList, value)) return;
                _varTypeList = value;
                OnPropertyChanged("VarTypeList");
            }
        }
        private TagSelectorRow _selectedVarType;
        public TagSelectorRow SelectedVarType
        {
            get { return _selectedVarType; }
            set
            {
                if (Equals(_selectedVarType, value)) return;
                _selectedVarType = value;
                OnPropertyChanged("SelectedVarType");
            }
        }
        #endregion
        #region VarIndex

        private ObservableCollection<TagSelectorRow> _varIndexList;
        public ObservableCollection<TagSelectorRow> VarIndexList
        {
            get { return _varIndexList; }
            set
            {
                if (Equals(_varIndexList, value)) return;
                _varIndexList = value;
                OnPropertyChanged("VarIndexList");
            }
        }
        private TagSelectorRow _selectedVarIndex;
        public TagSelectorRow SelectedVarIndex
        {
            get { return _selectedVarIndex; }
            set
            {
                if (Equals(_selectedVarIndex, value)) return;
                _selectedVarIndex = value;
                OnPropertyChanged("SelectedVarIndex");
            }
        }
        #endregion
        #region TagContent

        private TagSelectorContent _TagContent;
        public TagSelectorContent TagContent
        {
            get
            {
                return _TagContent;
            }
            set
            {
                // Ignores null and the instance already held. Otherwise it links the content back
                // to this view model, caches its signal, property and panel view model in fields,
                // and reloads. The PropertyChanged event is raised before those fields are filled.
                if (_TagContent != value && value != null)
                {
                    _TagContent = value;
                    OnPropertyChanged("TagContent");
                    _TagContent.SetViewModel(this);
                    _iSig = TagContent.ISig;
                    _SigProp = TagContent.SigProp;
                    _pbvm = TagContent.PanelBaseViewModel;
                    Reload();
                }
            }
        }

        /// <summary>
        /// Does nothing until both a signal and a property are known. If no name row has the stored
        /// VarName as its key, PartNumber comes from the signal's UpdatePartNumber and the type and
        /// index rows stay unchecked. Otherwise the matching name, type and index rows are selected
        /// and checked, and their keys are concatenated. For example, keys "AB", "C" and "01" give
        /// the part number "ABC01".
        /// </summary>
        public void Reload()
        {
            if (_iSig == null) { return; }
            if (_SigProp == null) { return; }
            // Only the name flag is raised here. Unchecking type and index rows still reaches
            // their UpdateChecked methods, which act only when a row becomes checked.
            _disableUpdateVarName = true;
            foreach (var r in VarNameList.Where(o => o.Checked).ToList()) { r.Checked = false; }
            _disableUpdateVarName = false;
            foreach (var r in VarTypeList.Where(o => o.Checked).ToList()) { r.Checked = false; }
            foreach (var r in VarIndexList.Where(o => o.Checked).ToList()) { r.Checked = false; }
            var tempPartNumber = string.Empty;

            _VarName = _SigProp.VarName.Value;
            TagSelectorRow rowVarName = VarNameList.FirstOrDefault(o => o.Key == _VarName);
            if (rowVarName == null)
            {
                PartNumber = _iSig.UpdatePartNumber();
            }
            else
            {
                SelectedVarName = rowVarName;
                rowVarName.Checked = true;
                tempPartNumber += rowVarName.Key;
                // The name filter is recomputed only on this matched path; when no row matches,
                // FilterCriteria keeps its earlier value.
                LoadFilterCriteria();
                _VarType = _SigProp.VarType.Value;

                TagSelectorRow rowVarType = VarTypeList.FirstOrDefault(o => o.Key == _VarType);
                if (rowVarType != null)
                {
                    SelectedVarType = rowVarType;
                    rowVarType.Checked = true;
                    tempPartNumber += rowVarType.Key;
                }
                _VarIndex = _SigProp.VarIndex.Value;

                var rowVarIndex = VarIndexList.FirstOrDefault(o => o.Key == _VarIndex);
                if (rowVarIndex != null)
                {
                    SelectedVarIndex = rowVarIndex;
                    rowVarIndex.Checked = true;
                    tempPartNumber += rowVarIndex.Key;
                }
                PartNumber = tempPartNumber;
            }

            // Tag1 depends on the signal's object type and Tag2 on the stored name. The select
            // control is visible when either of them is.
            Tag1Visibility = ObjectTypeManager.Instance.CanChangeSignalTag1(_iSig.ObjectType) ? Visibility.Visible : Visibility.Hidden;
            Tag2Visibility = ObjectTypeManager.Instance.CanChangeSignalTag2(_VarName) ? Visibility.Visible : Visibility.Hidden;
            SelectVisibility = Tag1Visibility == Visibility.Visible || Tag2Visibility == Visibility.Visible ? Visibility.Visible : Visibility.Hidden;
        }
        #endregion
        private CriteriaOperator _FilterCriteria;
        public CriteriaOperator FilterCriteria
        {
            get
            {
                return _FilterCriteria;
            }
            set
            {
                if (Equals(_FilterCriteria, value)) return;
                _FilterCriteria = value;
                OnPropertyChanged("FilterCriteria");
            }
        }

        /// <summary>
        /// Limits the name rows to the keys that VarNameHelper returns for the signal, using an
        /// InOperator on "Key". A null or empty key list clears the filter. The loop ANDs each
        /// filter onto a null start, so with the single InOperator the result is that operator
        /// alone.
        /// </summary>
        private void LoadFilterCriteria()
        {
            var filterVarNames = VarNameHelper.GetFilterList(_iSig);
            if (filterVarNames != null && filterVarNames.Count() > 0)
            {
                var filterList = new List<CriteriaOperator>();
                filterList.Add(new InOperator("Key", filterVarNames));
                CriteriaOperator filterCriteria = null;
                foreach (var filter in filterList)
                {
                    filterCriteria &= filter;
                }
                FilterCriteria = filterCriteria;
            }
            else
            {
                FilterCriteria = null;
            }
        }

        private bool _disableUpdateVarName;
        /// <summary>
        /// When the given row becomes checked, every other checked name row is unchecked, and the
        /// flag blocks the calls that those unchecks cause. If no name row is left checked and
        /// previous is true, a Task started here sets row.Checked back to true. Because that Task
        /// runs outside this call, the flag has normally been cleared by the time it does.
        /// </summary>
        public void UpdateCheckedVarName(TagSelectorRow row, bool previous)
        {
            if (_disableUpdateVarName) { return; }
            _disableUpdateVarName = true;
            if (row.Checked)
            {
                foreach (var r in VarNameList.Where(o => o.Checked && o.Key != row.Key).ToList()) { r.Checked = false; }
            }
            if (!VarNameList.Any(o => o.Checked) && previous)
            {
                var task = new Task(() => { row.Checked = true; });
                task.Start();
            }
            _disableUpdateVarName = false;
        }

        private bool _disableUpdateVarType;
        /// <summary>
        /// Applies the same single-check rule to types. Unlike names, the last checked type can be
        /// unchecked, so the type may end up empty.
        /// </summary>
        public void UpdateCheckedVarType(TagSelectorRow row)
        {
            if (_disableUpdateVarType) { return; }
            _disableUpdateVarType = true;
            if (row.Checked)
            {
                foreach (var r in VarTypeList.Where(o => o.Checked && o.Key != row.Key).ToList()) { r.Checked = false; }
            }

            _disableUpdateVarType = false;
        }
        private bool disableUpdateVarIndex;
        /// <summary>
        /// Applies the same rule to indexes, and the index may also end up empty.
        /// </summary>
        public void UpdateCheckedVarIndex(TagSelectorRow row)
        {
            if (disableUpdateVarIndex) { return; }
            disableUpdateVarIndex = true;
            if (row.Checked)
            {
                foreach (var r in VarIndexList.Where(o => o.Checked && o.Key != row.Key).ToList()) { r.Checked = false; }
            }

            disableUpdateVarIndex = false;
        }
        /// <summary>
        /// Builds the result from the first checked row of each list. Keys are concatenated into
        /// PartNumber, and names are joined with spaces into the default name. For example, names
        /// "Speed", "Raw" and "1" give "Speed Raw 1". A list with no checked row adds nothing, but
        /// the separator is still added: with only type "Raw" checked, the default name is " Raw".
        /// The method assumes TagContent has already supplied the signal and the property.
        /// </summary>
        private void UpdateResult()
        {
            var tempPartNumber = string.Empty;
            _DefaultName = string.Empty;
            _VarName = string.Empty;
            _VarType = string.Empty;
            _VarIndex = string.Empty;


            var rowVarName = VarNameList.FirstOrDefault(o => o.Checked);
            var rowVarType = VarTypeList.FirstOrDefault(o => o.Checked);
            var rowVarIndex = VarIndexList.FirstOrDefault(o => o.Checked);

            if (rowVarName != null)
            {
                _VarName = rowVarName.Key;
                tempPartNumber += rowVarName.Key;
                _DefaultName += rowVarName.Name;
            }
            if (rowVarType != null)
            {
                _VarType = rowVarType.Key;
                tempPartNumber += rowVarType.Key;
                _DefaultName = _DefaultName + " " + rowVarType.Name;
            }
            if (rowVarIndex != null)
            {
                _VarIndex = rowVarIndex.Key;
                tempPartNumber += _VarIndex;
                _DefaultName = _DefaultName + " " + rowVarIndex.Name;
            }
            PartNumber = tempPartNumber;

            // All three values are written even when empty, so a list with no checked row clears
            // the stored value.
            _SigProp.VarName.Value = _VarName;
            _SigProp.VarType.Value = _VarType;
            _SigProp.VarIndex.Value = _VarIndex;
            _iSig.PropName.DefName.Value = _DefaultName;

            _iSig.PropName.IsDefault.Value = false;
            // When the object type allows Tag1 changes, the method copies unit, resolution, min,
            // max, invalid, default, offset and check settings from the signal info found for the
            // chosen name. If a name row is checked, it also adjusts the signal flag type from
            // that name's group.
            if (ObjectTypeManager.Instance.CanChangeSignalTag1(_iSig.ObjectType))
            {
                var objSigInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(_VarName);
                if (rowVarName != null) { VarNameHelper.ChangeSignalFlagTypeFromVarNameGroup(_SigProp, rowVarName.VarName.Group); }
                _SigProp.LabelUnit.Value = objSigInfo.sigProp.LabelUnit;
                _SigProp.Resolution.Value = objSigInfo.sigProp.Resolution;
                _SigProp.ValueMin.Value = objSigInfo.sigProp.ValueMin;
                _SigProp.ValueMax.Value = objSigInfo.sigProp.ValueMax;
                _SigProp.WhenInvalid.Value = objSigInfo.sigProp.WhenInvalid;
                _SigProp.ValueDefault.Value = objSigInfo.sigProp.ValueDefault;
                _SigProp.ValueOffset.Value = objSigInfo.sigProp.ValueOffset;
                _SigProp.ValueCheck.Value = objSigInfo.sigProp.ValueCheck;
            }
            // Hands the default name and part number to the owning panel, if there is one.
            if (_pbvm != null) { _pbvm.UpdateFromTagSelector(_DefaultName, PartNumber); }
        }
        #region PartNumber

        private string _partNumber;
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                // Compares ordinally, so only a real text change raises PropertyChanged.
                if (string.Equals(_partNumber, value, StringComparison.Ordinal)) return;
                _partNumber = value;
                OnPropertyChanged("PartNumber");
            }
        }

        #endregion

        #region SelectVisibility
        private Visibility _selectVisibility;
        /// <summary>
        /// Hidden from construction until Reload finds Tag1 or Tag2 changeable.
        /// </summary>
        public Visibility SelectVisibility
        {
            get { return _selectVisibility; }
            set
            {
                if (_selectVisibility == value) return;
                _selectVisibility = value;
                OnPropertyChanged("SelectVisibility");
            }
        }
        #endregion
        #region Tag1Visibility
        private Visibility _tag1Visibility;
        public Visibility Tag1Visibility
        {
            get { return _tag1Visibility; }
            set
            {
                if (_tag1Visibility == value) return;
                _tag1Visibility = value;
                OnPropertyChanged("Tag1Visibility");
            }
        }
        #endregion
        #region Tag2Visibility
        private Visibility _tag2Visibility;
        public Visibility Tag2Visibility
        {
            get { return _tag2Visibility; }
            set
            {
                if (_tag2Visibility == value) return;
                _tag2Visibility = value;
                OnPropertyChanged("Tag2Visibility");
            }
        }
        #endregion

        #region PanelCmd

        private PanelCommand _panelCmd;
        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }
        #endregion
        #region ShowPanel

        private bool _showPanel;
        public bool ShowPanel
        {
            get { return _showPanel; }
            set
            {
                if (_showPanel == value) return;
                _showPanel = value;
                OnPropertyChanged("ShowPanel");
            }
        }
        #endregion
        /// <summary>
        /// Cached from TagContent. Reload returns early without the signal and the property, and
        /// UpdateResult writes into both.
        /// </summary>
        private ISignal _iSig;
        private SignalProperty _SigProp;
        private GlobalPanelBaseViewModel _pbvm;

        /// <summary>
        /// "Open" only shows the panel; null, empty and unknown commands do nothing. "Close" hides
        /// the panel and commits the selection through UpdateResult. If PartNumber then differs
        /// from _PartNumberInit and a signal is present, ObjectTypeManager supplies a default name
        /// built from the name, type and index. That name is applied to the signal through
        /// UpdateDefaultName with false.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;
            else if (cmd == "Open")
            {
                ShowPanel = true;
            }
            else if (cmd == "Close")
            {
                ShowPanel = false;
                UpdateResult();
                if (PartNumber != _PartNumberInit && _iSig != null)
                {
                    var defName = ObjectTypeManager.Instance.GetDefaultNameFromVarNameVarType(_VarName, _VarType, _VarIndex);
                    _iSig.UpdateDefaultName(defName, false);
                }
            }
        }
    }
}
