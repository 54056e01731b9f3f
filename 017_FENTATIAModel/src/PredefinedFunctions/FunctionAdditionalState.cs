using System;
using System.Collections.Generic;
using System.ComponentModel;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// A state of a predefined function beside its main state (an error state, a counter, the
    /// value of an input, ...), which the controller keeps under the function at
    /// "function[uid].system_name" and the editors show and set like a parameter.
    /// </summary>
    [Serializable]
    public class FunctionAdditionalState : IAdditionalState
    {
        private bool _isDisposed;
        private MeasureUnits _measureUnit;
        private string _name;
        private int _uId = -1;

        public FunctionAdditionalState(IFunction owner, string systemName, ParameterEditorTypes editorType,
            MeasureUnits measureUnit, ParameterDataType dataFormat, string displayName)
        {
            Provider = owner;
            ParameterSystemName = systemName;
            EditorType = editorType;
            _measureUnit = measureUnit;
            ParameterDataFormat = dataFormat;
            _name = displayName;
            ParGroupCategory = ParameterGroupCategory.Other;
            ParSubGroupCategory = ParameterGroupCategory.None;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public IElement Provider { get; private set; }

        public string ParameterSystemName { get; private set; }

        /// <summary>
        /// The name under which the controller keeps the state (same as ParameterSystemName).
        /// </summary>
        public string SystemName => ParameterSystemName;

        public ParameterEditorTypes EditorType { get; set; }

        public ParameterDataType ParameterDataFormat { get; set; }

        public ParameterGroupCategory ParGroupCategory { get; private set; }

        public ParameterGroupCategory ParSubGroupCategory { get; private set; }

        public MeasureUnits MeasureUnit
        {
            get { return _measureUnit; }
            set
            {
                if (_measureUnit == value)
                    return;
                _measureUnit = value;
                OnPropertyChanged(nameof(MeasureUnit));
            }
        }

        public IList<string> GetStateMemoryPaths()
        {
            return AdditionalStateMemoryPathBuilder.GetAdditionalStateMemoryPaths(this);
        }

        #region IIdentificable

        public int UId => _uId;

        /// <summary>
        /// With no argument a fresh id is taken from the shared helper.
        /// </summary>
        public void ResetUId(int? uId = null)
        {
            int newId = uId ?? UniqueIdentifierHelper.GetInstance().GetNewId();
            if (_uId == newId)
                return;
            _uId = newId;
            UniqueIdentifierHelper.GetInstance().RestoreUid(_uId);
            OnPropertyChanged(nameof(UId));
        }

        /// <summary>
        /// The label shown to the user.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string GetDefaultName => _name;

        public ElementFamilies Family => ElementFamilies.Option;

        public bool IsNameDirty
        {
            get { return false; }
            set { }
        }

        #endregion

        /// <summary>
        /// Repeated calls do nothing; only the link to the function is dropped.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;
            Provider = null;
            _isDisposed = true;
        }
    }
}
