/*
 * Backs the Dali2 device instance panel with a fixed list of instance work modes and, on load, the
 * display strings for resolution and valid range taken from the option's instance record. OnLoad
 * binds the edited option, and the Undo, Default and Save hooks return early until it has. The
 * work-mode list is built once in the constructor, and WorkModeIsEnable starts false.
 */
using System;
using System.Collections.Generic;



using FENTATIA.Model.Common;
using FENTATIA.Assets;

using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.Localization.Keys;
using VarName = FENTATIA.Localization.Keys.Tags.VarName;


namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcDali2DeviceInstanceViewModel : GlobalPanelBaseSignalViewModel
    {
        private Dali2Instance _opt;
        private IDictionary<int, string> _workModeList;

        #region Properties

        public IDictionary<int, string> WorkModeList
        {
            get { return _workModeList; }
            set
            {
                // Object.Equals on dictionaries compares references, so only the same instance
                // skips the notification; a new dictionary with equal entries still raises it.
                if (Object.Equals(_workModeList, value))
                    return;
                _workModeList = value;
                OnPropertyChanged(nameof(WorkModeList));
            }
        }

        #endregion


        #region ctor

        public UcDali2DeviceInstanceViewModel()
        {
            // Keys 0–4 are the work-mode codes; each label is localized once here and stored as a
            // plain string.
            WorkModeList = new Dictionary<int, string>
            {
            {0, VarName.SpecificDali2.InstanceBase.Localize()},
            {1, VarName.SpecificDali2.InstancePushButton.Localize()},
            {2, VarName.SpecificDali2.InstanceAnalogInput.Localize()},
            {3, VarName.SpecificDali2.InstancePir.Localize()},
            {4, VarName.SpecificDali2.InstanceLux.Localize()}
            };

            WorkModeIsEnable = false;
        }

        protected override void OnLoad()
        {
            _opt = Option as Dali2Instance;
            InstanceHelper ih = _opt.Instance.Record;
            // Only Lux, AnalogInput and Base instances get the resolution and range strings
            // filled; any other instance type leaves them as they were.
            if (ih.GetTypeEnum() == InstanceHelper.TypeEnum.Lux ||
                ih.GetTypeEnum() == InstanceHelper.TypeEnum.AnalogInput ||
                ih.GetTypeEnum() == InstanceHelper.TypeEnum.Base)
            {
                ResolutionStr = ResolutionView(this.Resolution);
                ValidMinStr = ValidMin.ToString();
                ValidMaxStr = ValidMax.ToString();
            }

        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (gp.GetViewModel() is not UcDali2DeviceInstanceViewModel vm)
                return;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
        }

        /// <summary>
        /// Turns a decimal-place count into its step text: 1 gives "0.1", 2 gives "0.01" and 3
        /// gives "0.001"; any other value, such as 0, 4 or a negative, falls back to "1".
        /// </summary>
        public string ResolutionView(int resolution)
        {
            switch (resolution)
            {
                case 1:
                    return "0.1";
                case 2:
                    return "0.01";
                case 3:
                    return "0.001";
                default:
                    return "1";
            }
        }

        #endregion


    }
}
