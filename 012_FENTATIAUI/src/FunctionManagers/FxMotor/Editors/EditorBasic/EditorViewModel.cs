/*
 * Edits two basic motor settings: the disable timer and whether logging is on. OnLoad binds the
 * editor to the function when it is an FnMotor. Until that happens, every other hook returns
 * early. OnReload and OnDefault fill the editable values from the model's current or default
 * values. OnCheckData compares the edited values with the current ones. OnSave writes the values
 * back through the base SaveInt helper.
 */
using System.Windows.Controls;
using System.Windows;
using FENTATIA.UI.PanelEditors.Link;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light.TableLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light;
using System.Windows.Markup;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorBasic
{
    /// <summary>
    /// Представляет редактор для основных параметров двигателя.
    /// </summary>
    public class EditorViewModel : EditorVm
    {
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode)
        {
        }

        /// <summary>
        /// Возвращает или задает модель функции для данного редактора
        /// </summary>
        private FnMotor _fxModel;

        public FnMotor FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value))
                {
                    return;
                }
                _fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        /// <summary>
        /// If FxBase is not an FnMotor, the `as` cast leaves FxModel null, and the other hooks then
        /// do nothing.
        /// </summary>
        protected override void OnLoad()
        {
            FxModel = FxBase as FnMotor;
        }

        protected override void OnReload()
        {
            if (FxModel == null)
            {
                return;
            }
            // The log switch is held by Log rather than a local property, so here and in OnDefault
            // it is set through Log.SetEnable.
            TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
            {
                return;
            }

            // Defaults only go into the editor state; the model changes only when OnSave runs.
            TimerDisable = FxModel.TimerDisable.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null)
            {
                return false;
            }
            // A change in either value counts as modified. Both are compared with CurrentValue,
            // the same source OnReload reads.
            return TimerDisable != FxModel.TimerDisable.Content.CurrentValue ||
                   Log.LogEnable != FxModel.Printf.Content.CurrentValue;
        }

        protected override void OnSave()
        {
            if (FxModel == null)
            {
                return;
            }
            SaveInt(FxModel.TimerDisable, TimerDisable);
            // The Log.LogEnable value is stored into the Printf parameter.
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        private int _timerDisable;
        /// <summary>
        /// Таймер отключения
        /// </summary>
        public int TimerDisable
        {
            get { return _timerDisable; }
            set
            {
                if (_timerDisable == value)
                {
                    return;
                }
                _timerDisable = value;
                OnPropertyChanged("TimerDisable");
            }
        }
    }
}
