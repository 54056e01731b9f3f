/*
 * Edits the per-signal options of one element in a global panel. It binds a stored signal property
 * record (_optSig) to WPF-bindable properties, and shows or hides editors according to that
 * record's type flags. BasePropertyLoad finds the record and builds the tag, label-unit, state and
 * log sub-editors. Undo and Default then copy stored or default values into the view-model
 * properties, and Save writes them back. Changing WorkMode or running the init-all command instead
 * rewrites the record at once from the element's object type data and refreshes the panel.
 * Resolution and the type flags drive BasePropertyUpdateVisibility, which rounds the limits, picks
 * the text shown and sets the Visibility properties.
 */
namespace FENTATIA.UI.PanelEditors.Global;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Common;
using static FENTATIA.Common.WhenInvalidAction;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using static FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;
using FENTATIA.UI.Controls.LogComponents.LabelUnitEditor;
using FENTATIA.UI.Controls.LogComponents.StateEditor;
using FENTATIA.UI.Controls.LogComponents.TagSelector;
using FENTATIA.UI.Controls.Generic.CounterReset;
using FENTATIA.UI.Controls.Generic.WhenInvalid;
using FENTATIA.UI.PanelEditors.Global.Signal;
using FENTATIA.UI.PanelEditors.Global.Signal.LogSettings;

/// <summary>
/// Edits stay in the view-model fields until BasePropertySave. The exceptions are WorkMode changes,
/// the init-all command and the log settings reset in BasePropertyDefault, which write to the
/// record or element directly.
/// </summary>
public class GlobalPanelBaseSignalViewModel : GlobalPanelBaseViewModel
{
    /// <summary>
    /// Created in BasePropertyLoad, and only when Option is a SignalOptionBase.
    /// </summary>
    private LogSettingsViewModel log;
    private IDictionary<int, string> multistate;
    private Visibility multistateVisibility;
    private bool workModeIsEnable;
    private int _workMode;
    /// <summary>
    /// The stored TypeFlag value as an int. OnCopyBaseFrom compares it to decide whether another
    /// panel's values may be copied.
    /// </summary>
    private int sigType;
    private IDictionary<int, string> resolutionList;
    private string resolutionStr;
    private int _resolution;
    private WhenInvalidViewModel whenInv;
    private CounterResetViewModel counterReset;
    /// <summary>
    /// _ValidMin and validMinStr form a pair. The ValidMin setter rewrites the text, but the text
    /// can also be set alone in another format, as BasePropertyUpdateVisibility does.
    /// </summary>
    private double _ValidMin;
    private string validMinStr;
    private double _ValidMax;
    private string validMaxStr;
    private double _DefaultValue;
    private string defaultValueStr;
    private double offset;
    private double increment;
    /// <summary>
    /// The two limits are set to a fixed range of about plus or minus 1e15 on every Undo, and are
    /// otherwise only copied between panels.
    /// </summary>
    private double validHighLimit;
    private double validLowLimit;
    private bool measureUnitLabelMode;
    private bool digitalMode;
    private bool stateMode;
    /// <summary>
    /// All visibility fields start collapsed and stay so until BasePropertyUpdateVisibility runs
    /// with a loaded signal record.
    /// </summary>
    private Visibility resolutionStrVisibility = Visibility.Collapsed;
    private Visibility resolutionVisibility = Visibility.Collapsed;
    /// <summary>
    /// Placeholder text until BasePropertyUpdateVisibility replaces it with the localized
    /// Resolution or ScalingFactor text.
    /// </summary>
    private string resolutionLabel = "Resolution";
    private Visibility visibilityMin = Visibility.Collapsed;
    private Visibility visibilityMinLabel = Visibility.Collapsed;
    private Visibility visibilityMax = Visibility.Collapsed;
    private Visibility visibilityMaxLabel = Visibility.Collapsed;
    private Visibility visibilityOffset = Visibility.Collapsed;
    private Visibility visibilityDefault = Visibility.Collapsed;
    private Visibility visibilityDefaultLabel = Visibility.Collapsed;
    private Visibility visibilityInvalid = Visibility.Collapsed;
    private Visibility visibilityCounter = Visibility.Collapsed;

    /// <summary>
    /// ResolutionList supplies the int-keyed choices for the resolution selector. WhenInv and
    /// CounterReset are created here because Undo, Default and Save use them directly.
    /// </summary>
    public GlobalPanelBaseSignalViewModel()
    {
        this.ResolutionList = FENTATIA.Common.Resolution.GetMapResolution();
        this.WhenInv        = new WhenInvalidViewModel();
        this.CounterReset   = new CounterResetViewModel();
    }

    public LogSettingsViewModel Log
    {
        get => this.log;
        set
        {
            if (Equals(this.log, value)) return;
			
			this.log = value;
			OnPropertyChanged(nameof(this.Log));
        }
    }

	/// <summary>
	/// Builds the sub-editors for the current element. The label-unit and state editors are created
	/// only when a signal record is found, and the state editor only for state-like signals.
	/// </summary>
	protected override void BasePropertyLoad()
    {
        if (this.Option is SignalOptionBase)
        {
            this.Log = new LogSettingsViewModel(this.Element as ISignal, this);

            // May return null. Undo, Default, Save, UpdateWorkMode and the visibility override all
            // test _optSig and return without work when it is null.
            this._optSig = OptionManager.Instance.GetSignalPropertyByOwnerId(this.Option.Identifier.OwnerId);
            this.TagSelector = new TagSelectorContent(this.Element as ISignal, this._optSig, this);

            // A name still at its default is rebuilt from the element's object type; otherwise the
            // stored default name is shown.
            if (this.Element.PropName.IsDefault.Value)
            {
                this.DefaultName = ObjectTypeManager.Instance.GetDefaultNameFromElement(this.Element);
            }
            else
            {
                this.DefaultName = this.Element.PropName.DefName.Value;
            }

            if (this._optSig != null)
            {
                this.LabelUnitEditor = new LabelUnitEditorContent(this.Element as ISignal, this._optSig, this);

                // Signals flagged UseScalingFactorLogSetting hide the label-unit editor.
                // BasePropertyUpdateVisibility applies the same rule again later.
                this.LabelUnitEditorVisibility =
                    this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UseScalingFactorLogSetting)
                        ? Visibility.Collapsed
                        : Visibility.Visible;

                // Only signals flagged as multi-state, state, digital, bitmap or digital alarm get
                // a state editor. For the others StateEditor stays unset, and the Reload and Copy
                // calls on it use null checks.
                if (this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.MoreThanOneStateReference)
                    || this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.State)
                    || this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.Digital)
                    || this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.BitMap)
                    || this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.DigitalAlarm))
                {
                    this.StateEditor = new StateEditorContent(this.Element as ISignal, this._optSig, this);
                    this.StateEditorVisibility = System.Windows.Visibility.Visible;
                }
            }
        }

        // Runs for every option type, not only signal options.
        this.WorkModeIsEnable = OptionManager.Instance.GetWorkModeIsEnable(this.Element as ISignal, this._iFun);
    }

	/// <summary>
	/// Reloads the view-model properties from the stored values of the signal record. Setting
	/// WorkMode to the stored mode calls UpdateWorkMode, which returns at once because the value
	/// matches, so undo never rewrites the record from object type data.
	/// </summary>
	protected override void BasePropertyUndo()
	{
		if (this._optSig == null)
		{
			return;
		}

		this.SigType         = (int)this._optSig.TypeFlag.Value;
		this.WorkMode        = this._optSig.WorkMode.Value;
		this.LabelUnitEditor?.Reload();
		// Setting Resolution can already run UpdateVisibility here, while ValidMin and ValidMax
		// still hold their previous values; those limits are reloaded on the lines below.
		this.Resolution      = (int)this._optSig.Resolution.Value;
		this.WhenInv.WhenInvalid = (int)this._optSig.WhenInvalid.Value;
		this.ValidLowLimit   = -1e15;
		this.ValidHighLimit  = 9.99999999999999e14;
		this.ValidMin        = this._optSig.ValueMin.Value;
		this.ValidMax        = this._optSig.ValueMax.Value;
		this.DefaultValue    = this._optSig.ValueDefault.Value;
		this.Offset          = this._optSig.ValueOffset.Value;

		// UpCounter is tested first, so a record carrying both counter flags maps to 1. The
		// numbers are the CounterReset choices that BasePropertySave turns back into flags.
		if(this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UpCounter))
		{
			this.CounterReset.CounterReset = 1;
		}
		else if (this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.DownCounter))
		{
			this.CounterReset.CounterReset = 2;
		}
		else
		{
			this.CounterReset.CounterReset = 0;
		}

		this.Log.UpdateText();
    }

    /// <summary>
    /// Resets the view model to the record's default values rather than its stored ones. Unlike in
    /// Undo, setting WorkMode here can trigger UpdateWorkMode. When the default mode differs from
    /// the stored one, the record is rewritten from object type data at once, and the assignments
    /// that follow then put the defaults into the view model.
    /// </summary>
    protected override void BasePropertyDefault()
	{
		if (this._optSig == null)
		{
			return;
		}

		this.WorkMode        				= this._optSig.WorkMode.Default;
		this.LabelUnitEditor?.Default();
		this.Resolution      				= (int)this._optSig.Resolution.Default;
		this.WhenInv.WhenInvalid 			= (int)this._optSig.WhenInvalid.Default;
		this.ValidMin        				= this._optSig.ValueMin.Default;
		this.ValidMax        				= this._optSig.ValueMax.Default;
		this.DefaultValue    				= this._optSig.ValueDefault.Default;
		this.Offset          				= this._optSig.ValueOffset.Default;
		
		// The counter choice comes from the default type flags, not the current ones.
		if(this._optSig.TypeFlag.Default.HasFlag(SignalTypeEnum.UpCounter))
		{
			this.CounterReset.CounterReset = 1;
		}
		else if (this._optSig.TypeFlag.Default.HasFlag(SignalTypeEnum.DownCounter))
		{
			this.CounterReset.CounterReset = 2;
		}
		else
		{
			this.CounterReset.CounterReset = 0;
		}
		
		// The log settings are reset on the record itself, not through the view model, so they
		// change without Save. UpdateText then refreshes the log display.
		this._optSig.LogSetting.Value					= this._optSig.LogSetting.Default;
		this._optSig.LogAvgTime.Value					= this._optSig.LogAvgTime.Default;
		this._optSig.LogEventDelta.Value				= this._optSig.LogEventDelta.Default;
		this.Log.UpdateText();
	}

	/// <summary>
	/// Writes the edited view-model values back into the signal record. WorkMode is not written
	/// here because UpdateWorkMode stores it as soon as it changes.
	/// </summary>
	protected override void BasePropertySave()
    {
		if (this._optSig == null)
		{
			return;
		}

		this._optSig.Resolution.Value				= (FENTATIA.Common.Resolution.ResolutionEnum) this.Resolution;
		this._optSig.WhenInvalid.Value				= (WhenInvalidActions) this.WhenInv.WhenInvalid;

		this._optSig.ValueMin.Value					= this.ValidMin;
		this._optSig.ValueMax.Value					= this.ValidMax;
		this._optSig.ValueDefault.Value				= this.DefaultValue;
		this._optSig.ValueOffset.Value				= this.Offset;

		// Keeps the two counter flags exclusive: 1 leaves only UpCounter set, 2 only DownCounter,
		// and 0 or any other value clears both. For example, a flag value with DownCounter set and
		// choice 1 ends with UpCounter set and DownCounter cleared. All other flag bits are left
		// untouched.
		switch(this.CounterReset.CounterReset)
		{
			case 1:
				this._optSig.TypeFlag.Value &= ~SignalTypeEnum.DownCounter;
				this._optSig.TypeFlag.Value |= SignalTypeEnum.UpCounter;
				break;
			case 2:
				this._optSig.TypeFlag.Value |= SignalTypeEnum.DownCounter;
				this._optSig.TypeFlag.Value &= ~SignalTypeEnum.UpCounter;
				break;
			case 0:
			default:
				this._optSig.TypeFlag.Value &= ~SignalTypeEnum.DownCounter;
				this._optSig.TypeFlag.Value &= ~SignalTypeEnum.UpCounter;
				break;
		}
	}

	public IDictionary<int, string> Multistate
    {
        get => this.multistate;
        set
        {
            if (Equals(this.multistate, value)) return;
			
			this.multistate = value;
			OnPropertyChanged(nameof(this.Multistate));
        }
    }

    public Visibility MultistateVisibility
    {
        get => this.multistateVisibility;
        set
        {
            if (this.multistateVisibility == value) return;
			
			this.multistateVisibility = value;
			OnPropertyChanged(nameof(this.MultistateVisibility));
        }
    }

    public bool WorkModeIsEnable
    {
        get => this.workModeIsEnable;
        set
        {
            if (this.workModeIsEnable == value) return;
			
			this.workModeIsEnable = value;
			OnPropertyChanged(nameof(this.WorkModeIsEnable));
        }
    }

    /// <summary>
    /// A change is passed straight to UpdateWorkMode, which may rewrite the whole signal record.
    /// </summary>
    public int WorkMode
    {
        get => this._workMode;
        set
        {
            if (this._workMode != value)
            {
				this._workMode = value;
				OnPropertyChanged(nameof(this.WorkMode));
				this.UpdateWorkMode(this.WorkMode);
            }
        }
    }

	/// <summary>
	/// Switches the signal to another work mode of its object type. It returns early when there is
	/// no record, or when the record already holds this mode, which is what keeps Undo from
	/// reapplying the mode. Otherwise it fetches the mode's signal info and, if found, copies each
	/// listed property of that mode into the record at once. It then mirrors the values into the
	/// view model, rebuilds the default name and refreshes the sub-editors.
	/// </summary>
	public void UpdateWorkMode(int val)
	{
		if (this._optSig == null)
		{
            return;
		}

		if (this._optSig.WorkMode.Value == val)
		{
			return;
		}

		// A null result leaves the record and the view model as they were.
		ObjectSignalInfo objSigI = ObjectTypeManager.Instance.GetObjectSignalInfoFromWorkMode(this.Element as ISignal, val);

		if(objSigI != null)
		{
			this._optSig.WorkMode.Value				= val;

			this._optSig.Identity.Value				= objSigI.sigProp.Identity;						
			this._optSig.Modality.Value         	= objSigI.sigProp.Modality;
			this._optSig.Icon.Value             	= objSigI.sigProp.Icon;
			this._optSig.VarName.Value				= objSigI.sigProp.SignalVarName;
			this._optSig.VarType.Value				= objSigI.sigProp.SignalVarType;
			this._optSig.VarIndex.Value				= objSigI.sigProp.SignalVarIndex;

			// TypeFlag is written before the view-model properties below, because the Resolution
			// setter and UpdateVisibility read the flags.
			this._optSig.TypeFlag.Value				= objSigI.sigProp.TypeFlag;
			this._optSig.LabelUnit.Value			= objSigI.sigProp.LabelUnit;
			this._optSig.Resolution.Value			= objSigI.sigProp.Resolution;
			this._optSig.ValueMin.Value				= objSigI.sigProp.ValueMin;
			this._optSig.ValueMax.Value				= objSigI.sigProp.ValueMax;
			this._optSig.WhenInvalid.Value			= objSigI.sigProp.WhenInvalid;
			this._optSig.ValueDefault.Value			= objSigI.sigProp.ValueDefault;
			this._optSig.ValueOffset.Value			= objSigI.sigProp.ValueOffset;
			this._optSig.ValueCheck.Value			= objSigI.sigProp.ValueCheck;

			this.SigType 							= (int)this._optSig.TypeFlag.Value;
			this.Resolution      					= (int)this._optSig.Resolution.Value;
			this.WhenInv.WhenInvalid 				= (int)this._optSig.WhenInvalid.Value;
			this.ValidMin        					= this._optSig.ValueMin.Value;
			this.ValidMax        					= this._optSig.ValueMax.Value;
			this.DefaultValue    					= this._optSig.ValueDefault.Value;
			this.Offset          					= this._optSig.ValueOffset.Value;
			// When SigClass is 20, the stored default name is appended in parentheses, so a type
			// name A and a stored name B become "A (B)".
			this.DefaultName						= ObjectTypeManager.Instance.GetDefaultNameFromElement(this.Element);

			if(this._optSig.SigClass.Value == 20)
			{
				this.DefaultName						+= " (" + this.Element.PropName.DefName.Value + ")";
			}
			
			// UpdateVisibility is called explicitly because the Resolution setter only runs it
			// when the resolution actually changed.
			this.Element.UpdateDefaultName(this.DefaultName, true);
			this.UpdateVisibility();

            this.TagSelector?.Reload();
            this.StateEditor?.Reload();
			this.LabelUnitEditor?.Reload();
            this.Log.UpdateText();
			this.IssueEvent();
		}
	}

    public int SigType
    {
        get => this.sigType;
        set
        {
            if (this.sigType == value) return;
			
			this.sigType = value;
			OnPropertyChanged(nameof(this.SigType));
        }
    }

    public IDictionary<int, string> ResolutionList
    {
        get => this.resolutionList;
        set
        {
            if (Equals(this.resolutionList, value)) return;
			
			this.resolutionList = value;
			OnPropertyChanged(nameof(this.ResolutionList));
        }
    }

    public string ResolutionStr
    {
        get => this.resolutionStr;
        set
        {
            if (string.Equals(this.resolutionStr, value, StringComparison.Ordinal)) return;
			
			this.resolutionStr = value;
			OnPropertyChanged(nameof(this.ResolutionStr));
        }
    }

    public Visibility ResolutionStrVisibility
    {
        get => this.resolutionStrVisibility;
        set
        {
            if (this.resolutionStrVisibility == value) return;
			
			this.resolutionStrVisibility = value;
			OnPropertyChanged(nameof(this.ResolutionStrVisibility));
        }
    }

    public Visibility ResolutionVisibility
    {
        get => this.resolutionVisibility;
        set
        {
            if (this.resolutionVisibility == value) return;
			
			this.resolutionVisibility = value;
			OnPropertyChanged(nameof(this.ResolutionVisibility));
        }
    }

    public string ResolutionLabel
    {
        get => this.resolutionLabel;
        set
        {
            if (string.Equals(this.resolutionLabel, value, StringComparison.Ordinal)) return;
			
			this.resolutionLabel = value;
			OnPropertyChanged(nameof(this.ResolutionLabel));
        }
    }

    /// <summary>
    /// Each change reruns UpdateVisibility so the panel follows the new resolution.
    /// </summary>
    public int Resolution
    {
        get => this._resolution;
        set
        {
            if (this._resolution != value)
            {
				this._resolution = value;
				OnPropertyChanged(nameof(this.Resolution));

				this.UpdateVisibility();
            }
        }
    }

    public WhenInvalidViewModel WhenInv
    {
        get => this.whenInv;
        set
        {
            if (Equals(this.whenInv, value)) return;
			
			this.whenInv = value;
			OnPropertyChanged(nameof(this.WhenInv));
        }
    }

    public CounterResetViewModel CounterReset
    {
        get => this.counterReset;
        set
        {
            if (Equals(this.counterReset, value)) return;
			
			this.counterReset = value;
			OnPropertyChanged(nameof(this.CounterReset));
        }
    }

    /// <summary>
    /// The text is regenerated in the current culture's default format on each change. Assigning an
    /// unchanged number leaves ValidMinStr as it is, even if it was set in another format.
    /// </summary>
    public double ValidMin
    {
        get => this._ValidMin;
        set
        {
			if (this._ValidMin != value)
			{
				this._ValidMin = value;
				OnPropertyChanged(nameof(this.ValidMin));
				this.ValidMinStr = this._ValidMin.ToString();
			}
		}
    }

    public string ValidMinStr
    {
        get => this.validMinStr;
        set
        {
			if (string.Equals(this.validMinStr, value, StringComparison.Ordinal)) return;
			
			this.validMinStr = value;
			OnPropertyChanged(nameof(this.ValidMinStr));
        }
    }

    /// <summary>
    /// Same pairing as ValidMin: a change rewrites ValidMaxStr in culture-default format.
    /// </summary>
    public double ValidMax
    {
        get => this._ValidMax;
        set
        {
			if (this._ValidMax != value)
			{
				this._ValidMax = value;
				OnPropertyChanged(nameof(this.ValidMax));
				this.ValidMaxStr = this._ValidMax.ToString();
			}
		}
    }

    public string ValidMaxStr
    {
        get => this.validMaxStr;
        set
        {
			if (string.Equals(this.validMaxStr, value, StringComparison.Ordinal)) return;
			
			this.validMaxStr = value;
			OnPropertyChanged(nameof(this.ValidMaxStr));
        }
    }

    /// <summary>
    /// DefaultValueStr follows each change in current-culture format. Unlike the limits,
    /// BasePropertyUpdateVisibility does not round the default value.
    /// </summary>
    public double DefaultValue
    {
        get => this._DefaultValue;
        set
        {
			if (this._DefaultValue != value)
			{
				this._DefaultValue = value;
				OnPropertyChanged(nameof(this.DefaultValue));

				this.DefaultValueStr = this.DefaultValue.ToString();
			}
		}
    }

	public string DefaultValueStr
    {
        get => this.defaultValueStr;
        set
        {
			if (string.Equals(this.defaultValueStr, value, StringComparison.Ordinal)) return;
			
			this.defaultValueStr = value;
			OnPropertyChanged(nameof(this.DefaultValueStr));
        }
    }

    public double Offset
    {
        get => this.offset;
        set
        {
            if (this.offset == value) return;
			
			this.offset = value;
			OnPropertyChanged(nameof(this.Offset));
        }
    }

    /// <summary>
    /// Step size set from the resolution in BasePropertyUpdateVisibility, for example 0.01 for Dp2.
    /// </summary>
    public double Increment
    {
        get => this.increment;
        set
        {
            if (this.increment == value) return;
			
			this.increment = value;
			OnPropertyChanged(nameof(this.Increment));
        }
    }

    public double ValidHighLimit
    {
        get => this.validHighLimit;
        set
        {
            if (this.validHighLimit == value) return;
			
			this.validHighLimit = value;
			OnPropertyChanged(nameof(this.ValidHighLimit));
        }
    }

    public double ValidLowLimit
    {
        get => this.validLowLimit;
        set
        {
            if (this.validLowLimit == value) return;
			
			this.validLowLimit = value;
			OnPropertyChanged(nameof(this.ValidLowLimit));
        }
    }

    public bool MeasureUnitLabelMode
    {
        get => this.measureUnitLabelMode;
        set
        {
            if (this.measureUnitLabelMode == value) return;
			
			this.measureUnitLabelMode = value;
			OnPropertyChanged(nameof(this.MeasureUnitLabelMode));
        }
    }

    public bool DigitalMode
    {
        get => this.digitalMode;
        set
        {
            if (this.digitalMode == value) return;
			
			this.digitalMode = value;
			OnPropertyChanged(nameof(this.DigitalMode));
        }
    }

    public bool StateMode
    {
        get => this.stateMode;
        set
        {
            if (this.stateMode == value) return;
			
			this.stateMode = value;
			OnPropertyChanged(nameof(this.StateMode));
        }
    }

    public Visibility VisibilityMin
    {
        get => this.visibilityMin;
        set
        {
            if (this.visibilityMin == value) return;
			
			this.visibilityMin = value;
			OnPropertyChanged(nameof(this.VisibilityMin));
        }
    }

    public Visibility VisibilityMinLabel
    {
        get => this.visibilityMinLabel;
        set
        {
            if (this.visibilityMinLabel == value) return;
			
			this.visibilityMinLabel = value;
			OnPropertyChanged(nameof(this.VisibilityMinLabel));
        }
    }

    public Visibility VisibilityMax
    {
        get => this.visibilityMax;
        set
        {
            if (this.visibilityMax == value) return;
			
			this.visibilityMax = value;
			OnPropertyChanged(nameof(this.VisibilityMax));
        }
    }

    public Visibility VisibilityMaxLabel
    {
        get => this.visibilityMaxLabel;
        set
        {
            if (this.visibilityMaxLabel == value) return;
			
			this.visibilityMaxLabel = value;
			OnPropertyChanged(nameof(this.VisibilityMaxLabel));
        }
    }

    public Visibility VisibilityOffset
    {
        get => this.visibilityOffset;
        set
        {
            if (this.visibilityOffset == value) return;
			
			this.visibilityOffset = value;
			OnPropertyChanged(nameof(this.VisibilityOffset));
        }
    }

    public Visibility VisibilityDefault
    {
        get => this.visibilityDefault;
        set
        {
            if (this.visibilityDefault == value) return;
			
			this.visibilityDefault = value;
			OnPropertyChanged(nameof(this.VisibilityDefault));
        }
    }

    public Visibility VisibilityDefaultLabel
    {
        get => this.visibilityDefaultLabel;
        set
        {
            if (this.visibilityDefaultLabel == value) return;
			
			this.visibilityDefaultLabel = value;
			OnPropertyChanged(nameof(this.VisibilityDefaultLabel));
        }
    }

    public Visibility VisibilityInvalid
    {
        get => this.visibilityInvalid;
        set
        {
            if (this.visibilityInvalid == value) return;
			
			this.visibilityInvalid = value;
			OnPropertyChanged(nameof(this.VisibilityInvalid));
        }
    }

    public Visibility VisibilityCounter
    {
        get => this.visibilityCounter;
        set
        {
            if (this.visibilityCounter == value) return;
			
			this.visibilityCounter = value;
			OnPropertyChanged(nameof(this.VisibilityCounter));
        }
    }

	/// <summary>
	/// Recomputes rounding, text, modes and visibility from Resolution and the record's current
	/// TypeFlag, and returns at once when no record is loaded. Min, max and default each follow the
	/// same pattern. A Locked...ViewSelect flag hides both the editor and its label. Otherwise an
	/// Unlocked flag shows the label in place of the editor.
	/// </summary>
	protected override void BasePropertyUpdateVisibility()
	{
		if (this._optSig == null)
		{
			return;
		}

		// The numbers are rounded first, and the text is set after. Setting ValidMin or ValidMax
		// already writes culture-formatted text, so the invariant "N" text must come last to win.
		// For example, with resolution Dp1, 2.56 becomes 2.6 and shows "2.6", and 1234.5 shows
		// "1,234.5" because N adds group separators.
		switch ((FENTATIA.Common.Resolution.ResolutionEnum) this.Resolution)
		{
			case FENTATIA.Common.Resolution.ResolutionEnum.Dp1:
				this.Increment = 0.1;
				this.ValidMin = Math.Round(this.ValidMin, 1);
				this.ValidMax = Math.Round(this.ValidMax, 1);
				this.ValidMinStr = this.ValidMin.ToString("N1", CultureInfo.InvariantCulture);
				this.ValidMaxStr = this.ValidMax.ToString("N1", CultureInfo.InvariantCulture);
				break;
			case FENTATIA.Common.Resolution.ResolutionEnum.Dp2:
				this.Increment = 0.01;
				this.ValidMin = Math.Round(this.ValidMin, 2);
				this.ValidMax = Math.Round(this.ValidMax, 2);
				this.ValidMinStr = this.ValidMin.ToString("N2", CultureInfo.InvariantCulture);
				this.ValidMaxStr = this.ValidMax.ToString("N2", CultureInfo.InvariantCulture);
				break;
			case FENTATIA.Common.Resolution.ResolutionEnum.Dp3:
				this.Increment = 0.001;
				this.ValidMin = Math.Round(this.ValidMin, 3);
				this.ValidMax = Math.Round(this.ValidMax, 3);
				this.ValidMinStr = this.ValidMin.ToString("N3", CultureInfo.InvariantCulture);
				this.ValidMaxStr = this.ValidMax.ToString("N3", CultureInfo.InvariantCulture);
				break;
			// Dp0 and any unlisted value share this branch, so an unknown resolution rounds to
			// whole numbers with step 1. For example, -2.5 becomes -2 under Math.Round's default
			// round-to-even rule.
			case FENTATIA.Common.Resolution.ResolutionEnum.Dp0:
			default:
				this.Increment = 1.0;
				this.ValidMin = Math.Round(this.ValidMin);
				this.ValidMax = Math.Round(this.ValidMax);
				this.ValidMinStr = this.ValidMin.ToString("N0", CultureInfo.InvariantCulture);
				this.ValidMaxStr = this.ValidMax.ToString("N0", CultureInfo.InvariantCulture);
				break;
		}

		// The digital flag is passed on to WhenInv as well, so the when-invalid editor follows the
		// same mode.
		this.DigitalMode = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.Digital)
		                   || this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.BitMap);

		this.WhenInv.DigitalMode = this.DigitalMode;

		this.LabelUnitEditorVisibility = _optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UseScalingFactorLogSetting)
			? Visibility.Collapsed
			: Visibility.Visible;

		this.LabelUnitEditor?.Reload();

		this.MeasureUnitLabelMode = _optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.LabelUnitIsLockedForMeasure);

		//Resolution visibility
		if (this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.LockedResolutionZero))
		{
			this.ResolutionVisibility    = Visibility.Collapsed;
			this.ResolutionStrVisibility = Visibility.Collapsed;
		}
		else
		{
			this.ResolutionVisibility =  this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.ResolutionIsString)
					? Visibility.Collapsed
					: Visibility.Visible;
			this.ResolutionStrVisibility = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.ResolutionIsString)
				? Visibility.Visible
				: Visibility.Collapsed;
		}

		// Reset to the Resolution text first, so a record that loses CounterIndex switches back
		// from the ScalingFactor label.
		this.ResolutionLabel  = Keys.Signal.Properties.Resolution.ToString();

		if (this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.CounterIndex))
		{
			this.ResolutionLabel = Keys.Signal.Properties.ScalingFactor.ToString();
		}

		//ValidMin visibility
		if (this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.LockedValueMinViewSelect))
		{
			this.VisibilityMin = Visibility.Collapsed;
			this.VisibilityMinLabel = Visibility.Collapsed;
		}
		else
		{
			this.VisibilityMin = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UnlockedMin) ? Visibility.Collapsed : Visibility.Visible;
			this.VisibilityMinLabel = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UnlockedMin) ? Visibility.Visible : Visibility.Collapsed;
		}

		//ValidMax visibility
		if (this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.LockedValueMaxViewSelect))
		{
			this.VisibilityMax = Visibility.Collapsed;
			this.VisibilityMaxLabel = Visibility.Collapsed;
		}
		else
        {
			this.VisibilityMax = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UnlockedMax) ? Visibility.Collapsed : Visibility.Visible;
			this.VisibilityMaxLabel = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UnlockedMax) ? Visibility.Visible : Visibility.Collapsed;
        }

		//Default Value visibility
		if (this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.LockedValueDefaultViewSelect))
		{
			this.VisibilityDefault = Visibility.Collapsed;
			this.VisibilityDefaultLabel = Visibility.Collapsed;
		}
		else
		{
			this.VisibilityDefault = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UnlockedDefault) ? Visibility.Collapsed : Visibility.Visible;
			this.VisibilityDefaultLabel = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.UnlockedDefault) ? Visibility.Visible : Visibility.Collapsed;
		}

		//Offset visibility
		this.VisibilityOffset = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.OffsetLocked) ? Visibility.Collapsed : Visibility.Visible;

		//When Invalid visibility
		this.VisibilityInvalid = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.WhenInvalidIsDisabled) ? Visibility.Collapsed : Visibility.Visible;

		// Digital and bitmap signals keep WhenInvalid at 6 or above: a value of 2 becomes 6, while
		// 7 is left as is.
		if (this.DigitalMode && this.WhenInv.WhenInvalid < 6)
		{
			this.WhenInv.WhenInvalid = 6;
		}

		//State mode
		this.StateMode     = this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.MoreThanOneStateReference) 
		                     || this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.State);

		if (this.StateMode)
		{
			this.ValidMinStr = this.ValidMin.ToString();
			this.ValidMaxStr = this.ValidMax.ToString();
			this.DefaultValueStr = this.DefaultValue.ToString();
		}

		// Visible only when both the workspace switch CmdFeature0123 and the CounterIndex flag are
		// set.
		this.VisibilityCounter = GlobalPanelBaseViewModel.WorkSpace.CmdFeature0123
								 && this._optSig.TypeFlag.Value.HasFlag(SignalTypeEnum.CounterIndex) // 0x10
						? Visibility.Visible
						: Visibility.Collapsed;
	}

	/// <summary>
	/// Assigns min before max, the reverse of the parameter order. Each setter refreshes its own
	/// text; nothing is rounded or written to the record here.
	/// </summary>
	public void SignalPropertyChangeMaxMin(double max, double min)
    {
		this.ValidMin = min;
		this.ValidMax = max;
    }

    /// <summary>
    /// Resets the signal to the first mode listed for its object type once the user confirms.
    /// Cancel yields null and No yields false, and both leave everything unchanged; only Yes
    /// continues. The record and the element's state and bit labels are overwritten at once. Undo
    /// is then called so it works from the new stored values, and the name is reset and marked as
    /// default.
    /// </summary>
    protected override void OnPanelCmdInitAll()
    {
		if (this._optSig == null)
		{
			return;
		}

		// Each of the three lookups can fail, and each failure returns before the dialog is shown.
		ObjectTypeInfo objectTypeInfo = ObjectTypeManager.Instance.GetObjectTypeInfo((int)this.Element.ObjectType);

		if (objectTypeInfo == null)
		{
			return;
		}

		var objectSignalInfo = objectTypeInfo.ObjecModes.FirstOrDefault();

		if (objectSignalInfo == null)
		{
			return;
		}

		bool? decision = FENTATIA.Model.WorkSpace.WorkSpace.DialogHelper.ShowDialogWarning(Keys.Application.Message.Warning.SignalInitAll, DialogChoices.YesNoCancel);

		if (!decision.HasValue)
		{
			return;
		}

		if (!decision.Value)
		{
			return;
		}

        this.Element.PropName.StateLabel.AddStateMap(objectSignalInfo.sigProp.StateLabels, 0);
        this.Element.PropName.BitLabel.AddBitMap(objectSignalInfo.sigProp.BitLabels);
        this._optSig.WorkMode.Value             = objectSignalInfo.sigProp.WorkMode;
        this._optSig.Identity.Value             = objectSignalInfo.sigProp.Identity;
        this._optSig.Modality.Value             = objectSignalInfo.sigProp.Modality;
        this._optSig.Icon.Value                 = objectSignalInfo.sigProp.Icon;
        this._optSig.VarName.Value              = objectSignalInfo.sigProp.SignalVarName;
        this._optSig.VarType.Value              = objectSignalInfo.sigProp.SignalVarType;
        this._optSig.VarIndex.Value             = objectSignalInfo.sigProp.SignalVarIndex;
        this._optSig.TypeFlag.Value             = objectSignalInfo.sigProp.TypeFlag;
        this._optSig.LabelUnit.Value            = objectSignalInfo.sigProp.LabelUnit;
        this._optSig.Resolution.Value           = objectSignalInfo.sigProp.Resolution;
        this._optSig.ValueMin.Value             = objectSignalInfo.sigProp.ValueMin;
        this._optSig.ValueMax.Value             = objectSignalInfo.sigProp.ValueMax;
        this._optSig.WhenInvalid.Value          = objectSignalInfo.sigProp.WhenInvalid;
        this._optSig.ValueDefault.Value         = objectSignalInfo.sigProp.ValueDefault;
        this._optSig.ValueOffset.Value          = objectSignalInfo.sigProp.ValueOffset;
        this._optSig.ValueCheck.Value           = objectSignalInfo.sigProp.ValueCheck;

        // Undo runs only after the record is rewritten; if it were called earlier, it would reload
        // the old values.
        this.Undo();
        this.DefaultName = ObjectTypeManager.Instance.GetDefaultNameFromElement(this.Element);
        this.Element.UpdateDefaultName(this.DefaultName, true);
        // Marking the name as default makes a later BasePropertyLoad rebuild it from the object
        // type instead of using the stored name.
        this.Element.PropName.IsDefault.Value = true;
    }

    /// <summary>
    /// Copies editable values from another signal panel, but only when both hold the same SigType;
    /// with different types nothing is copied. The cast throws InvalidCastException if the other
    /// panel's view model is of another class.
    /// </summary>
    protected override void OnCopyBaseFrom(IGlobalEditorPanel gp)
    {
        GlobalPanelBaseSignalViewModel signal = (GlobalPanelBaseSignalViewModel)gp.GetViewModel();

        if (this.SigType == signal.SigType)
        {
            this.LabelUnitEditor.Copy(signal.LabelUnitEditor);
            this.MeasureUnitLabelMode                           = signal.MeasureUnitLabelMode;
            // Setting Resolution may rerun UpdateVisibility at this point. The limits copied after
            // it are assigned as they come, without further rounding in this method.
            this.Resolution                                     = signal.Resolution;

            // The state editor is copied only when the source has one. A missing target editor is
            // skipped by the null-conditional call.
            if(signal.StateEditor != null)
            {
                this.StateEditor?.Copy(signal.StateEditor);
            }

            this.WhenInv.WhenInvalid                            = signal.WhenInv.WhenInvalid;
            this.ValidMin                                       = signal.ValidMin;
            this.ValidMax                                       = signal.ValidMax;
            this.DefaultValue                                   = signal.DefaultValue;
            this.Offset                                         = signal.Offset;
            this.Increment                                      = signal.Increment;
            this.ValidHighLimit                                 = signal.ValidHighLimit;
            this.ValidLowLimit                                  = signal.ValidLowLimit;

            // The counter choice is copied only when both panels have a CounterReset model.
            if(this.CounterReset != null && signal.CounterReset != null)
            {
                this.CounterReset.CounterReset                      = signal.CounterReset.CounterReset;
            }

            this.Log.Copy(signal.Log);
        }
    }

	/// <summary>
	/// Expression-bodied, so each read calls LoadImage again.
	/// </summary>
	public ImageSource InitAllImage => ObjManager.LoadImage("Generic/InitAll.svg");
}
