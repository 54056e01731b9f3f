/*
 * Holds an editable copy of a variable row's settings for the side panel. OnReload copies the
 * row's values into the panel properties and builds fresh editor content objects, each given this
 * panel. OnSave hands the panel to DriverEditorRowVarHelper, which writes the values back into the
 * row. SetVarName and UpdateFromTagSelector are how the name and tag editors commit a change: each
 * sets one property and saves at once. The group collapse flags live in a separate settings
 * object, and neither reload nor save touches them.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.BitEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.LabelUnitEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.RuleEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.TagSelector;
using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.VarNameEditor;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar
{
    /// <summary>
    /// Side panel of a variable row: edits a copy of the row's label, name, register, twin and
    /// default-name-tag fields, which Save writes back into the row.
    /// </summary>
    public class PanelRowVarViewModel : PanelRowViewModel
    {
        /// <summary>
        /// Owned by this panel alone; the seven Group...IsCollapsed properties read and write it
        /// directly.
        /// </summary>
        private readonly PanelRowVarViewModelCollapsedSettings _collapsed = new PanelRowVarViewModelCollapsedSettings();
        private string _label;
        private string _name;
        private int _modbusFunRead;
        private int _regDataType;
        private VAROPTYPE _variableOperationType;
        private int _regAdd;
        private bool _mapTwinMode;
        private int _twinGroup;
        private string _twinVar;
        private string _defaultNameTagVarName;
        private string _defaultNameTagVarType;
        private string _defaultNameTagVarIndex;
        private RowLimit _limitMinValue;
        private RowLimit _limitMaxValue;

        /// <summary>
        /// Null whenever the panel's row is not a DriverEditorRowVar, which every method below
        /// checks before use.
        /// </summary>
        private DriverEditorRowVar Row
        {
            get { return ViewModelRow as DriverEditorRowVar; }
        }

        #region Collapsed areas

        public bool GroupDescriptionIsCollapsed
        {
            get { return _collapsed.GroupDescriptionIsCollapsed; }
            // Unlike the value properties, these setters have no equality check, so setting the
            // same value still raises PropertyChanged.
            set { _collapsed.GroupDescriptionIsCollapsed = value; OnPropertyChanged("GroupDescriptionIsCollapsed"); }
        }

        public bool GroupMappingIsCollapsed
        {
            get { return _collapsed.GroupMappingIsCollapsed; }
            set { _collapsed.GroupMappingIsCollapsed = value; OnPropertyChanged("GroupMappingIsCollapsed"); }
        }

        public bool GroupSwapIsCollapsed
        {
            get { return _collapsed.GroupSwapIsCollapsed; }
            set { _collapsed.GroupSwapIsCollapsed = value; OnPropertyChanged("GroupSwapIsCollapsed"); }
        }

        public bool GroupDataConversionIsCollapsed
        {
            get { return _collapsed.GroupDataConversionIsCollapsed; }
            set { _collapsed.GroupDataConversionIsCollapsed = value; OnPropertyChanged("GroupDataConversionIsCollapsed"); }
        }

        public bool GroupLimitsIsCollapsed
        {
            get { return _collapsed.GroupLimitsIsCollapsed; }
            set { _collapsed.GroupLimitsIsCollapsed = value; OnPropertyChanged("GroupLimitsIsCollapsed"); }
        }

        public bool GroupFormulaIsCollapsed
        {
            get { return _collapsed.GroupFormulaIsCollapsed; }
            set { _collapsed.GroupFormulaIsCollapsed = value; OnPropertyChanged("GroupFormulaIsCollapsed"); }
        }

        public bool GroupMinMaxIsCollapsed
        {
            get { return _collapsed.GroupMinMaxIsCollapsed; }
            set { _collapsed.GroupMinMaxIsCollapsed = value; OnPropertyChanged("GroupMinMaxIsCollapsed"); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Label holds the row's Name and Name holds the row's VarName; OnReload fills them in that
        /// crossed way.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { if (_label == value) return; _label = value; OnPropertyChanged("Label"); }
        }

        public string Name
        {
            get { return _name; }
            set { if (_name == value) return; _name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// Filled from row.RegFunction, just as RegDataType is filled from row.RegDataFormat.
        /// </summary>
        public int ModbusFunRead
        {
            get { return _modbusFunRead; }
            set { if (_modbusFunRead == value) return; _modbusFunRead = value; OnPropertyChanged("ModbusFunRead"); }
        }

        public int RegDataType
        {
            get { return _regDataType; }
            set { if (_regDataType == value) return; _regDataType = value; OnPropertyChanged("RegDataType"); }
        }

        public VAROPTYPE VariableOperationType
        {
            get { return _variableOperationType; }
            set { if (_variableOperationType == value) return; _variableOperationType = value; OnPropertyChanged("VariableOperationType"); }
        }

        public int RegAdd
        {
            get { return _regAdd; }
            set { if (_regAdd == value) return; _regAdd = value; OnPropertyChanged("RegAdd"); }
        }

        public bool MapTwinMode
        {
            get { return _mapTwinMode; }
            set { if (_mapTwinMode == value) return; _mapTwinMode = value; OnPropertyChanged("MapTwinMode"); }
        }

        public int TwinGroup
        {
            get { return _twinGroup; }
            set { if (_twinGroup == value) return; _twinGroup = value; OnPropertyChanged("TwinGroup"); }
        }

        public string TwinVar
        {
            get { return _twinVar; }
            set { if (_twinVar == value) return; _twinVar = value; OnPropertyChanged("TwinVar"); }
        }

        public string DefaultNameTagVarName
        {
            get { return _defaultNameTagVarName; }
            set { if (_defaultNameTagVarName == value) return; _defaultNameTagVarName = value; OnPropertyChanged("DefaultNameTagVarName"); }
        }

        public string DefaultNameTagVarType
        {
            get { return _defaultNameTagVarType; }
            set { if (_defaultNameTagVarType == value) return; _defaultNameTagVarType = value; OnPropertyChanged("DefaultNameTagVarType"); }
        }

        public string DefaultNameTagVarIndex
        {
            get { return _defaultNameTagVarIndex; }
            set { if (_defaultNameTagVarIndex == value) return; _defaultNameTagVarIndex = value; OnPropertyChanged("DefaultNameTagVarIndex"); }
        }

        /// <summary>
        /// Private setter with no equality check, so each time OnReload replaces the object it also
        /// notifies.
        /// </summary>
        public RowLimit LimitMinValue
        {
            get { return _limitMinValue; }
            private set { _limitMinValue = value; OnPropertyChanged("LimitMinValue"); }
        }

        public RowLimit LimitMaxValue
        {
            get { return _limitMaxValue; }
            private set { _limitMaxValue = value; OnPropertyChanged("LimitMaxValue"); }
        }

        /// <summary>
        /// Computed from the row with no backing field, so it never notifies by itself and OnReload
        /// raises its change by hand. It is false when the row is not a variable row.
        /// </summary>
        public bool IsControlVariable
        {
            get { return Row != null && Row.Control; }
        }

        // What the panel's editors work on, handed to them through their content properties.
        public TagSelectorContent TagContent { get; private set; }
        /// <summary>
        /// These content properties, like TagContent, are plain auto-properties that never notify;
        /// the name loop at the end of OnReload does that for them.
        /// </summary>
        public VarNameContent VarNameContent { get; private set; }
        public LabelUnitEditorContent LabelUnitContent { get; private set; }
        public BitEditorContent BitContent { get; private set; }
        public StateEditorContent StateContent { get; private set; }
        public RuleEditorContent RuleContent { get; private set; }

        #endregion

        protected override void OnReload()
        {
            // With no variable row the reload stops here, leaving the previous values and editor
            // contents in place.
            var row = Row;
            if (row == null)
                return;

            // These setters skip unchanged values, so only fields that differ from the last reload
            // raise PropertyChanged.
            Label = row.Name;
            Name = row.VarName;
            ModbusFunRead = row.RegFunction;
            RegDataType = row.RegDataFormat;
            VariableOperationType = row.VariableOperationType;
            RegAdd = row.RegAdd;
            MapTwinMode = row.TwinMode;
            TwinGroup = row.TwinGroup;
            TwinVar = row.TwinVar;
            DefaultNameTagVarName = row.DefaultNameTagVarName;
            DefaultNameTagVarType = row.DefaultNameTagVarType;
            DefaultNameTagVarIndex = row.DefaultNameTagVarIndex;
            // New limit objects are made on each reload, bound to the row by the property names
            // MinValue and MaxValue.
            LimitMinValue = new RowLimit(row, "MinValue");
            LimitMaxValue = new RowLimit(row, "MaxValue");
            // Editors are rebuilt from scratch on every reload, so no edit state carries over from
            // a previous row. The tag and label editors also get the row's original driver
            // variable after construction.
            TagContent = new TagSelectorContent(this);
            TagContent.SetDriverVar(row.VarItemOriginal);
            VarNameContent = new VarNameContent(this);
            LabelUnitContent = new LabelUnitEditorContent(this);
            LabelUnitContent.SetDriverVar(row.VarItemOriginal);
            BitContent = new BitEditorContent(row.BitList, this);
            StateContent = new StateEditorContent(row.StateLabelList, this);
            RuleContent = new RuleEditorContent(row.RuleList, this);
            OnPropertyChanged("IsControlVariable");
            // The names must match the content properties exactly; a new editor content property
            // needs its name added here, or its bindings keep the old object.
            foreach (var content in new[] { "TagContent", "VarNameContent", "LabelUnitContent", "BitContent", "StateContent", "RuleContent" })
                OnPropertyChanged(content);
        }

        protected override void OnSave()
        {
            // Does nothing without a variable row; otherwise the helper copies the panel's values
            // into the row.
            if (Row != null)
                DriverEditorRowVarHelper.UpdateRowVar(this, Row);
        }

        /// <summary>
        /// Names of the sibling variables, which the name editor leaves out.
        /// </summary>
        public IList<string> GetUsedVarName()
        {
            // Passes the current row, which is null when the panel holds no variable row.
            return ViewModelEditor.GetUsedVarName(Row);
        }

        public void SetVarName(string varName)
        {
            // Saving right after setting means the row takes the new name at once. OnSave writes
            // every panel field, not only the name.
            Name = varName;
            OnSave();
        }

        /// <summary>
        /// The new default name becomes the label, then the panel is saved into the row.
        /// </summary>
        public void UpdateFromTagSelector(string defName, string pn)
        {
            // As with SetVarName, the save copies all panel fields into the row, so any other
            // pending edits go with it.
            Label = defName;
            OnSave();
        }
    }
}
