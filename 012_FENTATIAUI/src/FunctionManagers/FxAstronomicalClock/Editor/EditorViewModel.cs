/*
 * Editing view model for an astronomical-clock function. It mirrors the model's sunrise and sunset
 * angles and offsets, together with their bounds and labels, a timer-disable value and a log
 * switch, into bindable properties. OnLoad has to run first: it casts the base function to the
 * astronomical-clock model, and OnReload, OnDefault, OnCheckData and OnSave all return early while
 * FxModel is null. OnReload copies current values, OnDefault copies defaults, OnCheckData reports
 * whether any edit differs from the model, and OnSave writes edits back. The four compass values
 * are committed together and, when live, sent to the controller under one parameter id.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.WebHelp;
using FENTATIA.WebHelp.Links;
using Links = FENTATIA.WebHelp.Links;
using ICommand = System.Windows.Input.ICommand;
namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Editor;
public class EditorViewModel : EditorVm
{
    /// <summary>
    /// Typed view of the base function. It stays null when the base function is not an astronomical
    /// clock, which turns every lifecycle hook into a no-op.
    /// </summary>
    private FENTATIA.Model.Core.Functions.v2.FnAstronomicalClock fxModel;
   
    /// <summary>
    /// Angle edits are doubles. The matching Min and Max fields hold the model's range for the view
    /// to bind, and the label fields come from GetLabelWithUnit.
    /// </summary>
    private double angleSunrise;
   
    private double angleSunriseMin;
   
    private double angleSunriseMax;
   
    private string angleSunriseLabel;
   
    private double angleSunset;
   
    private double angleSunsetMin;
   
    private double angleSunsetMax;
   
    private string angleSunsetLabel;
   
    /// <summary>
    /// Offset edits are ints, so OnCheckData and OnSave compare them exactly rather than within a
    /// tolerance.
    /// </summary>
    private int offsetSunrise;
   
    private int offsetSunriseMin;
   
    private int offsetSunriseMax;
   
    private string offsetSunriseLabel;
   
    private int offsetSunset;
   
    private int offsetSunsetMin;
   
    private int offsetSunsetMax;
   
    private string offsetSunsetLabel;
   
    /// <summary>
    /// Editable copy of the model's TimerDisable content. It is saved through SaveInt rather than
    /// with the compass block.
    /// </summary>
    private int timerDisable;
   
    private LinkCommand cmdLink;
   
    /// <summary>
    /// Builds the help command once per view model, so bindings to CmdLink share the same instance,
    /// and that instance calls back into this object.
    /// </summary>
    public EditorViewModel(
    FENTATIA.Model.Core.Functions.FnBase fun,
    FunctionManagerBaseViewModel fvm = null,
    int type = 0,
    bool functionManagerMode = true) : base(
    fun,
    fvm,
    type,
    functionManagerMode,
    false)
    {
        this.CmdLink = new LinkCommand(this);
    }
   
   
    public FENTATIA.Model.Core.Functions.v2.FnAstronomicalClock FxModel
    {
        get
        {
            return this.fxModel;
        }
        // The setter uses object.Equals, so assigning the same model instance again raises no
        // change notification.
        set
        {
            if (object.Equals(this.fxModel, value))
            {
                return;
            }
            this.fxModel = value;
            this.OnPropertyChanged("FxModel");
        }
    }
   
   
    /// <summary>
    /// The "as" cast yields null for any other function type, and the method then stops before
    /// touching Compass. Labels are set only here, so they refresh only when OnLoad runs again, not
    /// on reload or reset.
    /// </summary>
    protected override void OnLoad()
    {
        this.FxModel = base.FxBase as FENTATIA.Model.Core.Functions.v2.FnAstronomicalClock;
        if (this.FxModel == null)
        {
            return;
        }
        this.AngleSunriseLabel = this.FxModel.Compass.AngleSunrise.GetLabelWithUnit();
        this.AngleSunsetLabel = this.FxModel.Compass.AngleSunset.GetLabelWithUnit();
        this.OffsetSunriseLabel = this.FxModel.Compass.OffsetSunrise.GetLabelWithUnit();
        this.OffsetSunsetLabel = this.FxModel.Compass.OffsetSunset.GetLabelWithUnit();
    }
   
   
    /// <summary>
    /// Copies current values into the edit properties. Min and Max are reread as well, so the bound
    /// ranges follow whatever the model now reports.
    /// </summary>
    protected override void OnReload()
    {
        if (this.FxModel == null)
        {
            return;
        }
        this.AngleSunrise = this.FxModel.Compass.AngleSunrise.CurrentValue;
        this.AngleSunriseMin = this.FxModel.Compass.AngleSunrise.Min;
        this.AngleSunriseMax = this.FxModel.Compass.AngleSunrise.Max;
        this.AngleSunset = this.FxModel.Compass.AngleSunset.CurrentValue;
        this.AngleSunsetMin = this.FxModel.Compass.AngleSunset.Min;
        this.AngleSunsetMax = this.FxModel.Compass.AngleSunset.Max;
        this.OffsetSunrise = this.FxModel.Compass.OffsetSunrise.CurrentValue;
        this.OffsetSunriseMin = this.FxModel.Compass.OffsetSunrise.Min;
        this.OffsetSunriseMax = this.FxModel.Compass.OffsetSunrise.Max;
        this.OffsetSunset = this.FxModel.Compass.OffsetSunset.CurrentValue;
        this.OffsetSunsetMin = this.FxModel.Compass.OffsetSunset.Min;
        this.OffsetSunsetMax = this.FxModel.Compass.OffsetSunset.Max;
        this.TimerDisable = this.FxModel.TimerDisable.Content.CurrentValue;
        // The log switch is pushed into Log instead of a local field; OnCheckData and OnSave later
        // read it back through Log.LogEnable.
        this.Log.SetEnable(this.FxModel.Printf.Content.CurrentValue);
    }
   
   
    /// <summary>
    /// Same pattern as OnReload but takes Default values. The ranges still come from Min and Max,
    /// so a default is edited within the same bounds as a current value.
    /// </summary>
    protected override void OnDefault()
    {
        if (this.FxModel == null)
        {
            return;
        }
        this.AngleSunrise = this.FxModel.Compass.AngleSunrise.Default;
        this.AngleSunriseMin = this.FxModel.Compass.AngleSunrise.Min;
        this.AngleSunriseMax = this.FxModel.Compass.AngleSunrise.Max;
        this.AngleSunset = this.FxModel.Compass.AngleSunset.Default;
        this.AngleSunsetMin = this.FxModel.Compass.AngleSunset.Min;
        this.AngleSunsetMax = this.FxModel.Compass.AngleSunset.Max;
        this.OffsetSunrise = this.FxModel.Compass.OffsetSunrise.Default;
        this.OffsetSunriseMin = this.FxModel.Compass.OffsetSunrise.Min;
        this.OffsetSunriseMax = this.FxModel.Compass.OffsetSunrise.Max;
        this.OffsetSunset = this.FxModel.Compass.OffsetSunset.Default;
        this.OffsetSunsetMin = this.FxModel.Compass.OffsetSunset.Min;
        this.OffsetSunsetMax = this.FxModel.Compass.OffsetSunset.Max;
        this.TimerDisable = this.FxModel.TimerDisable.Content.Default;
        this.Log.SetEnable(this.FxModel.Printf.Content.Default);
    }
   
   
    /// <summary>
    /// Reports unsaved edits. Returns false with no model, so nothing counts as changed before
    /// OnLoad has succeeded.
    /// </summary>
    protected override bool OnCheckData()
    {
        if (this.FxModel == null)
        {
            return false;
        }
        // The non-short-circuit | evaluates every comparison. Angles count as changed only beyond
        // 0.00001, so 45.000004 against 45.0 is unchanged while 45.00002 is changed. Offsets, the
        // timer and the log flag compare exactly. Unlike OnSave's compass test, this one also
        // covers TimerDisable and the log switch.
        return (0 | (Math.Abs(this.AngleSunrise - this.FxModel.Compass.AngleSunrise.CurrentValue) > 0.00001 ? 1 : 0) | (Math.Abs(this.AngleSunset - this.FxModel.Compass.AngleSunset.CurrentValue) > 0.00001 ? 1 : 0) | (this.OffsetSunrise != this.FxModel.Compass.OffsetSunrise.CurrentValue ? 1 : 0) | (this.OffsetSunset != this.FxModel.Compass.OffsetSunset.CurrentValue ? 1 : 0) | (this.TimerDisable != this.FxModel.TimerDisable.Content.CurrentValue ? 1 : 0) | (this.Log.LogEnable != this.FxModel.Printf.Content.CurrentValue ? 1 : 0)) != 0;
    }
   
   
    protected override void OnSave()
    {
        if (this.FxModel == null)
        {
            return;
        }
        // Only the four compass values decide this block, using the same tolerance as OnCheckData.
        // A change to just the timer or the log skips the compass write and the controller send.
        if ((0 | (Math.Abs(this.AngleSunrise - this.FxModel.Compass.AngleSunrise.CurrentValue) > 0.00001 ? 1 : 0) | (Math.Abs(this.AngleSunset - this.FxModel.Compass.AngleSunset.CurrentValue) > 0.00001 ? 1 : 0) | (this.OffsetSunrise != this.FxModel.Compass.OffsetSunrise.CurrentValue ? 1 : 0) | (this.OffsetSunset != this.FxModel.Compass.OffsetSunset.CurrentValue ? 1 : 0)) != 0)
        {
            // All four values are written even if only one changed, so the compass is committed as
            // one unit that matches the single parameter id sent below.
            this.FxModel.Compass.AngleSunrise.Value = this.AngleSunrise;
            this.FxModel.Compass.AngleSunset.Value = this.AngleSunset;
            this.FxModel.Compass.OffsetSunrise.Value = this.OffsetSunrise;
            this.FxModel.Compass.OffsetSunset.Value = this.OffsetSunset;
            // Parameter data goes to the controller only in live mode. Offline, the new values
            // stay in the model alone.
            if (base.IsLive)
            {
                EditorVm.OptManager.SendParameterDataToController(this.FxModel.Compass.ParameterId.Value);
            }
        }
        // Runs whether or not the compass block ran; any change check for these two values is left
        // to SaveInt.
        this.SaveInt(this.FxModel.TimerDisable, this.TimerDisable);
        this.SaveInt(this.FxModel.Printf, base.Log.LogEnable);
    }

    /// <summary>
    /// Handles commands from CmdLink. Only "Help" does anything, opening the astronomical-clock
    /// intro page. Any other string, or null, is ignored.
    /// </summary>
    public void LinkCommand(string parameter)
    {
        if (parameter == "Help")
        {
            WebHelpLink link = new WebHelpLink(Links.Functions.AstronomicalClock.Intro);
            link?.OpenLink();
        }
    }

    /// <summary>
    /// The property setters skip notification when the value is unchanged. For doubles this is
    /// exact equality, which is stricter than the 0.00001 tolerance OnCheckData uses to decide
    /// whether a save is needed.
    /// </summary>
    public double AngleSunrise
    {
        get
        {
            return this.angleSunrise;
        }
        set
        {
            if (this.angleSunrise == value)
            {
                return;
            }
            this.angleSunrise = value;
            base.OnPropertyChanged("AngleSunrise");
        }
    }

    public double AngleSunriseMin
    {
        get
        {
            return this.angleSunriseMin;
        }
        set
        {
            if (this.angleSunriseMin == value)
            {
                return;
            }
            this.angleSunriseMin = value;
            base.OnPropertyChanged("AngleSunriseMin");
        }
    }

    public double AngleSunriseMax
    {
        get
        {
            return this.angleSunriseMax;
        }
        set
        {
            if (this.angleSunriseMax == value)
            {
                return;
            }
            this.angleSunriseMax = value;
            base.OnPropertyChanged("AngleSunriseMax");
        }
    }

    /// <summary>
    /// Label setters compare ordinally, so a label differing only in case or culture-equivalent
    /// characters still counts as new and raises PropertyChanged.
    /// </summary>
    public string AngleSunriseLabel
    {
        get
        {
            return this.angleSunriseLabel;
        }
        set
        {
            if (string.Equals(this.angleSunriseLabel, value, StringComparison.Ordinal))
            {
                return;
            }
            this.angleSunriseLabel = value;
            base.OnPropertyChanged("AngleSunriseLabel");
        }
    }

    public double AngleSunset
    {
        get
        {
            return this.angleSunset;
        }
        set
        {
            if (this.angleSunset == value)
            {
                return;
            }
            this.angleSunset = value;
            base.OnPropertyChanged("AngleSunset");
        }
    }

    public double AngleSunsetMin
    {
        get
        {
            return this.angleSunsetMin;
        }
        set
        {
            if (this.angleSunsetMin == value)
            {
                return;
            }
            this.angleSunsetMin = value;
            base.OnPropertyChanged("AngleSunsetMin");
        }
    }

    public double AngleSunsetMax
    {
        get
        {
            return this.angleSunsetMax;
        }
        set
        {
            if (this.angleSunsetMax == value)
            {
                return;
            }
            this.angleSunsetMax = value;
            base.OnPropertyChanged("AngleSunsetMax");
        }
    }

    public string AngleSunsetLabel
    {
        get
        {
            return this.angleSunsetLabel;
        }
        set
        {
            if (string.Equals(this.angleSunsetLabel, value, StringComparison.Ordinal))
            {
                return;
            }
            this.angleSunsetLabel = value;
            base.OnPropertyChanged("AngleSunsetLabel");
        }
    }

    /// <summary>
    /// Offset setters work like the angle setters. The Min and Max properties are filled from the
    /// model and are not clamped against OnCheckData or OnSave here.
    /// </summary>
    public int OffsetSunrise
    {
        get
        {
            return this.offsetSunrise;
        }
        set
        {
            if (this.offsetSunrise == value)
            {
                return;
            }
            this.offsetSunrise = value;
            base.OnPropertyChanged("OffsetSunrise");
        }
    }

    public int OffsetSunriseMin
    {
        get
        {
            return this.offsetSunriseMin;
        }
        set
        {
            if (this.offsetSunriseMin == value)
            {
                return;
            }
            this.offsetSunriseMin = value;
            base.OnPropertyChanged("OffsetSunriseMin");
        }
    }

    public int OffsetSunriseMax
    {
        get
        {
            return this.offsetSunriseMax;
        }
        set
        {
            if (this.offsetSunriseMax == value)
            {
                return;
            }
            this.offsetSunriseMax = value;
            base.OnPropertyChanged("OffsetSunriseMax");
        }
    }

    public string OffsetSunriseLabel
    {
        get
        {
            return this.offsetSunriseLabel;
        }
        set
        {
            if (string.Equals(this.offsetSunriseLabel, value, StringComparison.Ordinal))
            {
                return;
            }
            this.offsetSunriseLabel = value;
            base.OnPropertyChanged("OffsetSunriseLabel");
        }
    }

    public int OffsetSunset
    {
        get
        {
            return this.offsetSunset;
        }
        set
        {
            if (this.offsetSunset == value)
            {
                return;
            }
            this.offsetSunset = value;
            base.OnPropertyChanged("OffsetSunset");
        }
    }

    public int OffsetSunsetMin
    {
        get
        {
            return this.offsetSunsetMin;
        }
        set
        {
            if (this.offsetSunsetMin == value)
            {
                return;
            }
            this.offsetSunsetMin = value;
            base.OnPropertyChanged("OffsetSunsetMin");
        }
    }

    public int OffsetSunsetMax
    {
        get
        {
            return this.offsetSunsetMax;
        }
        set
        {
            if (this.offsetSunsetMax == value)
            {
                return;
            }
            this.offsetSunsetMax = value;
            base.OnPropertyChanged("OffsetSunsetMax");
        }
    }

    public string OffsetSunsetLabel
    {
        get
        {
            return this.offsetSunsetLabel;
        }
        set
        {
            if (string.Equals(this.offsetSunsetLabel, value, StringComparison.Ordinal))
            {
                return;
            }
            this.offsetSunsetLabel = value;
            base.OnPropertyChanged("OffsetSunsetLabel");
        }
    }

    /// <summary>
    /// Holds the TimerDisable edit between OnReload or OnDefault and OnSave.
    /// </summary>
    public int TimerDisable
    {
        get
        {
            return this.timerDisable;
        }
        set
        {
            if (this.timerDisable == value)
            {
                return;
            }
            this.timerDisable = value;
            base.OnPropertyChanged("TimerDisable");
        }
    }

    /// <summary>
    /// Exposed for binding. The constructor assigns it and nothing else in this class replaces it.
    /// </summary>
    public LinkCommand CmdLink
    {
        get
        {
            return this.cmdLink;
        }
        set
        {
            if (object.Equals(this.cmdLink, value))
            {
                return;
            }
            this.cmdLink = value;
            base.OnPropertyChanged("CmdLink");
        }
    }
}

/// <summary>
/// ICommand adapter that forwards the command parameter to EditorViewModel.LinkCommand. CanExecute
/// returns true for any parameter, so the bound control stays enabled.
/// </summary>
public class LinkCommand : ICommand
{
    private readonly EditorViewModel _vm;

    public event EventHandler? CanExecuteChanged;
    public LinkCommand(EditorViewModel vm)
    {
        this._vm = vm;
    }

    public bool CanExecute(object? parameter) => true;

    public void Execute(object? parameter)
    {
        // The parameter must be a string or null. Null passes through the cast and matches nothing
        // in LinkCommand, while any other type makes the cast throw InvalidCastException.
        this._vm.LinkCommand((string)parameter);
    }
}
