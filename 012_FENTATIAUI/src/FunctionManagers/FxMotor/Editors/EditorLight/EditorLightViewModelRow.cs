/*
 * Holds one editable row of the motor light table: a light level, a delay, an automation value and
 * an action panel. Each property raises a change notification only when its value really changes.
 * One constructor copies a stored LightItem. The other builds a new row with defaults for the Add
 * command. The owning view model compares these values with the model and turns them back into
 * LightItems on save.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorLight
{
    public class EditorLightViewModelRow : BaseViewModel
    {
        private EditorLightViewModel _vm;
        /// <summary>
        /// Copies a stored item. Its action is loaded into an action panel bound to the motor
        /// function, so edits can be detected and saved later.
        /// </summary>
        public EditorLightViewModelRow(ObjectModel.OptionModels.Functions.FnMotor.Light.TableLight.LightItem info, Model.Core.Functions.v2.FnMotor fxModel, EditorLightViewModel vm)
        {
            _vm = vm;
            Light = info.Light;
            Delay = info.Delay;
            Automation = info.Automation;
            ActionContent = PanelEditors.Link.LinkEditorHelper.LoadCommand(fxModel, info.Action);
        }

        /// <summary>
        /// Builds a new row 100 above the current highest level, capped at 10000. For example,
        /// maxLevel 500 gives 600, and maxLevel 9950 gives 10000. The delay starts at 60,
        /// automation at 0, and the action is an empty ActionMotor.
        /// </summary>
        public EditorLightViewModelRow(Model.Core.Functions.v2.FnMotor fxModel, int maxLevel, EditorLightViewModel vm)
        {
            _vm = vm;
            Light = Math.Min(maxLevel + 100, 10000);
            Delay = 60;
            Automation = 0;
            ActionContent = PanelEditors.Link.LinkEditorHelper.LoadCommand(fxModel, new ObjectModel.OptionModels.Functions.Commands.ActionMotor());
        }

        private int _light;
        public int Light
        {
            get
            {
                return _light;
            }
            set
            {
                if (_light == value)
                {
                    return;
                }
                _light = value;
                OnPropertyChanged("Light");
            }
        }

        private int _delay;
        public int Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                if (_delay == value)
                {
                    return;
                }
                _delay = value;
                OnPropertyChanged("Delay");
            }
        }

        private int _automation;
        public int Automation
        {
            get
            {
                return _automation;
            }
            set
            {
                if (_automation == value)
                {
                    return;
                }
                _automation = value;
                OnPropertyChanged("Automation");
            }
        }

        /// <summary>
        /// Its GetModified and SaveAndGetCommand are used by the view model when checking for
        /// changes and when saving.
        /// </summary>
        private PanelEditors.ActionPanels.ActionPanelViewModel _actionContent;
        public PanelEditors.ActionPanels.ActionPanelViewModel ActionContent
        {
            get { return _actionContent; }
            set
            {
                if (Equals(_actionContent, value))
                {
                    return;
                }
                _actionContent = value;
                OnPropertyChanged("ActionContent");
            }
        }
    }
}
