/*
 * Shared base for link editor view models. It holds the link, function and optional signal being
 * edited. It offers lifecycle operations (Reload, Refresh, Default, CopyFrom, Save) as public
 * methods, each forwarding to a protected virtual hook whose base body is empty, so a subclass
 * overrides only what it needs. A PanelCommand built in the constructor routes string parameters
 * from the view into PanelCmdExecute, which maps "Default" and "Undo" onto those hooks. The class
 * also provides localized captions for the digital and trigger editors.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link.AlarmAnalog;
using FENTATIA.UI.PanelEditors.Link.Push;
using FENTATIA.UI.PanelEditors.Link.State;
using FENTATIA.UI.PanelEditors.Link.Switch;
using FENTATIA.UI.PanelEditors.Link.Value;
using FENTATIA.UI.PanelEditors.Link.ValueTemperatureZone;
using FENTATIA.UI.PanelEditors.Link.AlarmDigital;
using FENTATIA.Model.Core;

namespace FENTATIA.UI.PanelEditors.Link
{
    public abstract class LinkPanelBaseViewModel : BaseViewModel
    {
        protected LinkPanelBaseViewModel(BaseLink link, FnBase fun, ISignal iSig = null)
        {
            // Assignments go through the property setters, so each non-null argument raises
            // PropertyChanged. No handler can be attached yet while the constructor runs.
            _LinkBase = link;
            _fun = fun;
            _iSig = iSig;
            // The command captures this instance, so every Execute calls back into this view
            // model's PanelCmdExecute.
            PanelCmd = new PanelCommand(this);
        }

        // ---------------------- Properties ----------------------

        private BaseLink _linkBase;
        protected BaseLink _LinkBase
        {
            get => _linkBase;
            set
            {
                // Static object.Equals: reassigning the same instance, or null over null, changes
                // nothing and raises no notification.
                if (Equals(_linkBase, value)) return;
                _linkBase = value;
                OnPropertyChanged(nameof(_LinkBase));
            }
        }

        private FnBase _function;
        protected FnBase _fun
        {
            get => _function;
            set
            {
                if (Equals(_function, value)) return;
                _function = value;
                OnPropertyChanged(nameof(_fun));
            }
        }

        private ISignal _signal;
        protected ISignal _iSig
        {
            get => _signal;
            set
            {
                if (Equals(_signal, value)) return;
                _signal = value;
                OnPropertyChanged(nameof(_iSig));
            }
        }

        // ---------------------- Public API ----------------------

        public void Bind(BaseLink link, FnBase fun, ISignal iSig = null)
        {
            // Rebinds an existing view model to another link, function and signal without creating
            // a new PanelCommand. Omitting iSig clears any previous signal to null. Bind calls
            // none of the hooks, so a caller wanting fresh panel values must call Reload or
            // Refresh afterwards.
            _LinkBase = link;
            _fun = fun;
            _iSig = iSig;
        }

        /// <summary>
        /// Each public method is a fixed entry point that forwards to its protected virtual hook.
        /// The base hooks do nothing, so calling one on a subclass that does not override it is a
        /// no-op.
        /// </summary>
        public void Reload() => OnReload();
        protected virtual void OnReload() { }

        public void Refresh() => OnRefresh();
        protected virtual void OnRefresh() { }

        public void Default() => OnDefault();
        protected virtual void OnDefault() { }

        public void CopyFrom(LinkPanelBaseViewModel vm) => OnCopyFrom(vm);
        protected virtual void OnCopyFrom(LinkPanelBaseViewModel vm) { }

        public void Save() => OnSave();
        protected virtual void OnSave() { }

        private PanelCommand _panelCmd;

        public PanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                // Replacing the command with the same instance raises no notification, so bound
                // buttons keep their current command.
                if (Equals(_panelCmd, value))
                    return;

                _panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        /// <summary>
        /// "Default" calls Default and "Undo" calls Reload. The subclass hook then runs for every command,
        /// including ones not named in the switch.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            switch (cmd)
            {
                case "Default":
                    Default();
                    break;

                case "Undo":
                    Reload();
                    break;
            }
            // Subclasses can add commands of their own here. After "Default" or "Undo" they see
            // the command after the base action has already run.
            OnPanelCmdExecute(cmd);
        }
        protected virtual void OnPanelCmdExecute(string cmd) { }

        /// <summary>
        /// Each caption is looked up through Localize on every read. None is cached and none raises
        /// PropertyChanged.
        /// </summary>
        public string TextEnebaleInverted => Keys.Function.Common.EditorDigital.Inverted.Localize();
        public string TextRisingThreshold => Keys.Function.Common.EditorDigital.RisingThreshold.Localize();
        public string TextFallingThreshold => Keys.Function.Common.EditorDigital.FallingThreshold.Localize();
        public string TextRisingAction => Keys.Function.Common.EditorDigital.Rising.Localize();
        public string TextClickAction => Keys.Function.Common.EditorDigital.ShortPulse.Localize();
        public string TextLongAction => Keys.Function.Common.EditorDigital.LongPulse.Localize();
        public string TextVeryLongAction => Keys.Function.Common.EditorDigital.VeryLongPulse.Localize();
        public string TextFallingAction => Keys.Function.Common.EditorDigital.Falling.Localize();

        public string TextRisingTrigger => Keys.Function.Common.EditorDigital.TriggerRising.Localize();
        public string TextClickTrigger => Keys.Function.Common.EditorDigital.TriggerShortPulse.Localize();
        public string TextLongTrigger => Keys.Function.Common.EditorDigital.TriggerLongPulse.Localize();
        public string TextVeryLongTrigger => Keys.Function.Common.EditorDigital.TriggerVeryLongPulse.Localize();
        public string TextFallingTrigger => Keys.Function.Common.EditorDigital.TriggerFalling.Localize();
    }
    
    /// <summary>
    /// Adapts PanelCmdExecute to the ICommand interface, so a button can pass its CommandParameter
    /// string, for example "Undo", straight to the view model.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private LinkPanelBaseViewModel _vm;
        public event EventHandler? CanExecuteChanged;

        public PanelCommand(LinkPanelBaseViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        /// Always executable. This class never raises CanExecuteChanged, so a bound control stays
        /// enabled.
        /// </summary>
        public bool CanExecute(object? parameter)
        {
            return true;
        }

        public void Execute(object? parameter)
        {
            // The parameter is cast to string. A null parameter reaches PanelCmdExecute as null
            // and matches no case, so only the subclass hook runs. A parameter of another type
            // throws InvalidCastException.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
