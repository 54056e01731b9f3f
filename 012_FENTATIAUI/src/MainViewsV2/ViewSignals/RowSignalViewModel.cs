/*
 * Presents one signal as a row of a signal table, copying the name, provider, location, usage,
 * address text, BACnet publication and live value of a bound ISignal into change-notifying
 * properties. The row keeps the UcSignalViewModel it was built for and hands it to both edit
 * commands. A signal is attached with BoundSignal, or looked up by id in UpdateFromBoundSignal,
 * which then fills every display field. Renaming writes the name back to the installation element
 * keyed by Id and can forward a ReactiveInfoSignal through the owning view model. UpdateLiveData
 * turns incoming readings into text only while a signal is bound.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.MainViewsV2.ReactiveEvents;
using FENTATIA.UI.MainViewsV2.ViewSignals.Commands.Row;
using DateTime = System.DateTime;
using DuplineFastIOTranslatorExtension = FENTATIA.Model.Extensions.DuplineFastIOTranslatorExtension;
using Format = System.String;
using LocalizationExtensions = FENTATIA.Model.Extensions.LocalizationExtensions;
using Math = System.Math;
using MeasureUnitConversionHelper = FENTATIA.Model.Helpers.MeasureUnitConversionHelper;
using ModuleExtensions = FENTATIA.Model.Extensions.ModuleExtensions;
using StringComparison = System.StringComparison;

namespace FENTATIA.UI.MainViewsV2.ViewSignals;

public class RowSignalViewModel : RowViewModelBase
{
    /// <summary>
    /// Model is row model,ViewModel is table model
    /// </summary>
    public RowSignalViewModel(UcSignalViewModel ucSignalViewModel)
    {
        UcSignalViewModel = ucSignalViewModel;
        IsVisible         = true;
        // Both edit commands receive the same table view model that this row keeps.
        EditLocation      = new EditLocationCommand(ucSignalViewModel);
        EditProvider      = new EditProviderCommand(ucSignalViewModel);
        // These defaults hold until UpdateFromBoundSignal runs: the row is not the provider's
        // status signal, and the BACnet columns stay collapsed unless a published BACnet object is
        // found.
        IsProviderManiStatus = false;
        BacnetVisibility  =   Visibility.Collapsed;
}


   
    /// <summary>
    /// Owning table view model; its setter is private, so it is only assigned in the constructor,
    /// and SetName uses it to forward renames.
    /// </summary>
    private UcSignalViewModel ucSignalViewModel;

    public UcSignalViewModel UcSignalViewModel
    {
        get { return ucSignalViewModel; }
        private set
        {
            if (Equals(ucSignalViewModel, value)) return;
            ucSignalViewModel = value;
            OnPropertyChanged();
        }
    }

    private EditLocationCommand editLocation;

    public EditLocationCommand EditLocation
    {
        get { return editLocation;}
        set
        {
            if ( Equals( editLocation, value)) return;
            editLocation = value;
            OnPropertyChanged();
        }
    }

    private EditProviderCommand editProvider;

    public EditProviderCommand EditProvider
    {
        get { return editProvider;}
        set
        {
            if ( Equals( editProvider, value)) return;
            editProvider = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Installation UId of the row's signal; SetName indexes CurrInstallation with it, so it must
    /// be set before Name is changed.
    /// </summary>
    private int id;
    public int Id
    {
        get { return id; }
        set
        {
            if (id == value) return;
            id = value;
            OnPropertyChanged();
        }
    }

    private int providerId;

    public int ProviderId
    {
        get { return providerId; }
        set
        {
            if (providerId == value) return;
            providerId = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Set true only by UpdateFromBoundSignal, when the provider is a function whose predefined
    /// status signal is this signal; this class never sets it back to false.
    /// </summary>
    private bool isProviderManiStatus;

    public bool IsProviderManiStatus
    {
        get { return isProviderManiStatus; }
        set
        {
            if (isProviderManiStatus == value) return;
            isProviderManiStatus = value;
            OnPropertyChanged();
        }
    }

    private int providerLocationId;

    public int ProviderLocationId
    {
        get { return providerLocationId; }
        set
        {
            if (providerLocationId == value) return;
            providerLocationId = value;
            OnPropertyChanged();
        }
    }

    private string providerLocationPartNumber;

    public string ProviderLocationPartNumber
    {
        get { return providerLocationPartNumber; }
        set
        {
            if (string.Equals(providerLocationPartNumber, value, StringComparison.Ordinal)) return;
            providerLocationPartNumber = value;
            OnPropertyChanged();
        }
    }

    private string providerLocationName;

    public string ProviderLocationName
    {
        get { return providerLocationName; }
        set
        {
            if (string.Equals(providerLocationName, value, StringComparison.Ordinal)) return;
            providerLocationName = value;
            OnPropertyChanged();
        }
    }

    private string providerLocationImagePath;

    public string ProviderLocationImagePath
    {
        get { return providerLocationImagePath; }
        set
        {
            if (string.Equals(providerLocationImagePath, value, StringComparison.Ordinal)) return;
            providerLocationImagePath = value;
            OnPropertyChanged();
        }
    }

    private string providerPartNumber;

    public string ProviderPartNumber
    {
        get { return providerPartNumber; }
        set
        {
            if (string.Equals(providerPartNumber, value, StringComparison.Ordinal)) return;
            providerPartNumber = value;
            OnPropertyChanged();
        }
    }

    private string providerImagePath;

    public string ProviderImagePath
    {
        get { return providerImagePath; }
        set
        {
            if (string.Equals(providerImagePath, value, StringComparison.Ordinal)) return;
            providerImagePath = value;
            OnPropertyChanged();
        }
    }

    private string providerName;

    public string ProviderName
    {
        get { return providerName; }
        set
        {
            if (string.Equals(providerName, value, StringComparison.Ordinal)) return;
            providerName = value;
            OnPropertyChanged();
        }
    }
    
    private bool isSubmaster;

    public bool IsSubmaster
    {
        get { return isSubmaster; }
        set
        {
            if (isSubmaster == value) return;
            isSubmaster = value;
            OnPropertyChanged();
        }
    }

    private string imagePath;

    public string ImagePath
    {
        get { return imagePath; }
        set
        {
            if (string.Equals(imagePath, value, StringComparison.Ordinal)) return;
            imagePath = value;
            OnPropertyChanged();
        }
    }
    
    private string imageToolTip;

    public string ImageToolTip
    {
        get { return imageToolTip; }
        set
        {
            if (string.Equals(imageToolTip, value, StringComparison.Ordinal)) return;
            imageToolTip = value;
            OnPropertyChanged();
        }
    }
    
    private string sinAsString;

    public string SinAsString
    {
        get { return sinAsString; }
        set
        {
            if (string.Equals(sinAsString, value, StringComparison.Ordinal)) return;
            sinAsString = value;
            OnPropertyChanged();
        }
    }
    
    private bool isVisibleChecked;
    public bool IsVisible
    {
        get { return isVisibleChecked; }
        set
        {
            if (isVisibleChecked == value) return;
            isVisibleChecked = value;
            OnPropertyChanged();
        }
    }
    
    private bool isEnabledChecked;
    public bool IsEnabled
    {
        get { return isEnabledChecked; }
        set
        {
            if (isEnabledChecked == value) return;
            isEnabledChecked = value;
            OnPropertyChanged();
        }
    }

    private string _name;

    public string Name
    {
        get { return _name; }
        set
        {
            // Equal names stop here, so SetName runs only for a real change; SetName itself also
            // raises the Name notification, so a change raises it twice.
            if (string.Equals(_name, value, StringComparison.Ordinal)) return;
            SetName(value);
            OnPropertyChanged();
        }
    }

    private void SetName(string nameToSet)
    {
        // Captured before any update so that filling a row that had no name, as
        // UpdateFromBoundSignal does on first load, is not forwarded as a rename.
        var hadNoName = string.IsNullOrEmpty(_name);
        if (_name == nameToSet) return;

        // Null, empty or whitespace-only names are stored as empty on the installation element,
        // and the row then takes its value back from that element; for example "  " becomes an
        // empty element name.
        if (string.IsNullOrWhiteSpace(nameToSet))
        {
            CurrInstallation[Id].Name = string.Empty;
            _name = CurrInstallation[Id].Name;
        }
        else
        {
            // A non-blank name is stored as given, without trimming, on both the row and the
            // element for Id.
            _name = nameToSet;
            CurrInstallation[Id].Name = _name;
        }
        OnPropertyChanged(nameof(Name));

        var reactiveInfo = new ReactiveInfoSignal
        {
            SenderViewModelName = UcSignalViewModel.ViewModelName,
            SignalId            = Id,
            OwnerId             = ProviderId,
            SignalName          = _name
        };
        // Forwarding happens only when the row already had a non-empty name, so a later rename to
        // blank is still forwarded with an empty SignalName.
        if (!hadNoName)
            UcSignalViewModel.Forward(reactiveInfo);
    }

    private bool isUsed;
    public bool IsUsed
    {
        get { return isUsed; }
        set
        {
            if (isUsed == value) return;
            isUsed = value;
            OnPropertyChanged();
        }
    }
    
    private int usedTimes;

    public int UsedTimes
    {
        get { return usedTimes; }
        set
        {
            if (usedTimes == value) return;
            usedTimes = value;
            OnPropertyChanged();
        }
    }

    private string bacnetObjectType;

    /// <summary>
    /// BACnet Object Type name
    /// </summary>
   public string BacnetObjectType
   {
       get { return bacnetObjectType; }
       set
       {
           if (string.Equals(bacnetObjectType, value, StringComparison.Ordinal)) return;
           bacnetObjectType = value;
           OnPropertyChanged();
       }
   }
   
   private string bacnetInstanceNumber;

   /// <summary>
   /// BACnet object instance number
   /// </summary>
   public string BacnetInstanceNumber
   {
       get { return bacnetInstanceNumber; }
       set
       {
           if (string.Equals(bacnetInstanceNumber, value, StringComparison.Ordinal)) return;
           bacnetInstanceNumber = value;
           OnPropertyChanged();
       }
   }

   private Visibility bacnetVisibility;
   /// <summary>
   /// Visible when the BACnet object is published
   /// </summary>
   public Visibility BacnetVisibility
   {
       get { return bacnetVisibility; }
       set
       {
           if (bacnetVisibility == value) return;
           bacnetVisibility = value;
           OnPropertyChanged();
       }
   }
   
    private string availableRequests ;
    
    public string AvailableRequests
    {
        get { return availableRequests; }
        set 
        {
            if (string.Equals(availableRequests, value, StringComparison.Ordinal)) return;
            availableRequests = value;
            OnPropertyChanged();
        }
    }

    private string liveValueTooltip;
    
    public string LiveValueTooltip
    {
        get { return liveValueTooltip; }
        set 
        {
            if (string.Equals(liveValueTooltip, value, StringComparison.Ordinal)) return;
            liveValueTooltip = value;
            OnPropertyChanged();
        }
    }
    
    /// <summary>
    /// Localized once, when the type is initialized, so a later change of UI language does not
    /// update these labels.
    /// </summary>
    public static readonly string DISCONNECTED = UILabels.Disconnected.Localize();
    public static readonly string MOV          = UILabels.Mov.Localize();
    public static readonly string OFF          = UILabels.Off.Localize();
    public static readonly string ON           = UILabels.On.Localize();
    public static readonly string PRE          = UILabels.Pre.Localize();
    public static readonly string UPDATING     = UILabels.Updating.Localize();

    public static readonly string CELSIUSSTR = MeasureUnits.TEMP_CELSIUS.LocalizeSymbol();
    public static readonly string FAHRENHEITSTR = MeasureUnits.TEMP_FAHRENHEIT.LocalizeSymbol();
    
    public static readonly string INVALIDSTATE      = ModelLabels.InvalidState.Localize();

    private int unixTimeStamp;

    public int UnixTimeStamp
    {
        get { return unixTimeStamp; }
        set
        {
            if (unixTimeStamp == value) return;
            unixTimeStamp = value;
            OnPropertyChanged();
        }
    }
    
    private int millisecond;

    public int Millisecond
    {
        get { return millisecond; }
        set
        {
            if (millisecond == value) return;
            millisecond = value;
            OnPropertyChanged();
        }
    }
    
    /// <summary>
    /// Reg expression matching a timestamp written as seconds.milliseconds
    /// </summary>
    private static Format GetVersionRegExp()
    {
        // The pattern is (?<UnixTimeStamp>\w+)\.(?<Millisecond>\w+) with no anchors, so Match
        // takes the first seconds.milliseconds pair found anywhere in the text; \w also admits
        // letters and underscores.
        var unixtimeStamp = string.Format("(?<UnixTimeStamp>\\w+)");
        var millisecond   = string.Format("(?<Millisecond>\\w+)");
        const string separator = @"\."; // '.'
        return unixtimeStamp + separator + millisecond;
    }

    private static Format GetTimeStampHumanReadable(Format timeStamp)
    {
        // A new regex is built on each call; a match lasting more than 150 ms throws
        // RegexMatchTimeoutException.
        var regex = new Regex(GetVersionRegExp(), RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(150));
        var match = regex.Match(timeStamp);
        if (match.Success)
        {
            // Convert.ToInt32 throws FormatException when a matched group is not an integer, and
            // OverflowException when it falls outside the Int32 range.
            var unixtimeStamp = Convert.ToInt32(match.Groups["UnixTimeStamp"].Value);
            var millisecond  = Convert.ToInt32(match.Groups["Millisecond"].Value);
            // The fraction is read as a count of milliseconds rather than as a decimal fraction:
            // "60.5" gives 60 seconds after the Unix epoch plus 5 ms, the same result as "60.005".
            var utcDateTime = DateTimeOffset.FromUnixTimeSeconds(unixtimeStamp).DateTime.AddMilliseconds(millisecond);
            // DateTimeOffset.DateTime has Kind Unspecified, which ToLocalTime treats as UTC, so
            // the result is UTC shifted to the machine's time zone.
            var localDateTime = utcDateTime.ToLocalTime();
            // Uses a 24-hour clock with the culture's AM/PM designator after it; the "/"
            // characters are replaced by the current culture's date separator.
            return localDateTime.ToString("HH:mm:ss.fff tt dd/MM/yyyy");
        }
        // Text that does not match the pattern is returned unchanged.
        return timeStamp;
    }
   
    
   
    /// <summary>
    /// Null while the row has no signal; live updates and CanBeSetToVisible check it before using
    /// it.
    /// </summary>
    private ISignal _boundSignal;
    private string GetLiveString(double val, MeasureUnits unit)
    {
        // Rounds to the number of decimals that the helper gives for the unit, with Math.Round's
        // default banker's rounding: with 0 decimals 2.5 gives 2, and with 1 decimal 21.46 gives
        // 21.5.
        var lvStr = Math.Round(val, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(unit));
        // ToString uses the current culture, so the decimal separator can be a comma.
        var result = lvStr.ToString();
        // A space and the localized unit symbol are appended only when that symbol is non-empty,
        // so unitless values show as a bare number.
        if (!string.IsNullOrEmpty( unit.LocalizeSymbol()))
            result += " " + unit.LocalizeSymbol();
        return result;
    }

    /// <summary>
    /// Shows the live state of the bound signal: the invalid-state label, or the state rounded and
    /// with the signal's unit; the tooltip adds when the controller last updated it.
    /// </summary>
    public void UpdateLiveData(LiveDataOptionLegacyFunction liveData)
    {
        // Readings that arrive after UnboudSignal, or before any binding, are dropped.
        if (_boundSignal == null) return;
        // The invalid flag has priority over the numeric state, so an invalid reading shows the
        // invalid-state label and never a number.
        LiveValue = liveData.IsInvalidState ? INVALIDSTATE : GetLiveString(liveData.LiveObjectState, _boundSignal.MeasureUnit);
        // The tooltip repeats the value and adds the readable update time in brackets only when
        // the timestamp is non-empty.
        LiveValueTooltip = string.IsNullOrEmpty(liveData.LastUpdateTimestamp)
            ? LiveValue
            : LiveValue + " (" + GetTimeStampHumanReadable(liveData.LastUpdateTimestamp) + ")";
    }

    /// <summary>
    /// Binding sets only the reference and Id; the other fields keep their old values until
    /// UpdateFromBoundSignal runs.
    /// </summary>
    public void BoundSignal(ISignal signal)
    {
        _boundSignal = signal;
        Id           = signal.UId;
    }

    /// <summary>
    /// Clears only the reference; Id and every displayed value stay as they were.
    /// </summary>
    public void UnboudSignal()
    {
        _boundSignal = null;
    }

    public bool IsBoundSignal()
    {
        return _boundSignal != null;
    }

    public bool CanBeSetToVisible()
    {
        // An unbound row cannot be made visible, whatever its IsVisible value.
        if (!this.IsBoundSignal()) return false;
        return _boundSignal.Visibility == Visibilities.Showable;
    }

    /// <remarks>
    /// This method suppose that the signal to update into the Row is bounded to the current one.
    /// </remarks>
    internal void UpdateFromBoundSignal(int signalId)
    {
        // This if set if BoundSignal is null or the value is not similar to the signal value
        // It must be usefull in the use case where the view have been created previously
        if(!IsBoundSignal())
        {
            // The id is used only when no signal is bound yet; for a bound row signalId is
            // ignored, and an element that is missing or not an ISignal leaves the row unchanged.
            _boundSignal = CurrInstallation[signalId] as ISignal;
            if (_boundSignal == null) return;
        }

        // Id is assigned before Name because the Name setter writes into CurrInstallation[Id]; in
        // the other order the name could go to the previous element.
        Id = _boundSignal.UId;
        // Goes through SetName, so the name is written back to the installation element, and it is
        // forwarded only if the row already had a name.
        Name                    = _boundSignal.Name;
        ImagePath               = _boundSignal.GetWorkModeImagePath();
        ImageToolTip            = _boundSignal.AvailableModes.SelectedValue.Localize();
        IsVisible               = _boundSignal.Visibility == Visibilities.Showable;
        IsEnabled               = _boundSignal.IsEnabled;
        IsUsed                  = _boundSignal.UsedTimes > 0;
        UsedTimes               = _boundSignal.UsedTimes; 
        // Reads the provider and its current location without null checks, so a bound signal must
        // have both.
        ProviderId              = _boundSignal.Provider.UId;
        ProviderName            = _boundSignal.Provider.Name;
        ProviderPartNumber      = _boundSignal.Provider.PartNumber;
        ProviderLocationId      = _boundSignal.Provider.CurrentLocation.UId;
        ProviderLocationName    = _boundSignal.Provider.CurrentLocation.Name;
        ProviderLocationImagePath =  ImageLoaderHelper.GetImageFileInfo(_boundSignal.Provider.CurrentLocation);
        IsInContext             = _boundSignal.IsInContext;
        AvailableRequests       = SignalAvailableRequestHelper.GetAvailableRequests(_boundSignal);

        // SinAsString depends on the provider kind; for providers that are neither modules nor
        // functions it keeps its previous value.
        if (_boundSignal.Provider is IModule module)
        {
            if (module.NetFamily == NetworkFamilies.Local)
            {
                // On a local network a bidirectional signal shows the module's formatted SIN, and
                // any other direction shows the module address and the signal's channel, for
                // example "address : channel".
                if (_boundSignal.Direction == SignalDirections.Both)
                {
                    SinAsString = module.FormattedSin;
                }
                else
                {
                    SinAsString = $"{module.AddressAsLocalizedText()} : {_boundSignal.GetSimpleDuplineChAsText()}";
                }
            }
            else if (module.NetFamily != NetworkFamilies.GblInt && module.NetFamily != NetworkFamilies.LonWorks)
                SinAsString = module.FormattedSin;
            // The provider image is set only when the module has information with an image file;
            // otherwise the previous path stays.
            if(module.Informations != null && module.Informations.ImageFileInfo != null)
                ProviderImagePath = module.Informations.ImageFileInfo.FullName;
        }
        else if (_boundSignal.Provider is IFunction function)
        {
            SinAsString = function.Family.Localize();
            ProviderImagePath = ImageLoaderHelper.GetImageFileInfo(function);
            var predefinedFunctionControl = PredefinedFunctionHelper.GetAsPredefinedFunction(function);
            // Marks the row as its provider's status signal when its UId equals the UId of the
            // predefined function's status signal.
            if(_boundSignal.UId == predefinedFunctionControl.SignalStatus.UId)
                IsProviderManiStatus = true;
        }

        IsSubmaster = _boundSignal.Provider.Family == ElementFamilies.SubStab;

        var  bacnetManager         = Model.Management.Bacnet.BacnetManager.Instance;
        var curInstallation      = Installation.GetInstance();
        // BACnet details are read only for the IntNet, IntNetExtended and BacNet tool types; for
        // other tool types the BACnet fields keep their current values, which are collapsed and
        // null on a new row.
        if (curInstallation.CurrentToolVersion.ToolType == ToolVersionType.IntNet ||
            curInstallation.CurrentToolVersion.ToolType == ToolVersionType.IntNetExtended ||
            curInstallation.CurrentToolVersion.ToolType == ToolVersionType.BacNet)
        {
            var bacnetObject         = bacnetManager.ProcessGetBacnetObjectByInstallationId(_boundSignal.UId);
            // The property pattern requires both the lookup result and its inner BacnetObject to
            // be non-null; when either is null, the earlier BACnet values stay.
            if (bacnetObject is { BacnetObject: { } })
            {
                // The BACnet columns become visible only for a published object; type and instance
                // number are copied even when they stay hidden.
                BacnetVisibility =  bacnetObject.BacnetObject.IsPublished ?   Visibility.Visible : Visibility.Collapsed;
                BacnetObjectType = bacnetObject.BacnetObject.ObjectTypeString;
                BacnetInstanceNumber = bacnetObject.BacnetObject.InstanceNumber.ToString();
            }
            // For these tool types, signals from a signal generator are hidden, which overrides
            // the visibility taken from the signal above.
            if (_boundSignal.Provider.Family == ElementFamilies.SignalGenerator)
            {
                IsVisible = false;
            }
        }
    }
}
