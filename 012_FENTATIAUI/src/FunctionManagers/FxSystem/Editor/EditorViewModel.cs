/*
 * Holds editable copies of the system function's settings (three integer timeouts, a server string
 * and the logging switch) and moves them between a FnSystem model and the view. OnLoad resolves
 * the model from FxBase and fills the caption texts. OnReload and OnDefault copy the model's
 * current or default values into the copies, OnCheckData reports whether any copy differs from the
 * model, and OnSave writes the copies back. While FxModel is null, OnReload, OnDefault and OnSave
 * do nothing and OnCheckData returns false.
 */
using System;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxSystem.Editor
{
    /// <summary>
    /// ViewModel pro modulový/live editor FnSystem.
    /// Pracuje se stejnou funkční instancí, kterou posílá SystemViewModel.
    /// </summary>
    public class EditorViewModel : EditorVm
    {
        #region Konstruktor

        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode)
        {
        }

        #endregion

        #region Property

        /// <summary>
        /// The model the editor works on; it stays null when FxBase is not a FnSystem, and every
        /// later step then returns early.
        /// </summary>
        private FnSystem? _fxModel;
        public FnSystem? FxModel
        {
            get => _fxModel;
            set
            {
                // The equality guard keeps PropertyChanged from firing when the same model is
                // assigned again.
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged();
            }
        }

        private int _timeoutModbusRtu1;
        public int TimeoutModbusRtu1
        {
            get => _timeoutModbusRtu1;
            set
            {
                // Raises PropertyChanged only on a real change, so reloading an unchanged value
                // does not notify bindings.
                if (_timeoutModbusRtu1 == value) return;
                _timeoutModbusRtu1 = value;
                OnPropertyChanged();
            }
        }

        private int _timeoutModbusRtu2;
        public int TimeoutModbusRtu2
        {
            get => _timeoutModbusRtu2;
            set
            {
                if (_timeoutModbusRtu2 == value) return;
                _timeoutModbusRtu2 = value;
                OnPropertyChanged();
            }
        }

        private int _timeoutModbusTcp;
        public int TimeoutModbusTcp
        {
            get => _timeoutModbusTcp;
            set
            {
                if (_timeoutModbusTcp == value) return;
                _timeoutModbusTcp = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as null despite the non-nullable type and gets a value only in OnReload or
        /// OnDefault.
        /// </summary>
        private string _internetConnectionServer = null!;
        public string InternetConnectionServer
        {
            get => _internetConnectionServer;
            set
            {
                // The ordinal comparison is case-sensitive, so changing "host" to "Host" counts as
                // a change and notifies.
                if (string.Equals(_internetConnectionServer, value, StringComparison.Ordinal)) return;
                _internetConnectionServer = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Caption texts for the three timeouts, localized in OnLoad from the model parameters'
        /// keys; they are never compared or saved.
        /// </summary>
        private string _timeoutModbusRtu1Txt = null!;
        public string TimeoutModbusRtu1Txt
        {
            get => _timeoutModbusRtu1Txt;
            set
            {
                if (string.Equals(_timeoutModbusRtu1Txt, value, StringComparison.Ordinal)) return;
                _timeoutModbusRtu1Txt = value;
                OnPropertyChanged();
            }
        }

        private string _timeoutModbusRtu2Txt = null!;
        public string TimeoutModbusRtu2Txt
        {
            get => _timeoutModbusRtu2Txt;
            set
            {
                if (string.Equals(_timeoutModbusRtu2Txt, value, StringComparison.Ordinal)) return;
                _timeoutModbusRtu2Txt = value;
                OnPropertyChanged();
            }
        }

        private string _timeoutModbusTcpTxt = null!;
        public string TimeoutModbusTcpTxt
        {
            get => _timeoutModbusTcpTxt;
            set
            {
                if (string.Equals(_timeoutModbusTcpTxt, value, StringComparison.Ordinal)) return;
                _timeoutModbusTcpTxt = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region EditorVm overrides

        protected override void OnLoad()
        {
            // The model is resolved here; a failed cast leaves FxModel null and returns before the
            // captions are filled.
            FxModel = FxBase as FnSystem;
            if (FxModel == null) return;

            // Each caption comes from its parameter's LocalizationKey, so the label follows the
            // model's parameter definition.
            TimeoutModbusRtu1Txt = FxModel.TimeoutModbusRtu1.LocalizationKey.Localize();
            TimeoutModbusRtu2Txt = FxModel.TimeoutModbusRtu2.LocalizationKey.Localize();
            TimeoutModbusTcpTxt = FxModel.TimeoutModbusTcp.LocalizationKey.Localize();
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;

            // Copies the model's current values into the editable fields; edits then stay in these
            // fields until OnSave writes them.
            TimeoutModbusRtu1 = FxModel.TimeoutModbusRtu1.Content.CurrentValue;
            TimeoutModbusRtu2 = FxModel.TimeoutModbusRtu2.Content.CurrentValue;
            TimeoutModbusTcp = FxModel.TimeoutModbusTcp.Content.CurrentValue;
            InternetConnectionServer = FxModel.InternetConnectionServer.Content.CurrentValue;

            // The logging switch is held in Log, not in a field here, so it is pushed in through
            // SetEnable and read back as LogEnable.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;

            // Fills the fields from the parameter defaults without touching the model's current
            // values, so OnCheckData afterwards reports a change wherever a default differs from
            // the current value.
            TimeoutModbusRtu1 = FxModel.TimeoutModbusRtu1.Content.Default;
            TimeoutModbusRtu2 = FxModel.TimeoutModbusRtu2.Content.Default;
            TimeoutModbusTcp = FxModel.TimeoutModbusTcp.Content.Default;
            InternetConnectionServer = FxModel.InternetConnectionServer.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;

            // True as soon as any field differs from the model's current value. For example,
            // TimeoutModbusTcp edited to 1500 while the model holds 1000 gives true, and || stops
            // at that first difference.
            bool res =
                TimeoutModbusRtu1 != FxModel.TimeoutModbusRtu1.Content.CurrentValue ||
                TimeoutModbusRtu2 != FxModel.TimeoutModbusRtu2.Content.CurrentValue ||
                TimeoutModbusTcp != FxModel.TimeoutModbusTcp.Content.CurrentValue ||
                InternetConnectionServer != FxModel.InternetConnectionServer.Content.CurrentValue ||
                Log.LogEnable != FxModel.Printf.Content.CurrentValue;

            return res;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;

            // Each field goes to its own parameter through SaveInt or SaveString; the logging
            // switch is saved into Printf from Log.LogEnable.
            SaveInt(FxModel.TimeoutModbusRtu1, TimeoutModbusRtu1);
            SaveInt(FxModel.TimeoutModbusRtu2, TimeoutModbusRtu2);
            SaveInt(FxModel.TimeoutModbusTcp, TimeoutModbusTcp);
            SaveString(FxModel.InternetConnectionServer, InternetConnectionServer);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        #endregion
    }
}
