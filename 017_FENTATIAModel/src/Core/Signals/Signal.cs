/*
 * Abstract base for the project's signals, built on Element with a fixed family, a provider and an
 * ordinal counter. It holds two optional property objects, the signal property and the advanced
 * option, and its getters return fixed defaults while the signal property is absent.
 * GetSignalProperty can load that property from OptionManager by UId and cache it.
 * CreateSnapshotProperties and RestorProperties let both property objects be saved and rolled back
 * together. The Live* members only store runtime values that callers assign.
 */
using System.Xml.Serialization;
using static FENTATIA.Common.LogSignal;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.Model.Core.Signals
{
    internal abstract class Signal : Element, ISignal
    {

        private string _Identifier;

        public DriverVar DctVar { get; set; }

        protected Signal(ElementFamilies ele, ISignalProvider provider, int counter,
            int? id, bool? temp)
            : base(id, temp)
        {
            Family = ele;
            // Setting Provider through Element's setter also records ProviderUndo, because
            // DisableUndo is false on a new object.
            Provider = provider;
            OrdinalCounter = counter;
            Visibility = Visibilities.Visible;

            // The signal property starts unset; GetSignalProperty fills it lazily.
            _signalProperty = null;
            _Identifier = string.Empty;
        }

        #region General

        /// <summary>
        /// Set the signal identifier
        /// </summary>
        /// <param name="ide"></param>
        public void SetIdentifier(string ide)
        {
            _Identifier = ide;
        }

        public string GetIdentifier()
        {
            return _Identifier;
        }

        public string GetSignalModality()
        {
            // These getters read the field directly and do not trigger the lazy load, so they
            // return defaults, such as "Undefined" here, until GetSignalProperty or
            // SetSignalProperty has run.
            if (_signalProperty != null)
                return _signalProperty.Modality.Value;
            return "Undefined";
        }

        public LogSignalSettings LogSettings { get; set; }
        #endregion

        #region signal property
        public void SetSignalProperty(SignalProperty propSig)
        {
            _signalProperty = propSig;
        }

        public SignalProperty GetSignalProperty()
        {
            // per compatibilità logica v1 dove le proprietà del segnale venivano
            // impostate uscendo dall'editor
            if (_signalProperty == null)
                _signalProperty = OptionManager.Instance.GetSignalPropertyByOwnerId(UId);
            return _signalProperty;
        }

        public string GetLabelUnit()
        {
            if (_signalProperty != null)
                return _signalProperty.LabelUnit.Value;
            return "";
        }

        public int GetResolution()
        {
            // Resolution defaults to 1 when no property is present, and the stored value is
            // truncated to int, so 2.7 gives 2.
            if (_signalProperty != null)
                return (int)_signalProperty.Resolution.Value;
            return 1;
        }

        public double GetValueMin()
        {
            if (_signalProperty != null)
                return (int)_signalProperty.ValueMin.Value;
            return 0;
        }

        public double GetValueMax()
        {
            if (_signalProperty != null)
                return (int)_signalProperty.ValueMax.Value;
            return 0;
        }

        public int GetWorkModeIndex()
        {
            if (_signalProperty != null)
                return _signalProperty.WorkMode.Value;
            return 0;
        }

        public int GetDupChannel()
        {
            if (_signalProperty != null)
                return _signalProperty.DupChannel.Value;
            // Without a property the getter reports 255 and the matching setter does nothing.
            return 255;
        }

        public void SetDupChannel(int val)
        {
            if (_signalProperty != null)
                _signalProperty.DupChannel.Value = val;
        }

        public int GetDupGroup()
        {
            if (_signalProperty != null)
                return _signalProperty.DupGroup.Value;
            return 0;
        }

        public void SetDupGroup(int val)
        {
            if (_signalProperty != null)
                _signalProperty.DupGroup.Value = val;
        }
        #endregion

        #region signal advance property
        public void SetSignalAdvanceProperty(SignalOptionBase propSig)
        {
            _signalAdvanceProperty = propSig;
        }

        public SignalOptionBase GetSignalAdvanceProperty()
        {
            return _signalAdvanceProperty;
        }
        #endregion

        #region snapshot
        private SignalProperty _signalProperty;
        private SignalOptionBase _signalAdvanceProperty;

        /// <summary>
        /// Each property object present takes its own snapshot; calling RestorProperties afterwards
        /// rolls both back to it, and a missing object is skipped in both steps.
        /// </summary>
        public void CreateSnapshotProperties(bool force)
        {
            if (_signalProperty != null)
                _signalProperty.CreateSnapshot(force);
            if (_signalAdvanceProperty != null)
                _signalAdvanceProperty.CreateSnapshot(force);
        }

        public void RestorProperties()
        {
            if (_signalProperty != null)
                _signalProperty.RestoreSnapshot();
            if (_signalAdvanceProperty != null)
                _signalAdvanceProperty.RestoreSnapshot();
        }
        #endregion

        /// <summary>
        /// return the partNumber of the signal variable based on the name, type and index
        /// if any of this are missing return the empty string
        /// </summary>
        /// <returns>string</returns>
        public string UpdatePartNumber()
        {
            // The parts are joined with no separator and empty parts are skipped. For example,
            // VarName "AI", VarType "W" and VarIndex "3" give "AIW3". This goes through
            // GetSignalProperty and may trigger its lazy load.
            string variable = string.Empty;

            if (!string.IsNullOrEmpty(GetSignalProperty().VarName.Value))
                variable += GetSignalProperty().VarName.Value;

            if (!string.IsNullOrEmpty(GetSignalProperty().VarType.Value))
                variable += GetSignalProperty().VarType.Value;

            if (!string.IsNullOrEmpty(GetSignalProperty().VarIndex.Value))
                variable += GetSignalProperty().VarIndex.Value;

            return variable;
        }

        public override string ToString()
        {
            // Only HiddenToTheUser prints as hidden; every other visibility prints the visible
            // text. Provider must be set, because its name goes into the localized template.
            string visible = Visibility == Visibilities.HiddenToTheUser ? "Hidden" : "Visibile";
            return string.Format(FENTATIA.Localization.Keys.Logger.Errors.lgrErrSignalTypeUid,
                Provider.Name, "ss", visible, UId);
        }

        public double LiveValue { get; set; }
        public string LiveValueTxt { get; set; }
        public int LiveState { get; set; }
        public string LiveStateTxt { get; set; }
        public int LiveTimeLastChange { get; set; }
        public string LiveTimeLastChangeTxt { get; set; }
        public int LiveTimeLastUpdate { get; set; }
        public string LiveTimeLastUpdateTxt { get; set; }
        public int LiveDiag { get; set; }
        public int LiveTc { get; set; }

        /// <summary>
        /// Set only in the constructor from the counter argument.
        /// </summary>
        public int OrdinalCounter { get; private set; }

        protected override void OnDispose()
        {
            // Runs at most once through Element.Dispose's guard; the setter also nulls
            // ProviderUndo unless DisableUndo is true.
            Provider = null;
        }
    }
}
