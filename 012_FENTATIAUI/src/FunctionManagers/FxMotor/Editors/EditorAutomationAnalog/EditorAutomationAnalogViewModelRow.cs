/*
 * Holds one editable row of the analog automation table, built either from a stored AnalogItem or
 * as a fresh row added by the editor. The parent view model reads Level, Delay, Automation and
 * ActionContent back to compare and save, so these four properties make up the row's whole saved
 * state.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link;
using AnalogItem=FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog.TableAnalog.AnalogItem;
using ActionMotor=FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionMotor;
using Function=FENTATIA.ObjectModel.OptionModels.Functions;
using FnMotorModel=FENTATIA.Model.Core.Functions.v2.FnMotor;
using System;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAutomationAnalog;

public class EditorAutomationAnalogViewModelRow : BaseViewModel
{
    /// <summary>
    /// Back-reference to the owning editor, set by both constructors.
    /// </summary>
    private EditorAutomationAnalogViewModel _vm;
    private int _level;
    private int _delay;
    private int _automation;
    private ActionPanelViewModel _actionContent;

    /// <summary>
    /// Copies a stored item and wraps its action in a panel view model so it can be edited.
    /// </summary>
    public EditorAutomationAnalogViewModelRow(AnalogItem info, FnMotorModel fxModel, EditorAutomationAnalogViewModel vm)
    {
        this._vm =vm;
        this.Level = info.Level;
        this.Delay = info.Delay;
        this.Automation = info.Automation;
        this.ActionContent = LinkEditorHelper.LoadCommand(fxModel, info.Action);
    }

    public EditorAutomationAnalogViewModelRow(FnMotorModel fxModel, int maxLevel, EditorAutomationAnalogViewModel vm)
    {
        this._vm = vm;
        // Defaults for a new row are a level ten above maxLevel but not over 100, a delay of 60,
        // automation 0 and an empty motor action. For example, a maxLevel of 40 gives a level of
        // 50.
        this.Level = Math.Min(maxLevel + 10,100);
        this.Delay = 60;
        this.Automation = 0;
        this.ActionContent = LinkEditorHelper.LoadCommand(fxModel, new ActionMotor());
    }

    /// <summary>
    /// Like the other setters, this one skips the change notification when the value is unchanged.
    /// </summary>
    public int Level
    {
        get { return _level; }
        set
        {
            if (_level == value)
                return;
            _level = value;
            OnPropertyChanged(nameof(Level));
        }
    }

    public int Delay
    {
        get { return _delay; }
        set
        {
            if (_delay == value)
                return;
            _delay = value;
            OnPropertyChanged(nameof(Delay));
        }
    }

    public int Automation
    {
        get { return _automation; }
        set
        {
            if (_automation == value)
                return;
            _automation = value;
            OnPropertyChanged(nameof(Automation));
        }
    }

    public ActionPanelViewModel ActionContent
    {
        get { return _actionContent; }
        set
        {
            if (Equals(_actionContent, value))
                return;
            _actionContent = value;
            OnPropertyChanged(nameof(ActionContent));
        }
    }
}
